namespace TGLDataSynTool
{
    /// <summary>
    /// 原材料项目（tycl）
    /// </summary>
    public class YCL
    {
        /// <summary>
        /// 编号
        /// </summary>
        public string FBh { get; set; }

        /// <summary>
        /// 原料名称
        /// </summary>
        public string FYlmc { get; set; }

        /// <summary>
        /// 品种规格
        /// </summary>
        public string FPzgg { get; set; }
    }
}
