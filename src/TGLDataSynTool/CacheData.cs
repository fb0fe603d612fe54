using System.IO;
using System.Reflection;

namespace TGLDataSynTool
{
    /// <summary>
    /// 全局缓存数据
    /// </summary>
    public static class CacheData
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public static string Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();

        /// <summary>
        /// 发布日期
        /// </summary>
        public static string PublishDate = File.GetLastWriteTime(Assembly.GetExecutingAssembly().Location).ToString("yyyy-MM-dd");

        /// <summary>
        /// 系统配置
        /// </summary>
        public static SysConfig SysConfig = null;

        /// <summary>
        /// 是否停止数据同步
        /// </summary>
        public static bool SYNDATASTOPED = false;
    }
}
