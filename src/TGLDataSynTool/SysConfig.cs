namespace TGLDataSynTool
{
    /// <summary>
    /// 系统配置
    /// </summary>
    public class SysConfig
    {
        /// <summary>
        /// 是否允许多开
        /// </summary>
        public bool MultiProcess { get; set; }

        /// <summary>
        /// 同步间隔（秒）
        /// </summary>
        public int SynInterval { get; set; }
    }
}
