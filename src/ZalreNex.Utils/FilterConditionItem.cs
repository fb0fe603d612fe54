/*
 * Builds one parenthesized SQL condition from a key name, a comparison operator and an array of
 * values, alongside an And/Or enum for combining conditions. GetFilterSql wraps the key in
 * backticks through EscapeSqlName, escapes each value through EscapeSqlValue and puts it in single
 * quotes, so numbers become quoted literals too. The In-style operators join all escaped values
 * through JoinToStr, and the other operators read only the first value, or the first two for
 * Between.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace ZalreNex.Utils
{
    /// <summary>
    /// 筛选条件枚举
    /// </summary>
    [DataContract]
    [Serializable]
    public enum EnumCompareOperator
    { /// <summary>
        /// 等于
        /// </summary>
        [EnumMember]
        Equal = 0,
        /// <summary>
        /// 不等于
        /// </summary>
        [EnumMember]
        Unequal = 1,
        /// <summary>
        /// 大于
        /// </summary>
        [EnumMember]
        GreaterThan = 2,
        /// <summary>
        /// 大于等于
        /// </summary>
        [EnumMember]
        GreaterEqual = 3,
        /// <summary>
        /// 小于
        /// </summary>
        [EnumMember]
        LessThan = 4,
        /// <summary>
        /// 小于等于
        /// </summary>
        [EnumMember]
        LessEqual= 5,
        /// <summary>
        /// 介于
        /// </summary>
        [EnumMember]
        Between= 6,
        /// <summary>
        /// 包含
        /// </summary>
        [EnumMember]
        Contains= 7,
        /// <summary>
        /// 不包含
        /// </summary>
        [EnumMember]
        NotContains= 8,
        /// <summary>
        /// 包含
        /// </summary>
        [EnumMember]
        Like = 9,
        /// <summary>
        /// 不包含
        /// </summary>
        [EnumMember]
        UnLike = 10,
          /// <summary>
        /// 包含以之开始的
        /// </summary>
        [EnumMember]
        LeftLike = 11,
        /// <summary>
        /// 包含以之结尾的
        /// </summary>
        [EnumMember]
        RightLike = 12
    
    }
    /// <summary>
    /// 条件组合枚举
    /// </summary>
    [DataContract]
    [Serializable]
    public enum EnumExpression
    { /// <summary>
        /// 并且
        /// </summary>
        [EnumMember]
        And = 0,
        /// <summary>
        /// 或者
        /// </summary>  
        [EnumMember]
        Or,
    }
    /// <summary>
    /// 筛选条件
    /// </summary>
    [DataContract]
    [Serializable]
    public class FilterConditionItem
    {
        /// <summary>
        /// 比较操作符
        /// </summary>
        [DataMember]
        public EnumCompareOperator CompareOperator { get; set; }

        /// <summary>
        /// 值 
        /// </summary>
        [DataMember]
        public object[] Values { get; set; }

        /// <summary>
        /// 键值名称
        /// </summary>
        [DataMember]
        public string KeyName { get; set; }


        /// <summary>
        /// 获取筛选sql
        /// 
        /// </summary>
        /// <returns></returns>
        public string GetFilterSql()
        {
            // An empty string results when KeyName is null or empty, when Values is null or empty,
            // or when the operator matches no case.
            if (!string.IsNullOrEmpty(KeyName) && Values != null && Values.Length > 0)
            {
                // Dotted names are quoted segment by segment, so "t.name" becomes `t`.`name`.
                string keyName = EscapeSqlName(KeyName);
                switch (CompareOperator)
                {

                    case EnumCompareOperator.Equal:
                        // A null first value is turned into IS NULL, because comparing with NULL
                        // using = is never true in SQL.
                        if (Values[0] == null)
                        {
                            return string.Format(" ({0} is null) ", keyName);
                        }
                        else
                        {
                            // Example: Values[0] = O'Brien gives " (`name` = 'O''Brien') ", and
                            // Values[0] = 5 gives '5'.
                            return string.Format(" ({0} = '{1}') ", keyName, EscapeSqlValue(Values[0]));
                        }
                   

                    case EnumCompareOperator.Unequal:
                        if (Values[0] == null)
                        {
                            return string.Format(" ({0} is not null) ", keyName);
                        }
                        else
                        {
                            return string.Format(" ({0} != '{1}') ", keyName, EscapeSqlValue(Values[0]));
                        }
                    

                    // For this and the other ordering and like operators, a null first value
                    // escapes to null, which string.Format renders as empty, giving ''.
                    case EnumCompareOperator.GreaterThan:
                        return string.Format(" ({0} > '{1}') ", keyName, EscapeSqlValue(Values[0]));
                    

                    case EnumCompareOperator.GreaterEqual:
                        return string.Format(" ({0} >= '{1}') ", keyName, EscapeSqlValue(Values[0]));
                    

                    case EnumCompareOperator.LessThan:
                        return string.Format(" ({0} < '{1}') ", keyName, EscapeSqlValue(Values[0]));
                    

                    case EnumCompareOperator.LessEqual:
                        return string.Format(" ({0} <= '{1}') ", keyName, EscapeSqlValue(Values[0]));
                    

                    // Values must hold at least two items here, or Values[1] throws
                    // IndexOutOfRangeException.
                    case EnumCompareOperator.Between:
                        //只对前2个值按照范围进行过滤
                       return string.Format(" ({0} between '{1}' and '{2}') ", keyName, EscapeSqlValue(Values[0]), EscapeSqlValue(Values[1]));
                    

                    case EnumCompareOperator.Contains:
                       // Null values escape to null and JoinToStr drops them, so {1, "a'b", null}
                       // gives in ('1','a''b'); if every value is null the join is null and the
                       // fragment becomes in ('').
                       return string.Format(" ({0} in ('{1}')) ", keyName, JoinToStr(Values.Select(EscapeSqlValue).ToArray(), "','"));
                    

                    case EnumCompareOperator.NotContains:
                        return string.Format(" ({0} not in ('{1}')) ", keyName, JoinToStr(Values.Select(EscapeSqlValue).ToArray(), "','"));
                   

                    case EnumCompareOperator.Like:
                        // Only quotes and backslashes are escaped, so % and _ inside the value
                        // still act as wildcards.
                        return string.Format(" ({0} like '%{1}%') ", keyName, EscapeSqlValue(Values[0]));
                   

                    case EnumCompareOperator.UnLike:
                        return string.Format(" ({0} not like '%{1}%') ", keyName, EscapeSqlValue(Values[0]));
                   

                    // Matches values that start with the given text, e.g. abc gives like 'abc%'.
                    case EnumCompareOperator.LeftLike:
                        return string.Format(" ({0} like '{1}%') ", keyName, EscapeSqlValue(Values[0]));
                    

                    // Matches values that end with the given text, e.g. abc gives like '%abc'.
                    case EnumCompareOperator.RightLike:
                        return string.Format(" ({0} like '%{1}') ", keyName, EscapeSqlValue(Values[0]));

                   

                }
            }
            return "";

        }

        /// <summary>
        /// 转义sql字符串值中的反斜杠和单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue(object value)
        {
            if (value == null)
            {
                return null;
            }
            // Backslashes are doubled and single quotes doubled, as MySQL-style string literals
            // expect; example: a\b'c becomes a\\b''c.
            return value.ToString().Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// 用反引号括起sql字段名（含点号时逐段括起），并转义其中的反引号
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        internal static string EscapeSqlName(string name)
        {
            if (name == null)
            {
                return null;
            }
            // Backticks inside the name are doubled and each dot closes and reopens the quoting,
            // so db.t`x becomes `db`.`t``x`.
            return "`" + name.Replace("`", "``").Replace(".", "`.`") + "`";
        }

        /// <summary>
        /// Joins the non-null items with the separator; returns null for a null or empty array or
        /// when every item is null.
        /// </summary>
        private string JoinToStr<T>(T[] objLst, string separator)
        {
            if (objLst == null || objLst.Length == 0)
            {
                return null;
            }
            List<string> tempLst = new List<string>();
            foreach (T temp in objLst)
            {
                if (temp != null)
                {
                    // Enum items are written as their integer value; typeof(T) is the static
                    // element type, so from GetFilterSql it is string and this branch is not
                    // taken.
                    string val = typeof(T).IsEnum ? Convert.ToInt32(temp).ToString() : temp.ToString();
                    tempLst.Add(val);
                    
                }
            
            }
            if (tempLst == null || tempLst.Count <= 0)
            {
                return null;
            }
            return String.Join(separator, tempLst.ToArray());

        }
        
    }
}
