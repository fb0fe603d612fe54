/*
 * Reads rows from a named MySQL connection into model lists and builds the insert SQL for tickets.
 * Both public ticket queries wrap one FNo condition in a FilterCondition and hand it to a private
 * overload. That overload appends the condition to a "where 1=1" query sorted by FNo ascending.
 * GetMaxNo supplies the watermark that the sync and upload loops pass to GetNewJLB.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ZalreNex.Utils;

namespace TGLDataSynTool
{
    /// <summary>
    /// 数据读取帮助类
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// 获取原材料项目
        /// </summary>
        public static List<YCL> GetYcl(string db)
        {
            // The material list is used only to look up name and specification by FBh when
            // material rows are copied.
            DataSet ds = DatabaseHelper.InvokeQuerySql(db, " select FBh, FYlmc, FPzgg from tycl");
            // The tests show FillModel returns null rather than an empty list for a table with no
            // rows, so callers guard with ??.
            return ModelHandler.FillModel<YCL>(ds.Tables[0]);
        }

        /// <summary>
        /// 获取小票号在 ids 中的小票
        /// </summary>
        public static List<JLB> GetJLB(string db, List<int> ids)
        {
            // Contains renders as an "in (...)" list with every value quoted, e.g. ids 1, 2 give
            // (`FNo` in ('1','2')).
            return GetJLB(db, new FilterConditionItem() { KeyName = "FNo", CompareOperator = EnumCompareOperator.Contains, Values = ids.Cast<object>().ToArray() });
        }

        /// <summary>
        /// 获取小票号大于 fno 的小票
        /// </summary>
        public static List<JLB> GetNewJLB(string db, int fno)
        {
            // GreaterThan quotes the number too, e.g. fno 900 gives (`FNo` > '900').
            return GetJLB(db, new FilterConditionItem() { KeyName = "FNo", CompareOperator = EnumCompareOperator.GreaterThan, Values = new object[] { fno } });
        }

        private static List<JLB> GetJLB(string db, FilterConditionItem item)
        {
            // Ordering by FNo ascending makes the loops process tickets lowest first, so a failure
            // partway leaves the watermark below the unprocessed tickets.
            FilterCondition filter = new FilterCondition()
            {
                Filters = new Dictionary<EnumExpression, List<FilterConditionItem>>() { { EnumExpression.And, new List<FilterConditionItem>() { item } } },
                OrderBys = new Dictionary<EnumOrderExpression, OrderByConditionItem>() { { EnumOrderExpression.Asc, new OrderByConditionItem() { KeyNames = new string[] { "FNo" } } } }
            };
            // The tests show GetFilterSql output starts with " And (", so the "1=1" keeps the
            // where clause valid.
            DataSet ds = DatabaseHelper.InvokeQuerySql(db, " select * from tjlb where 1=1 " + filter.GetFilterSql());
            return ModelHandler.FillModel<JLB>(ds.Tables[0]);
        }

        /// <summary>
        /// 获取小票表中 column 的最大值，无数据为 0
        /// </summary>
        public static int GetMaxNo(string db, string column)
        {
            // IFNULL turns the max of an empty table into 0, so GetNewJLB then returns every
            // ticket with FNo above 0. column is pasted into the SQL text as given.
            DataSet ds = DatabaseHelper.InvokeQuerySql(db, string.Format(" select IFNULL(max({0}),0) from tjlb", column));
            return ModelHandler.ChangeTo<int>(ds.Tables[0].Rows[0][0]);
        }

        /// <summary>
        /// 获取插入小票的 sql
        /// </summary>
        public static string GetInsertJLBSql(JLB jlb)
        {
            // Inserts a row holding only FNo, then appends an update of every other property keyed
            // on FNo. The tests show that update writes null for null values and doubles quotes.
            // Both statements run together in one InvokeNonQuerySql transaction.
            return string.Format(" insert into tjlb (FNo) values ({0});", jlb.FNo) + ModelHandler.GetUpdateSql(jlb, "tjlb", new List<string>() { "FNo" });
        }
    }
}
