/*
 * Copies tickets from A to B on a background thread started through StartThread, which
 * SHUploadHelper also uses. Each pass reads B's highest FXpNo and fetches newer A tickets. SynJLB
 * then rewrites each ticket, its pan rows and its material rows into the target in one
 * transaction. CacheData.SysConfig, loaded on first start, supplies the sleep interval.
 * CacheData.SYNDATASTOPED skips whole sync passes while set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Threading;
using ZalreNex.Utils;

namespace TGLDataSynTool
{
    /// <summary>
    /// 数据同步帮助类：A库（MySqlA）的新小票同步到B库（MySqlB）
    /// </summary>
    public static class SynHelper
    {
        /// <summary>
        /// 启动数据同步线程
        /// </summary>
        public static void Start()
        {
            StartThread(SynData, "数据同步");
        }

        /// <summary>
        /// 启动后台线程，每个同步间隔执行一次 work，出错记录错误日志后继续
        /// </summary>
        internal static void StartThread(Action work, string remark)
        {
            // Configuration is read by whichever Start runs first; later loops reuse the cached
            // object.
            if (CacheData.SysConfig == null)
                CacheData.SysConfig = ConfigHelper.GetSysConfig();
            new Thread(() =>
            {
                // The loop has no exit. IsBackground lets the process end without waiting for it.
                while (true)
                {
                    try
                    {
                        // An exception is logged under remark and the loop still sleeps and
                        // retries, so a persistently failing pass repeats once per interval.
                        work();
                    }
                    catch (Exception ex)
                    {
                        LoggerHelper.WriteErrorLog(remark, ex);
                    }
                    // SynInterval is in seconds, e.g. 5 gives a 5000 ms sleep. The value is read
                    // on every iteration.
                    Thread.Sleep(CacheData.SysConfig.SynInterval * 1000);
                }
            }) { IsBackground = true }.Start();
        }

        private static void SynData()
        {
            // The flag is checked once per pass, so a pass already running finishes all its
            // tickets.
            if (CacheData.SYNDATASTOPED)
                return;
            // The watermark is the highest A ticket number already copied into B. An empty B gives
            // 0, so every A ticket is fetched.
            List<JLB> jlbs = DataHelper.GetNewJLB("MySqlA", DataHelper.GetMaxNo("MySqlB", "FXpNo"));
            if (jlbs == null)
                return;
            // Loaded once per pass and shared by every ticket in it.
            List<YCL> ycls = DataHelper.GetYcl("MySqlA");
            foreach (JLB jlb in jlbs)
            {
                // Storing A's number in FXpNo makes the next pass's GetMaxNo skip this ticket. FNo
                // in B stays equal to A's number.
                jlb.FXpNo = jlb.FNo;
                SynJLB("MySqlB", jlb, ycls);
                LoggerHelper.WriteDataSynLog(string.Format("小票{0}同步完成", jlb.FNo));
            }
        }

        /// <summary>
        /// 把小票 jlb 写入 db（替换同号小票），连同A库中小票 jlb.FXpNo 的各盘与原材料消耗，原料名称和规格取自 ycls
        /// </summary>
        public static void SynJLB(string db, JLB jlb, List<YCL> ycls)
        {
            // Source rows always come from MySqlA by FXpNo, whatever db is. Tables[0] holds pans
            // and Tables[1] holds materials.
            DataSet ds = DatabaseHelper.InvokeQuerySql("MySqlA", string.Format(" select * from tpanjlb where FNo = {0}; select * from tjlbycl where FNo = {0};", jlb.FXpNo));
            StringBuilder sb = new StringBuilder();
            // Clearing every row under jlb.FNo first makes a repeated call replace the ticket
            // instead of duplicating it.
            sb.AppendFormat(" delete from tjlb where FNo = {0}; delete from tpanjlb where FNo = {0}; delete from tjlbycl where FNo = {0};", jlb.FNo);
            sb.Append(DataHelper.GetInsertJLBSql(jlb));
            foreach (DataRow row in ds.Tables[0].Rows)
                sb.AppendFormat(" insert into tpanjlb (FNo, FPanNo, FBpfs) values ({0}, {1}, {2});", jlb.FNo, row["FPanNo"], row["FBpfs"]);
            ycls = ycls ?? new List<YCL>();
            // FID is read into the model but not written.
            foreach (JLBMaterial m in ModelHandler.FillModel<JLBMaterial>(ds.Tables[1]) ?? new List<JLBMaterial>())
            {
                // A material whose FBh is missing from ycls gets an empty YCL, so its name and
                // specification are written as SQL null.
                YCL ycl = ycls.Find(y => y.FBh == m.FBh) ?? new YCL();
                sb.AppendFormat(" insert into tjlbycl (FNo, FPanNo, FBh, FYlmc, FPzgg, FPbsl, FSysl, FHsl, FGlyl) values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8});",
                    jlb.FNo, m.FPanNo, ToSqlValue(m.FBh), ToSqlValue(ycl.FYlmc), ToSqlValue(ycl.FPzgg), m.FPbsl, m.FSysl, m.FHsl, m.FGlyl);
            }
            DatabaseHelper.InvokeNonQuerySql(db, sb.ToString());
        }

        private static string ToSqlValue(string value)
        {
            // Doubles single quotes, e.g. O'Neil becomes 'O''Neil'. A null value becomes the bare
            // keyword null.
            return value == null ? "null" : "'" + value.Replace("'", "''") + "'";
        }
    }
}
