/*
 * Pins the exact SQL text that FilterConditionItem and FilterCondition produce: one case per
 * compare operator, then how groups, sub-filters and order-by are joined. The expected strings fix
 * spacing too, and DataHelper's "where 1=1" prefix depends on the leading " And".
 */
using System.Collections.Generic;
using Xunit;
using ZalreNex.Utils;

namespace TGLDataSyn.Tests
{
    public class FilterConditionTests
    {
        /// <summary>
        /// Numbers are quoted like strings. Quotes are doubled and the trailing backslash is
        /// doubled. A null with Equal or Unequal becomes "is null" or "is not null". Between takes
        /// two values. The Like variants place % by side. An empty values array yields an empty
        /// string.
        /// </summary>
        [Theory]
        [InlineData(EnumCompareOperator.Equal, new object[] { @"O'Neil\" }, @" (`K` = 'O''Neil\\') ")]
        [InlineData(EnumCompareOperator.Equal, new object[] { null }, " (`K` is null) ")]
        [InlineData(EnumCompareOperator.Unequal, new object[] { 1 }, " (`K` != '1') ")]
        [InlineData(EnumCompareOperator.Unequal, new object[] { null }, " (`K` is not null) ")]
        [InlineData(EnumCompareOperator.GreaterThan, new object[] { 1 }, " (`K` > '1') ")]
        [InlineData(EnumCompareOperator.GreaterEqual, new object[] { 1 }, " (`K` >= '1') ")]
        [InlineData(EnumCompareOperator.LessThan, new object[] { 1 }, " (`K` < '1') ")]
        [InlineData(EnumCompareOperator.LessEqual, new object[] { 1 }, " (`K` <= '1') ")]
        [InlineData(EnumCompareOperator.Between, new object[] { 1, 5 }, " (`K` between '1' and '5') ")]
        [InlineData(EnumCompareOperator.Contains, new object[] { 1, "a'b" }, " (`K` in ('1','a''b')) ")]
        [InlineData(EnumCompareOperator.NotContains, new object[] { 1, 2 }, " (`K` not in ('1','2')) ")]
        [InlineData(EnumCompareOperator.Like, new object[] { "x" }, " (`K` like '%x%') ")]
        [InlineData(EnumCompareOperator.UnLike, new object[] { "x" }, " (`K` not like '%x%') ")]
        [InlineData(EnumCompareOperator.LeftLike, new object[] { "x" }, " (`K` like 'x%') ")]
        [InlineData(EnumCompareOperator.RightLike, new object[] { "x" }, " (`K` like '%x') ")]
        [InlineData(EnumCompareOperator.Equal, new object[0], "")]
        public void ItemGivesSqlOfItsOperator(EnumCompareOperator op, object[] values, string expected)
        {
            // The key name comes back wrapped in backticks.
            var item = new FilterConditionItem() { KeyName = "K", CompareOperator = op, Values = values };
            Assert.Equal(expected, item.GetFilterSql());
        }

        [Fact]
        public void ConditionJoinsSubFiltersExpressionsAndOrderBy()
        {
            // Combines an And group, an Or group containing a null item, a sub-filter whose own
            // Expression is Or, and a Desc ordering.
            var filter = new FilterCondition()
            {
                Filters = new Dictionary<EnumExpression, List<FilterConditionItem>>()
                {
                    { EnumExpression.And, new List<FilterConditionItem>() { Item("A", 1), Item("B", 2) } },
                    { EnumExpression.Or, new List<FilterConditionItem>() { Item("C", 3), null, Item("D", 4) } }
                },
                SubFilters = new List<FilterCondition>()
                {
                    new FilterCondition()
                    {
                        Expression = EnumExpression.Or,
                        Filters = new Dictionary<EnumExpression, List<FilterConditionItem>>() { { EnumExpression.And, new List<FilterConditionItem>() { Item("E", 5) } } }
                    }
                },
                OrderBys = new Dictionary<EnumOrderExpression, OrderByConditionItem>()
                {
                    { EnumOrderExpression.Desc, new OrderByConditionItem() { KeyNames = new[] { "A" } } }
                }
            };

            // Sub-filters come first, prefixed with their own Expression. Each dictionary group is
            // then prefixed " And", and its key joins the items inside it, so the Or group reads
            // "And ( C Or D )". The null item is dropped, and order by comes last.
            Assert.Equal(" Or ( (`E` = '5') )  And ( (`A` = '1')  And  (`B` = '2') )  And ( (`C` = '3')  Or  (`D` = '4') )   order by `A` Desc ", filter.GetFilterSql());
            // A filter with nothing set yields an empty string.
            Assert.Equal("", new FilterCondition().GetFilterSql());
            // With only sub-filters, just their part is produced.
            Assert.Equal(" Or ( (`E` = '5') ) ", new FilterCondition() { SubFilters = filter.SubFilters }.GetFilterSql());

            var orders = new FilterCondition()
            {
                OrderBys = new Dictionary<EnumOrderExpression, OrderByConditionItem>()
                {
                    { EnumOrderExpression.Asc, new OrderByConditionItem() { KeyNames = new[] { "FRwdh", "FNo" } } },
                    { EnumOrderExpression.Desc, new OrderByConditionItem() { KeyNames = new[] { "ProduceTime" } } }
                }
            };
            // Keys in one ordering join with ", " before the direction. A second direction follows
            // after " , " in dictionary order.
            Assert.Equal("  order by `FRwdh`, `FNo` Asc  , `ProduceTime` Desc ", orders.GetFilterSql());
        }

        /// <summary>
        /// Builds an Equal item with a single value.
        /// </summary>
        private static FilterConditionItem Item(string key, object value)
        {
            return new FilterConditionItem() { KeyName = key, CompareOperator = EnumCompareOperator.Equal, Values = new[] { value } };
        }
    }
}
