namespace TGLDataSynTool
{
    /// <summary>
    /// 小票原材料消耗（tjlbycl），FPanNo 为 0 是整车合计，1..n 是各盘
    /// </summary>
    public class JLBMaterial
    {
        /// <summary>
        /// Row key in tjlbycl; TicketForm writes edited quantities back by this value.
        /// </summary>
        public int FID { get; set; }

        /// <summary>
        /// 小票号
        /// </summary>
        public int FNo { get; set; }

        /// <summary>
        /// 盘号
        /// </summary>
        public int FPanNo { get; set; }

        /// <summary>
        /// 本盘方数（tpanjlb）
        /// </summary>
        public double FBpfs { get; set; }

        /// <summary>
        /// 原材料编号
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

        /// <summary>
        /// 配比数量
        /// </summary>
        public double FPbsl { get; set; }

        /// <summary>
        /// 实用数量
        /// </summary>
        public double FSysl { get; set; }

        /// <summary>
        /// 含水率
        /// </summary>
        public double FHsl { get; set; }

        /// <summary>
        /// Scaled by the same per-pan ratio as FSysl when the truck volume is edited, and summed
        /// into the total row.
        /// </summary>
        public double FGlyl { get; set; }
    }
}
