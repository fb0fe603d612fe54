using System;
using System.Runtime.Serialization;

namespace ZalreNex.Utils
{
    /// <summary>
    /// 排序表达式， 如 asc ,desc
    /// </summary>
    [DataContract]
    [Serializable]
    public enum EnumOrderExpression
    {
        /// <summary>
        /// 升序
        /// </summary>
        [EnumMember]
        Asc = 0,

        /// <summary>
        /// 降序
        /// </summary>       
        [EnumMember]
        Desc,
    }
    /// <summary>
    /// 排序条件项
    /// </summary>
    [DataContract]
    [Serializable]
    public class OrderByConditionItem
    {
        /// <summary>
        /// 排序排列方式
        /// </summary>
        [DataMember]
        public EnumOrderExpression OrderExpression { get; set; }

        /// <summary>
        /// 排序键
        /// </summary>
        [DataMember]
        public string[] KeyNames { get; set; }


    }
}
