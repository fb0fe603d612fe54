/*
 * Shows three ZalreNex.Utils helpers in turn. It builds a nested FilterCondition and prints its
 * SQL after a fixed "where 1=1" prefix. It then maps a two-row DataTable onto Ticket objects and
 * prints an update statement for the second ticket keyed on FNo. Finally it writes a system log
 * line with the ticket count.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ZalreNex.Utils;

namespace ZalreNex.Utils.Example
{
    /// <summary>
    /// 小票
    /// </summary>
    public class Ticket
    {
        public int FNo { get; set; }
        public string FGcmc { get; set; }
        public double FBcfs { get; set; }
    }

    class Program
    {
        static void Main(string[] args)
        {
            //筛选条件：FZt = '自动' And FBcfs >= 2，下一层 FGcmc like '%大桥%'，按 FNo 降序
            FilterCondition filter = new FilterCondition()
            {
                Filters = new Dictionary<EnumExpression, List<FilterConditionItem>>()
                {
                    { EnumExpression.And, new List<FilterConditionItem>()
                        {
                            new FilterConditionItem() { KeyName = "FZt", CompareOperator = EnumCompareOperator.Equal, Values = new object[] { "自动" } },
                            new FilterConditionItem() { KeyName = "FBcfs", CompareOperator = EnumCompareOperator.GreaterEqual, Values = new object[] { 2 } }
                        }
                    }
                },
                SubFilters = new List<FilterCondition>()
                {
                    new FilterCondition()
                    {
                        Filters = new Dictionary<EnumExpression, List<FilterConditionItem>>()
                        {
                            { EnumExpression.And, new List<FilterConditionItem>() { new FilterConditionItem() { KeyName = "FGcmc", CompareOperator = EnumCompareOperator.Like, Values = new object[] { "大桥" } } } }
                        }
                    }
                },
                OrderBys = new Dictionary<EnumOrderExpression, OrderByConditionItem>()
                {
                    { EnumOrderExpression.Desc, new OrderByConditionItem() { KeyNames = new string[] { "FNo" } } }
                }
            };
            // GetFilterSql output is concatenated straight after "1=1" with no separator, so any
            // leading space or joining keyword has to come from that method.
            Console.WriteLine("select * from tjlb where 1=1" + filter.GetFilterSql());

            //表数据转为对象集合
            DataTable dt = new DataTable();
            // FNo is a string column and FBcfs a decimal column, while Ticket declares int and
            // double, so these values reach the properties only if FillModel converts between
            // column and property types.
            dt.Columns.Add("FNo", typeof(string));
            dt.Columns.Add("FGcmc", typeof(string));
            dt.Columns.Add("FBcfs", typeof(decimal));
            dt.Rows.Add("1", "城东大桥", 2.5m);
            // The name contains a single quote, and this row becomes tickets[1], the object passed
            // to GetUpdateSql below.
            dt.Rows.Add("2", "O'Neil 广场", 3m);
            List<Ticket> tickets = ModelHandler.FillModel<Ticket>(dt);
            // Index 1 selects the second row, "O'Neil 广场"; the list gives the key column names,
            // here only FNo.
            Console.WriteLine(ModelHandler.GetUpdateSql(tickets[1], "tjlb", new List<string>() { "FNo" }));

            LoggerHelper.WriteSystemLog("示例运行完成，共 " + tickets.Count + " 张小票");
        }
    }
}
