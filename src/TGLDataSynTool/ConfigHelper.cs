/*
 * Builds a new SysConfig from the appSettings keys MultiProcess and SynInterval, converting each
 * raw string with ModelHandler.ChangeTo. SynHelper.StartThread stores the result in
 * CacheData.SysConfig.
 */
using System.Configuration;
using ZalreNex.Utils;

namespace TGLDataSynTool
{
    /// <summary>
    /// 配置帮助类，读取 App.config 的 appSettings
    /// </summary>
    public static class ConfigHelper
    {
        public static SysConfig GetSysConfig()
        {
            return new SysConfig()
            {
                MultiProcess = ModelHandler.ChangeTo<bool>(ConfigurationManager.AppSettings["MultiProcess"]),
                SynInterval = ModelHandler.ChangeTo<int>(ConfigurationManager.AppSettings["SynInterval"])
            };
        }
    }
}
