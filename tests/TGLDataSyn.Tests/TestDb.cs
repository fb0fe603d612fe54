/*
 * Test helpers over DatabaseHelper. Value returns a query's first cell as a string. SeedA writes
 * into MySqlA the materials C1 and S1, two pans of 1 each, and six material rows (pan 0 total,
 * pans 1 and 2), optionally with the ticket.
 */
using TGLDataSynTool;

namespace TGLDataSyn.Tests
{
    /// <summary>
    /// 测试数据：A库中的原材料项目和一张两盘（各 1 方）的小票
    /// </summary>
    public static class TestDb
    {
        /// <summary>
        /// Expects at least one row; count and sum queries always return one.
        /// </summary>
        public static string Value(string db, string sql)
        {
            return DatabaseHelper.InvokeQuerySql(db, sql).Tables[0].Rows[0][0].ToString();
        }

        public static void SeedA(int fno, bool withTicket)
        {
            // "insert ignore" lets repeated seeding skip tycl rows that clash with a key. S1's pan
            // 0 row equals its pans' sum, 700 + 700 = 1400.
            string sql = string.Format(@" insert ignore into tycl values ('C1', '水泥', 'P.O42.5'), ('S1', '砂', '中砂');
                delete from tjlb where FNo = {0}; delete from tpanjlb where FNo = {0}; delete from tjlbycl where FNo = {0};
                insert into tpanjlb values ({0}, 1, 1), ({0}, 2, 1);
                insert into tjlbycl (FNo, FPanNo, FBh, FPbsl, FSysl, FHsl, FGlyl) values
                    ({0}, 0, 'C1', 600, 605, 0, 605), ({0}, 0, 'S1', 1400, 1400, 3, 1400),
                    ({0}, 1, 'C1', 300, 300, 0, 300), ({0}, 1, 'S1', 700, 700, 3, 700),
                    ({0}, 2, 'C1', 310, 305, 0, 305), ({0}, 2, 'S1', 700, 700, 3, 700);", fno);
            // Without the ticket, tests build their own JLB and call SynJLB themselves.
            if (withTicket)
                sql += string.Format(" insert into tjlb (FNo, FZt, FShch, ProduceTime, FRwdh, FGcmc, FBcfs) values ({0}, '自动', '沪A001', '2026-12-10 08:00:00', 5, '城东大桥', 2);", fno);
            DatabaseHelper.InvokeNonQuerySql("MySqlA", sql);
        }
    }
}
