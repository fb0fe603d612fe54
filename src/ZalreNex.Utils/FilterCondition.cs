/*
 * Turns a tree of filter conditions into a SQL fragment of condition groups followed by an
 * optional order-by list. The public GetFilterSql drives a depth-first walk: the ref overload
 * visits every SubFilters entry before appending the current level, and the private
 * string-returning overload renders one level by grouping its FilterConditionItem strings under
 * each Filters key. Sub-levels are flattened into one string without extra parentheses around a
 * whole level, and sort clauses are appended once, after the whole tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace ZalreNex.Utils
{
    /// <summary>
    /// 过滤参数
    /// </summary>
    [Serializable]
    [DataContract]
    public class FilterCondition
    {
        /// <summary>
        /// 连接方式
        /// </summary>
        [DataMember]
        public EnumExpression Expression { get; set; }

        /// <summary>
        /// 当前层的条件
        /// </summary>
        [DataMember]
        public Dictionary<EnumExpression, List<FilterConditionItem>> Filters { get; set; }

        /// <summary>
        /// 下一层次的条件
        /// </summary>
        [DataMember]
        public List<FilterCondition> SubFilters { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        [DataMember]
        public Dictionary<EnumOrderExpression, OrderByConditionItem> OrderBys { get; set; }

        /// <summary>
        /// Returns an empty string when filters, sub-filters and sort entries are all absent or
        /// empty; otherwise each rendered group begins with its level's Expression name, and no
        /// leading keyword such as where is added here.
        /// </summary>
        public string GetFilterSql()
        {
            if ((Filters == null || Filters.Count <= 0) && (SubFilters == null || SubFilters.Count <= 0) && (OrderBys == null || OrderBys.Count <= 0))
                return "";

            string sql = "";
            GetFilterSql(this, ref sql);

            if (OrderBys != null && OrderBys.Count > 0)
            {
                foreach (var order in OrderBys)
                {
                    // Sort entries with no key names are skipped, so they never emit an order by
                    // with no columns.
                    if (order.Value == null || order.Value.KeyNames == null || order.Value.KeyNames.Length == 0)
                        continue;

                    // The first usable entry emits order by and later ones emit a comma, each
                    // followed by its columns passed through EscapeSqlName and then the key's enum
                    // name; columns [a] then [b, c] give '  order by a K1  , b, c K2 ', where K1
                    // and K2 are the keys' enum names.
                    sql += string.Format(" {0} {1} {2} ", sql.Contains("order by") ? "," : " order by", ModelHandler.JoinToStr(order.Value.KeyNames.Select(FilterConditionItem.EscapeSqlName).ToArray(), ", "), order.Key);
                }
            }

            return sql;
        }

        /// <summary>
        /// Renders only this level: each Filters key's non-null items contribute their non-empty
        /// SQL, joined by that key's enum name, and each group is wrapped in parentheses and
        /// prefixed by this level's Expression name. With items a and b under key K and Expression
        /// E the result is ' E (a K b) '; a level whose items yield no SQL returns an empty string.
        /// </summary>
        private string GetFilterSql(FilterCondition filter)
        {
            if (filter == null || filter.Filters == null || filter.Filters.Count <= 0)
                return "";

            string sql = "";
            Dictionary<string, string[]> dicSqlExps = new Dictionary<string, string[]>();
            foreach (var dic in filter.Filters)
            {
                if (dic.Value == null || dic.Value.Count <= 0)
                    continue;

                List<string> itemSqlLst = new List<string>();
                foreach (var item in dic.Value)
                {
                    if (item == null)
                    {
                        continue;
                    }

                    string itemSql = item.GetFilterSql();
                    if (string.IsNullOrEmpty(itemSql))
                    {
                        continue;
                    }

                    itemSqlLst.Add(itemSql);
                }

                if (itemSqlLst != null && itemSqlLst.Count > 0)
                {
                    // Keyed by the enum's text, so a key whose items all render empty is left out
                    // instead of producing empty parentheses.
                    dicSqlExps[dic.Key.ToString()] = itemSqlLst.ToArray();
                }
            }

            if (dicSqlExps != null && dicSqlExps.Count > 0)
            {
                foreach (var exp in dicSqlExps)
                {
                    if (exp.Value == null || exp.Value.Length == 0)
                        continue;

                    sql += string.Format(" {0} ({1}) ", filter.Expression.ToString(), string.Join(" " + exp.Key + " ", exp.Value));
                }
            }

            return sql;
        }

        /// <summary>
        /// Post-order walk: children are appended before the parent's own clause, so for a root R
        /// with children C1 and C2 the text reads C1, C2, then R; null children stop at the guard.
        /// </summary>
        private void GetFilterSql(FilterCondition filter, ref string sql)
        {
            if (filter == null) return;

            if (filter.SubFilters != null && filter.SubFilters.Count > 0)
            {
                foreach (var subFilter in filter.SubFilters)
                {
                    GetFilterSql(subFilter, ref sql);
                }
            }

            sql += GetFilterSql(filter);

        }
    }
}
