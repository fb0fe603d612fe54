/*
 * End-to-end tests against the three MySQL databases named MySqlA, MySqlB and MySqlSH in the test
 * configuration. Form1 is expected to start both the sync and upload loops, and SynJLB is also
 * called directly twice.
 */
using System.Threading;
using TGLDataSynApp;
using TGLDataSynTool;
using Xunit;

namespace TGLDataSyn.Tests
{
    public class SynServiceTests
    {
        [Fact]
        public void Form1SyncsNewTicketsFromAToBAndUploadsThemToSanhe()
        {
            // Clearing all four tables in every database makes the counts below start from zero.
            foreach (string db in new[] { "MySqlA", "MySqlB", "MySqlSH" })
                DatabaseHelper.InvokeNonQuerySql(db, " delete from tjlb; delete from tpanjlb; delete from tjlbycl; delete from tycl;");
            TestDb.SeedA(901, true);
            TestDb.SeedA(902, true);

            // Set before Form1 exists so the sync thread starts paused.
            CacheData.SYNDATASTOPED = true;
            using (new Form1())
            {
                // During the 3 s wait B must stay empty, proving the flag stops sync. Upload may
                // run but finds nothing.
                Thread.Sleep(3000);
                Assert.Equal("0", TestDb.Value("MySqlB", " select count(*) from tjlb"));

                CacheData.SYNDATASTOPED = false;
                // Polls up to 60 × 500 ms, about 30 s, for both tickets to reach SH, which needs
                // sync to B and then upload.
                for (int i = 0; i < 60 && TestDb.Value("MySqlSH", " select count(*) from tjlb") != "2"; i++)
                    Thread.Sleep(500);
            }

            Assert.Equal("2", TestDb.Value("MySqlSH", " select count(*) from tjlb where FNo in (901, 902) and FGcmc = '城东大桥'"));
            // FXpNo equal to FNo confirms the number copied from A is recorded.
            Assert.Equal("2", TestDb.Value("MySqlB", " select count(*) from tjlb where FXpNo = FNo and FBcfs = 2"));
            // Two tickets × two pans of FBpfs 1 = 4 rows.
            Assert.Equal("4", TestDb.Value("MySqlB", " select count(*) from tpanjlb where FBpfs = 1"));
            // Two tickets × three C1 rows (the pan 0 total plus two pans) = 6, each with name and
            // specification filled from tycl.
            Assert.Equal("6", TestDb.Value("MySqlB", " select count(*) from tjlbycl where FBh = 'C1' and FYlmc = '水泥' and FPzgg = 'P.O42.5'"));
            Assert.Equal("6", TestDb.Value("MySqlB", " select count(*) from tjlbycl where FBh = 'S1' and FYlmc = '砂' and FSysl = FPbsl"));
        }

        [Fact]
        public void SynJLBAgainReplacesTheTicketAndAddsNoRows()
        {
            // Only pans and materials are seeded; the ticket itself is built in code.
            TestDb.SeedA(11, false);
            // The quote and backslashes check escaping through GetUpdateSql.
            var jlb = new JLB() { FNo = 11, FXpNo = 11, FGcmc = "O'Neil", FGcdz = @"北区\3号楼\", FBcfs = 2 };
            var ycls = DataHelper.GetYcl("MySqlA");

            SynHelper.SynJLB("MySqlB", jlb, ycls);
            jlb.FBcfs = 3;
            // A second call with a changed volume must replace the first.
            SynHelper.SynJLB("MySqlB", jlb, ycls);

            // A sum of 3 rather than 5 proves a single ticket row.
            Assert.Equal("3", TestDb.Value("MySqlB", " select sum(FBcfs) from tjlb where FNo = 11 and FGcmc = 'O''Neil'"));
            Assert.Equal(jlb.FGcdz, TestDb.Value("MySqlB", " select FGcdz from tjlb where FNo = 11"));
            // Pan and material counts stay at one set, not two.
            Assert.Equal("2", TestDb.Value("MySqlB", " select count(*) from tpanjlb where FNo = 11"));
            Assert.Equal("6", TestDb.Value("MySqlB", " select count(*) from tjlbycl where FNo = 11 and FYlmc is not null"));
        }
    }
}
