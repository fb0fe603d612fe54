/*
 * Pushes tickets from B to SH on a timed background thread. Each pass takes SH's highest FNo,
 * fetches the B tickets above it in FNo order, and inserts each one in its own transaction,
 * logging as it goes. Unlike the A-to-B sync, it does not check CacheData.SYNDATASTOPED.
 */
using System.Collections.Generic;
using ZalreNex.Utils;

namespace TGLDataSynTool
{
    /// <summary>
    /// 三和上传帮助类：B库（MySqlB）的新小票上传到三和库（MySqlSH）
    /// </summary>
    public static class SHUploadHelper
    {
        /// <summary>
        /// 启动上传线程
        /// </summary>
        public static void Start()
        {
            SynHelper.StartThread(Upload, "三和上传");
        }

        private static void Upload()
        {
            // The ?? covers FillModel's null when no rows come back. If one insert throws, the
            // rest of the pass is dropped, and the next pass recomputes SH's maximum and retries
            // from there.
            foreach (JLB jlb in DataHelper.GetNewJLB("MySqlB", DataHelper.GetMaxNo("MySqlSH", "FNo")) ?? new List<JLB>())
            {
                DatabaseHelper.InvokeNonQuerySql("MySqlSH", DataHelper.GetInsertJLBSql(jlb));
                LoggerHelper.WriteSHUploadLog(string.Format("小票{0}上传完成", jlb.FNo));
            }
        }
    }
}
