using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ZalreNex.Utils
{
    /// <summary>
    /// 日志类型枚举
    /// </summary>
    [Serializable()]
    enum EnumLogType
    {
        /// <summary>
        /// 系统日志
        /// </summary>
         [Description("系统日志")]
        SystemLog =0,

        /// <summary>
        /// 操作日志
        /// </summary>
         [Description("操作日志")]
        OperationLog = 1,

        /// <summary>
        /// 错误日志
        /// </summary>
         [Description("错误日志")]
        ErrorLog =2 ,

        /// <summary>
        /// 升级日志
        /// </summary>
         [Description("升级日志")]
        UpgradeLog = 3,

        /// <summary>
        /// 通讯日志
        /// </summary>
         [Description("通讯日志")]
        ComLog =4 ,

        /// <summary>
        /// 数据同步日志
        /// </summary>
         [Description("数据同步日志")]
         DataSynLog = 5,

         /// <summary>
         /// 三和上传日志
         /// </summary>
         [Description("三和上传日志")]
         SHUploadLog = 6, 

        /// <summary>
        /// 其他日志
        /// </summary>
         [Description("其他日志")]
          OtherLog =7 
        
    }
}
