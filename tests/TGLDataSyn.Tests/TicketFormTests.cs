/*
 * Drives TicketForm on a ticket already in B: it sets num_FBcfs, clicks btn_save, then checks B's
 * rows. The expected values show how a save rescales pans and totals, re-syncs from A, or refuses
 * a zero volume.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TelteVo;
using TGLDataSynTool;
using Xunit;

namespace TGLDataSyn.Tests
{
    public class TicketFormTests
    {
        /// <summary>
        /// Turns a ticket's material rows into one sorted "pan:code:planned:used:glyl" string for a
        /// single comparison.
        /// </summary>
        private const string MaterialsSql = " select group_concat(concat(FPanNo, ':', FBh, ':', FPbsl, ':', FSysl, ':', FGlyl) order by FPanNo, FBh) from tjlbycl where FNo = {0}";

        [Fact]
        public void SaveScalesTheLastPanAndRecomputesTheTotals()
        {
            TestDb.SeedA(21, false);
            var jlb = new JLB() { FNo = 21, FXpNo = 21, FGcmc = "城东大桥", FBcfs = 2 };
            SynHelper.SynJLB("MySqlB", jlb, DataHelper.GetYcl("MySqlA"));

            // Confirms the form shows the ticket's FGcmc before editing.
            Save(jlb, 3, form => Assert.Equal("城东大桥", form.Controls["textBox_FGcmc"].Text));

            Assert.Equal("3", TestDb.Value("MySqlB", " select FBcfs from tjlb where FNo = 21"));
            // Raising the volume from 2 to 3 with two 1-cubic pans keeps pan 1 at 1 and grows the
            // last pan to 2.
            Assert.Equal("1:1,2:2", TestDb.Value("MySqlB", " select group_concat(concat(FPanNo, ':', FBpfs) order by FPanNo) from tpanjlb where FNo = 21"));
            // Pan 2 doubles (C1 310 to 620, 305 to 610; S1 700 to 1400). The used totals become
            // the pan sums (C1 300 + 610 = 910), and the planned C1 total 900 equals 600 × 3/2.
            Assert.Equal("0:C1:900:910:910,0:S1:2100:2100:2100,1:C1:300:300:300,1:S1:700:700:700,2:C1:620:610:610,2:S1:1400:1400:1400",
                TestDb.Value("MySqlB", string.Format(MaterialsSql, 21)));
        }

        [Fact]
        public void SaveResyncsATicketWhoseMaterialsAreMissingInB()
        {
            // B holds only a bare ticket row with no pans or materials, while A has the full
            // ticket.
            DatabaseHelper.InvokeNonQuerySql("MySqlB", " delete from tjlb where FNo = 31; delete from tpanjlb where FNo = 31; delete from tjlbycl where FNo = 31; insert into tjlb (FNo, FXpNo, FBcfs) values (31, 31, 2);");
            TestDb.SeedA(31, true);

            Save(DataHelper.GetJLB("MySqlB", new List<int>() { 31 })[0], 3, form => { });

            // FGcmc from A shows the save re-read the ticket from A before scaling.
            Assert.Equal("城东大桥", TestDb.Value("MySqlB", " select FGcmc from tjlb where FNo = 31"));
            Assert.StartsWith("0:C1:900:910:910,", TestDb.Value("MySqlB", string.Format(MaterialsSql, 31)));
        }

        [Fact]
        public void SaveRefusesAZeroVolumeAndKeepsTheTicket()
        {
            TestDb.SeedA(41, false);
            var jlb = new JLB() { FNo = 41, FXpNo = 41, FBcfs = 2 };
            SynHelper.SynJLB("MySqlB", jlb, DataHelper.GetYcl("MySqlA"));
            // Counts message boxes that appear during the save.
            int boxes = 0;

            using (var form = new TicketForm(jlb))
            using (var timer = new Timer() { Interval = 300 })
            {
                // Every 300 ms, any open form other than the ticket form is closed and counted, so
                // a modal box cannot block the click.
                timer.Tick += (s, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) { boxes++; box.Close(); } };
                timer.Start();
                form.Show();
                ((NumericUpDown)form.Controls["num_FBcfs"]).Value = 0;
                ((Button)form.Controls["btn_save"]).PerformClick();
                // A refused save leaves the form open.
                Assert.False(form.IsDisposed);
            }

            // Exactly one message box was shown.
            Assert.Equal(1, boxes);
            // B's ticket and pans are unchanged.
            Assert.Equal("2", TestDb.Value("MySqlB", " select FBcfs from tjlb where FNo = 41"));
            Assert.Equal("1:1,2:1", TestDb.Value("MySqlB", " select group_concat(concat(FPanNo, ':', FBpfs) order by FPanNo) from tpanjlb where FNo = 41"));
        }

        /// <summary>
        /// A successful save is expected to close and dispose the form; check runs after Show and
        /// before editing.
        /// </summary>
        private static void Save(JLB jlb, decimal fbcfs, System.Action<TicketForm> check)
        {
            using (var form = new TicketForm(jlb))
            {
                form.Show();
                check(form);
                ((NumericUpDown)form.Controls["num_FBcfs"]).Value = fbcfs;
                ((Button)form.Controls["btn_save"]).PerformClick();
                Assert.True(form.IsDisposed);
            }
        }
    }
}
