namespace TGLDataSynTool
{
    /// <summary>
    /// 小票（记录表 tjlb）
    /// </summary>
    public class JLB
    {
        /// <summary>
        /// 小票号
        /// </summary>
        public int FNo { get; set; }

        /// <summary>
        /// 源库（A库）小票号
        /// </summary>
        public int FXpNo { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public string FZt { get; set; }

        /// <summary>
        /// 拌台
        /// </summary>
        public string FScbt { get; set; }

        /// <summary>
        /// 车号
        /// </summary>
        public string FShch { get; set; }

        /// <summary>
        /// 生产时间
        /// </summary>
        public string ProduceTime { get; set; }

        /// <summary>
        /// 任务单号
        /// </summary>
        public int FRwdh { get; set; }

        /// <summary>
        /// 任务编号
        /// </summary>
        public string FRwno { get; set; }

        /// <summary>
        /// 施工单位
        /// </summary>
        public string FHtdw { get; set; }

        /// <summary>
        /// 工程名称
        /// </summary>
        public string FGcmc { get; set; }

        /// <summary>
        /// 施工部位
        /// </summary>
        public string FJzbw { get; set; }

        /// <summary>
        /// 工程地址
        /// </summary>
        public string FGcdz { get; set; }

        /// <summary>
        /// 浇筑方式
        /// </summary>
        public string FJzfs { get; set; }

        /// <summary>
        /// 砼品种
        /// </summary>
        public string FTpz { get; set; }

        /// <summary>
        /// 塌落度
        /// </summary>
        public string FTld { get; set; }

        /// <summary>
        /// 配比编号
        /// </summary>
        public string FPhbNo { get; set; }

        /// <summary>
        /// 本车方量
        /// </summary>
        public double FBcfs { get; set; }
    }
}
