/*
 * Shows one JLB record read-only, lets the user change only num_FBcfs, and on save rescales the
 * record's stored material consumption to match. InitForm copies the record into the controls.
 * btn_save_Click loads the record's material rows from MySqlB through GetJLBMaterial and
 * ConvertToJLBYCL, grouped by pan number, and resyncs the record from MySqlA through SynHelper
 * when the data is incomplete. It then scales the highest-numbered pan by the volume change and
 * rebuilds the pan-0 totals with UpdateJLBMaterial. Finally it writes tjlb, tjlbycl and tpanjlb in
 * that order and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using TGLDataSynTool;

namespace TelteVo
{
    public partial class TicketForm : Form
    {
        /// <summary>
        /// Record being edited: btn_save_Click reads its old FBcfs, its FNo and its FXpNo, then
        /// overwrites FBcfs with the new value.
        /// </summary>
        JLB jlb = null;
        public TicketForm(JLB jlb)
        {
            InitializeComponent();
            // CacheData is shared static state: the config is loaded only if no earlier code has
            // loaded it, while the sync-stopped flag is reset on every construction.
            if (CacheData.SysConfig == null)
                CacheData.SysConfig = ConfigHelper.GetSysConfig();
            CacheData.SYNDATASTOPED = false;
            this.jlb = jlb; InitForm(jlb);
        }

        /// <summary>
        /// 初始化窗体显示
        /// </summary>
        private void InitForm(JLB jlb)
        {
            // A null record leaves every control at its designer default.
            if (jlb == null)
                return;
            textBox_FScbt.Text = jlb.FScbt;
            textBox_FCcsj.Text = jlb.ProduceTime;
            textBox_FGcdz.Text = jlb.FGcdz;
            textBox_FGcmc.Text = jlb.FGcmc;
            textBox_FHtdw.Text = jlb.FHtdw;
            textBox_FJzbw.Text = jlb.FJzbw;
            textBox_FJzfs.Text = jlb.FJzfs;
            textBox_FPhbNo.Text = jlb.FPhbNo;
            textBox_FRwno.Text = jlb.FRwno;
            textBox_FShch.Text = jlb.FShch;
            textBox_FTld.Text = jlb.FTld;
            textBox_FTpz.Text = jlb.FTpz;
            // The numeric controls are set only for positive values, so zero or less shows the
            // default of 0. A value above the Maximum set in InitializeComponent (50 for
            // num_FBcfs, 9999999 for num_FNo and num_FRwdh) makes the Value setter throw.
            if (jlb.FBcfs > 0.0)
            {
                num_FBcfs.Value = (decimal)jlb.FBcfs;
            }
            if (jlb.FNo > 0)
                num_FNo.Value = jlb.FNo;
            if (jlb.FRwdh > 0)
                num_FRwdh.Value = jlb.FRwdh;
            comboBox_FZt.Text = jlb.FZt;
        }

        private void btn_save_Click(object sender, EventArgs e)
        {
            try
            {
                // The old value is read before jlb.FBcfs is overwritten below, and the difference
                // from the new value drives the rescale.
                double prefbcfs = jlb.FBcfs;
                double nowfbcfs = (double)num_FBcfs.Value;

                if (nowfbcfs <= 0.0)
                {
                    MessageBox.Show("本车方数必须大于0！");
                    return;
                }
                #region 信预混站站日志保存与原材料消耗保存
                List<YCL> lstYcl = DataHelper.GetYcl("MySqlA");//获取原材料早报项目数据
                var dictjlbycls = GetJLBMaterial(jlb.FNo);//获取目标日志原材料消耗数据
                if (!(dictjlbycls != null && dictjlbycls.Count > 1 && dictjlbycls.ContainsKey(0)))//说明没有原材料消耗数据或者数据不全，就需要重新拉取同步生成
                {
                    //单个保存
                    var jlbs = DataHelper.GetJLB("MySqlA", new List<int>() { jlb.FXpNo });
                    // The resync looks the record up by FXpNo in MySqlA, sets the fetched record's
                    // FXpNo to its FNo, and writes it with the material list into MySqlB.
                    if (jlbs != null && jlbs.Count > 0 && jlbs[0] != null)
                    {
                        jlbs[0].FXpNo = jlbs[0].FNo;
                        SynHelper.SynJLB("MySqlB", jlbs[0], lstYcl);
                    }
                    else { MessageBox.Show("原材料消耗为空或不全，无法修改！"); return; }
                }
                //重新拉取原材料消耗数据
                dictjlbycls = GetJLBMaterial(jlb.FNo);//获取目标日志原材料消耗数据
                // Loaded again after a possible resync. If pan 0 or every other pan is still
                // missing, nothing is written.
                if (!(dictjlbycls != null && dictjlbycls.Count > 1 && dictjlbycls.ContainsKey(0)))//数据仍然不全，无法修改
                {
                    MessageBox.Show("原材料消耗为空或不全，无法修改！"); return;
                }
                #region 按照盘计算
                var jlbycls = new List<JLBMaterial>();
                // Only the highest pan number absorbs the change. For example, old 10 and new 12
                // with that pan's FBpfs 2 give addfs 2 and panrate (2+2)/2 = 2, so the pan becomes
                // 4 and its FSysl, FGlyl and FPbsl double. A reduction gives a negative addfs. The
                // rate comes from the pan's first row, whose FBpfs every row of that pan shares
                // through the join.
                var maxpan = new List<int>(dictjlbycls.Keys).Max();
                var panjlbycl = dictjlbycls[maxpan];
                var addfs = nowfbcfs - prefbcfs;
                var panrate = (panjlbycl[0].FBpfs + addfs) / panjlbycl[0].FBpfs;
                foreach (var ycl in panjlbycl)
                {
                    ycl.FBpfs = Math.Round(ycl.FBpfs + addfs, 2);
                    ycl.FSysl = Math.Round(ycl.FSysl * panrate, 2);
                    ycl.FGlyl = Math.Round(ycl.FGlyl * panrate, 2);
                    ycl.FPbsl = Math.Round(ycl.FPbsl * panrate, 2);
                }
                dictjlbycls[0].ForEach(t => { t.FSysl = 0; t.FGlyl = 0; t.FPbsl = 0; });//合计行先清零，再累加各盘
                // Every pan except 0 is folded into the totals, including the pan just rescaled,
                // so the totals carry its new amounts.
                foreach (var kp in dictjlbycls)
                {
                    if (kp.Key != 0)
                    {
                        UpdateJLBMaterial(kp.Value, dictjlbycls[0], nowfbcfs);
                    }
                }
                // Only the totals and the rescaled pan are written back, because the other pans'
                // rows did not change.
                var totalyc = dictjlbycls[0];
                jlbycls.AddRange(totalyc);
                jlbycls.AddRange(panjlbycl);

                // Sums of already rounded doubles can pick up floating-point tails, so every
                // written value is rounded to 2 places again.
                foreach (var item in jlbycls)
                {
                    item.FBpfs = Math.Round(item.FBpfs, 2);
                    item.FSysl = Math.Round(item.FSysl, 2);
                    item.FGlyl = Math.Round(item.FGlyl, 2);
                    item.FPbsl = Math.Round(item.FPbsl, 2);
                }
                #endregion 
                #endregion 
                #region SQL保存修改本车方量数据
                // The record's volume is written first, then the material rows, then the pan's
                // FBpfs.
                jlb.FBcfs = (double)num_FBcfs.Value;
                UpdateJlbBcfs(jlb);
                #endregion SQL保存修改本车方量数据
                #region 保存修改原材料数据
                UpdateJlbYcl(jlbycls);
                UpdatePanJlb(panjlbycl[0].FNo, panjlbycl[0].FPanNo, panjlbycl[0].FBpfs);
                #endregion 保存修改原材料数据
                #region 关闭窗体
                this.Close();
                #endregion 关闭窗体
            }
            catch
            {
                // Any exception in the steps above ends here, and the form stays open.
                MessageBox.Show("保存失败！");
            }
        }

        /// <summary>
        /// Adds one pan's rows into the total rows. Each total row takes only the first pan row
        /// with the same FPzgg and FYlmc. FSysl and FGlyl are summed, and FHsl and FBh are
        /// overwritten, so the last pan folded in decides them.
        /// </summary>
        private static void UpdateJLBMaterial(List<JLBMaterial> panjlbycl, List<JLBMaterial> totaljlbycl, double totalfs)
        {
            if (panjlbycl == null || panjlbycl.Count <= 0)
                return;
            if (totaljlbycl == null || totaljlbycl.Count <= 0)
                return;
            foreach (var totalycl in totaljlbycl)
            {
                foreach (var panycl in panjlbycl)
                {
                    if (totalycl.FPzgg.Equals(panycl.FPzgg) && totalycl.FYlmc.Equals(panycl.FYlmc))
                    {
                        // Pan 1's FPbsl is scaled from its own volume to the whole volume. For
                        // example, totalfs 12, FPbsl 300 and FBpfs 2 add 300*12/2 = 1800. The
                        // other pans add nothing to FPbsl.
                        if (panycl.FPanNo == 1)
                            totalycl.FPbsl += Math.Round(totalfs * panycl.FPbsl / panycl.FBpfs, 2);
                        totalycl.FSysl += panycl.FSysl;
                        totalycl.FGlyl += panycl.FGlyl;
                        totalycl.FHsl = panycl.FHsl;
                        totalycl.FBh = panycl.FBh;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Writes the new FBpfs for a single pan, identified by FNo and FPanNo.
        /// </summary>
        private void UpdatePanJlb(int fno, int panno, double fbpfs)
        {
            string sql = string.Format(@" update tpanjlb set FBpfs = {0} where FNo = {1} and FPanNo = {2}", fbpfs, fno, panno);
            DatabaseHelper.InvokeNonQuerySql("MySqlB", sql);
        }
        private void UpdateJlbBcfs(JLB jlb)
        {
            string sql = string.Format(@" update tjlb set FBcfs = {0} where FNo = {1}", jlb.FBcfs, jlb.FNo);
            DatabaseHelper.InvokeNonQuerySql("MySqlB", sql);
        }
        /// <summary>
        /// Sends all row updates to MySqlB as one batch of semicolon-separated statements, matched
        /// by FID.
        /// </summary>
        private void UpdateJlbYcl(List<JLBMaterial> jlbycls)
        {
            if (jlbycls == null || jlbycls.Count <= 0)
                return;
            StringBuilder sb = new StringBuilder();
            foreach (var item in jlbycls)
            {
                // A null item returns before the batch runs, so then no row is updated.
                if (item == null) return;
                sb.Append(string.Format(@" update tjlbycl set FSysl = {1},FGlyl = {2},FPbsl = {3} where FID = {0}; ", item.FID, item.FSysl, item.FGlyl, item.FPbsl));
            }
            var sql = sb.ToString();
            DatabaseHelper.InvokeNonQuerySql("MySqlB", sql);
        }

        private void btn_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }



        /// <summary>
        /// 获取日志原材料消耗数据
        /// </summary>
        /// <param name="fno"></param>
        /// <returns></returns>
        private Dictionary<int, List<JLBMaterial>> GetJLBMaterial(int fno)
        {
            // The left join with IFNULL keeps material rows that have no matching tpanjlb row and
            // gives them FBpfs 0.
            var strSql = string.Format(@"select IFNULL( p.FBpfs,0) FBpfs,j.FID,j.FNo,j.FPanNo,j.FBh,j.FYlmc,j.FPzgg,j.FPbsl,j.FSysl,j.FHsl,j.FGlyl
                    from tjlbycl j
                    left join
                    (
	                    select p.FBpfs, FNo, FPanNo
	                    from tpanjlb p
	                    where FNo in('{0}')
                    ) p
                    on j.FNo = p.FNo and j.FPanNo = p.FPanNo
                    where j.FNo in('{0}');", fno);
            DataSet ds = DatabaseHelper.InvokeQuerySql("MySqlB", strSql);
            // No result table gives null. An empty table gives an empty dictionary, which
            // btn_save_Click treats as incomplete data.
            if (!(ds != null && ds.Tables != null && ds.Tables.Count > 0))
                return null;
            else
                return ConvertToJLBYCL(ds.Tables[0]);
        }

        private static Dictionary<int, List<JLBMaterial>> ConvertToJLBYCL(DataTable dtjlbycl)
        {
            Dictionary<int, List<JLBMaterial>> dict = new Dictionary<int, List<JLBMaterial>>();
            if (dtjlbycl != null && dtjlbycl.Rows.Count > 0)
            {
                foreach (DataRow row in dtjlbycl.Rows)
                {
                    if (row != null)
                    {
                        // An empty column turns into 0, or into empty text for the string fields.
                        JLBMaterial jlbycl = new JLBMaterial()
                        {
                            FBpfs = string.IsNullOrEmpty(row["FBpfs"].ToString()) ? 0 : Convert.ToDouble(row["FBpfs"].ToString()),
                            FBh = row["FBh"].ToString(),
                            FGlyl = string.IsNullOrEmpty(row["FGlyl"].ToString()) ? 0 : Convert.ToDouble(row["FGlyl"].ToString()),
                            FPzgg = row["FPzgg"].ToString(),
                            FNo = string.IsNullOrEmpty(row["FNo"].ToString()) ? 0 : Convert.ToInt32(row["FNo"].ToString()),
                            FSysl = string.IsNullOrEmpty(row["FSysl"].ToString()) ? 0 : Convert.ToDouble(row["FSysl"].ToString()),
                            FYlmc = row["FYlmc"].ToString(),
                            FHsl = string.IsNullOrEmpty(row["FHsl"].ToString()) ? 0 : Convert.ToDouble(row["FHsl"].ToString()),
                            FID = string.IsNullOrEmpty(row["FID"].ToString()) ? 0 : Convert.ToInt32(row["FID"].ToString()),
                            FPanNo = string.IsNullOrEmpty(row["FPanNo"].ToString()) ? 0 : Convert.ToInt32(row["FPanNo"].ToString()),
                            FPbsl = string.IsNullOrEmpty(row["FPbsl"].ToString()) ? 0 : Convert.ToDouble(row["FPbsl"].ToString()),
                        };
                        // Rows are grouped by FPanNo, and key 0 holds the total rows that
                        // btn_save_Click requires.
                        if (!dict.ContainsKey(jlbycl.FPanNo))
                            dict.Add(jlbycl.FPanNo, new List<JLBMaterial>());
                        dict[jlbycl.FPanNo].Add(jlbycl);
                    }
                }
            }
            return dict;
        }
    }
}
