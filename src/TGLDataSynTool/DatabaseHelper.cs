/*
 * Opens a new MySqlConnection on each call, using the App.config connection string named by db.
 * Queries fill a DataSet with one table per statement, and writes run as one committed
 * transaction.
 */
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace TGLDataSynTool
{
    /// <summary>
    /// 数据库帮助类，db 为 App.config 中连接字符串的名称
    /// </summary>
    public static class DatabaseHelper
    {
        /// <summary>
        /// MySqlDataAdapter.Fill opens and closes the connection itself. Several statements in sql
        /// yield Tables[0], Tables[1] and so on, which SynJLB relies on.
        /// </summary>
        public static DataSet InvokeQuerySql(string db, string sql)
        {
            using (MySqlConnection conn = new MySqlConnection(ConfigurationManager.ConnectionStrings[db].ConnectionString))
            {
                DataSet ds = new DataSet();
                new MySqlDataAdapter(sql, conn).Fill(ds);
                return ds;
            }
        }

        /// <summary>
        /// 在一个事务中执行一条或多条（以分号隔开）sql，其他连接只看到全部执行后的结果
        /// </summary>
        public static int InvokeNonQuerySql(string db, string sql)
        {
            using (MySqlConnection conn = new MySqlConnection(ConfigurationManager.ConnectionStrings[db].ConnectionString))
            {
                conn.Open();
                // Commit is reached only if ExecuteNonQuery succeeds. An exception disposes the
                // transaction uncommitted, so SynJLB's delete-then-insert batch applies fully or
                // not at all.
                using (MySqlTransaction tran = conn.BeginTransaction())
                {
                    // count is the affected-row total reported for the whole batch.
                    int count = new MySqlCommand(sql, conn, tran).ExecuteNonQuery();
                    tran.Commit();
                    return count;
                }
            }
        }
    }
}
