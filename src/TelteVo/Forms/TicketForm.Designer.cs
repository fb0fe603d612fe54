namespace TelteVo
{
    partial class TicketForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label_FHtdw;
        private System.Windows.Forms.TextBox textBox_FHtdw;
        private System.Windows.Forms.TextBox textBox_FGcmc;
        private System.Windows.Forms.Label label_FGcmc;
        private System.Windows.Forms.TextBox textBox_FJzbw;
        private System.Windows.Forms.Label label_FJzbw;
        private System.Windows.Forms.TextBox textBox_FGcdz;
        private System.Windows.Forms.Label label_FGcdz;
        private System.Windows.Forms.TextBox textBox_FJzfs;
        private System.Windows.Forms.Label label_FJzfs;
        private System.Windows.Forms.TextBox textBox_FScbt;
        private System.Windows.Forms.Label label_FScbt;
        private System.Windows.Forms.Label label_FRwdh;
        private System.Windows.Forms.TextBox textBox_FShch;
        private System.Windows.Forms.Label label_FShch;
        private System.Windows.Forms.Label label_FNo;
        private System.Windows.Forms.NumericUpDown num_FNo;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.Button btn_cancel;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBox_FRwno;
        private System.Windows.Forms.Label label_FRwno;
        private System.Windows.Forms.TextBox textBox_FTpz;
        private System.Windows.Forms.Label label_FTpz;
        private System.Windows.Forms.TextBox textBox_FTld;
        private System.Windows.Forms.Label label_FTld;
        private System.Windows.Forms.TextBox textBox_FPhbNo;
        private System.Windows.Forms.Label label_FPhbNo;
        private System.Windows.Forms.Label label_FBcfs;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.NumericUpDown num_FRwdh;
        private System.Windows.Forms.NumericUpDown num_FBcfs;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label label_FZt;
        private System.Windows.Forms.ComboBox comboBox_FZt;
        private System.Windows.Forms.Label label_FCcsj;
        private System.Windows.Forms.TextBox textBox_FCcsj;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TicketForm));
			this.label_FHtdw = new System.Windows.Forms.Label();
			this.textBox_FHtdw = new System.Windows.Forms.TextBox();
			this.textBox_FGcmc = new System.Windows.Forms.TextBox();
			this.label_FGcmc = new System.Windows.Forms.Label();
			this.textBox_FJzbw = new System.Windows.Forms.TextBox();
			this.label_FJzbw = new System.Windows.Forms.Label();
			this.textBox_FGcdz = new System.Windows.Forms.TextBox();
			this.label_FGcdz = new System.Windows.Forms.Label();
			this.textBox_FJzfs = new System.Windows.Forms.TextBox();
			this.label_FJzfs = new System.Windows.Forms.Label();
			this.textBox_FScbt = new System.Windows.Forms.TextBox();
			this.label_FScbt = new System.Windows.Forms.Label();
			this.label_FRwdh = new System.Windows.Forms.Label();
			this.textBox_FShch = new System.Windows.Forms.TextBox();
			this.label_FShch = new System.Windows.Forms.Label();
			this.label_FNo = new System.Windows.Forms.Label();
			this.num_FNo = new System.Windows.Forms.NumericUpDown();
			this.btn_save = new System.Windows.Forms.Button();
			this.btn_cancel = new System.Windows.Forms.Button();
			this.label19 = new System.Windows.Forms.Label();
			this.textBox_FRwno = new System.Windows.Forms.TextBox();
			this.label_FRwno = new System.Windows.Forms.Label();
			this.textBox_FTpz = new System.Windows.Forms.TextBox();
			this.label_FTpz = new System.Windows.Forms.Label();
			this.textBox_FTld = new System.Windows.Forms.TextBox();
			this.label_FTld = new System.Windows.Forms.Label();
			this.textBox_FPhbNo = new System.Windows.Forms.TextBox();
			this.label_FPhbNo = new System.Windows.Forms.Label();
			this.label_FBcfs = new System.Windows.Forms.Label();
			this.label38 = new System.Windows.Forms.Label();
			this.num_FRwdh = new System.Windows.Forms.NumericUpDown();
			this.num_FBcfs = new System.Windows.Forms.NumericUpDown();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.label_FZt = new System.Windows.Forms.Label();
			this.comboBox_FZt = new System.Windows.Forms.ComboBox();
			this.label_FCcsj = new System.Windows.Forms.Label();
			this.textBox_FCcsj = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.num_FNo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num_FRwdh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.num_FBcfs)).BeginInit();
			this.SuspendLayout();
			// 
			// label_FHtdw
			// 
			this.label_FHtdw.AutoSize = true;
			this.label_FHtdw.Location = new System.Drawing.Point(20, 150);
			this.label_FHtdw.Name = "label_FHtdw";
			this.label_FHtdw.Size = new System.Drawing.Size(82, 15);
			this.label_FHtdw.TabIndex = 0;
			this.label_FHtdw.Text = "施工单位：";
			// 
			// textBox_FHtdw
			// 
			this.textBox_FHtdw.Enabled = false;
			this.textBox_FHtdw.Location = new System.Drawing.Point(109, 145);
			this.textBox_FHtdw.Name = "textBox_FHtdw";
			this.textBox_FHtdw.Size = new System.Drawing.Size(302, 25);
			this.textBox_FHtdw.TabIndex = 1;
			// 
			// textBox_FGcmc
			// 
			this.textBox_FGcmc.Enabled = false;
			this.textBox_FGcmc.Location = new System.Drawing.Point(109, 181);
			this.textBox_FGcmc.Name = "textBox_FGcmc";
			this.textBox_FGcmc.Size = new System.Drawing.Size(302, 25);
			this.textBox_FGcmc.TabIndex = 3;
			// 
			// label_FGcmc
			// 
			this.label_FGcmc.AutoSize = true;
			this.label_FGcmc.Location = new System.Drawing.Point(20, 186);
			this.label_FGcmc.Name = "label_FGcmc";
			this.label_FGcmc.Size = new System.Drawing.Size(82, 15);
			this.label_FGcmc.TabIndex = 2;
			this.label_FGcmc.Text = "工程名称：";
			// 
			// textBox_FJzbw
			// 
			this.textBox_FJzbw.Enabled = false;
			this.textBox_FJzbw.Location = new System.Drawing.Point(109, 217);
			this.textBox_FJzbw.Name = "textBox_FJzbw";
			this.textBox_FJzbw.Size = new System.Drawing.Size(302, 25);
			this.textBox_FJzbw.TabIndex = 5;
			// 
			// label_FJzbw
			// 
			this.label_FJzbw.AutoSize = true;
			this.label_FJzbw.Location = new System.Drawing.Point(20, 222);
			this.label_FJzbw.Name = "label_FJzbw";
			this.label_FJzbw.Size = new System.Drawing.Size(82, 15);
			this.label_FJzbw.TabIndex = 4;
			this.label_FJzbw.Text = "施工部位：";
			// 
			// textBox_FGcdz
			// 
			this.textBox_FGcdz.Enabled = false;
			this.textBox_FGcdz.Location = new System.Drawing.Point(109, 254);
			this.textBox_FGcdz.Name = "textBox_FGcdz";
			this.textBox_FGcdz.Size = new System.Drawing.Size(302, 25);
			this.textBox_FGcdz.TabIndex = 7;
			// 
			// label_FGcdz
			// 
			this.label_FGcdz.AutoSize = true;
			this.label_FGcdz.Location = new System.Drawing.Point(20, 258);
			this.label_FGcdz.Name = "label_FGcdz";
			this.label_FGcdz.Size = new System.Drawing.Size(82, 15);
			this.label_FGcdz.TabIndex = 6;
			this.label_FGcdz.Text = "工程地址：";
			// 
			// textBox_FJzfs
			// 
			this.textBox_FJzfs.Enabled = false;
			this.textBox_FJzfs.Location = new System.Drawing.Point(109, 290);
			this.textBox_FJzfs.Name = "textBox_FJzfs";
			this.textBox_FJzfs.Size = new System.Drawing.Size(302, 25);
			this.textBox_FJzfs.TabIndex = 9;
			// 
			// label_FJzfs
			// 
			this.label_FJzfs.AutoSize = true;
			this.label_FJzfs.Location = new System.Drawing.Point(20, 294);
			this.label_FJzfs.Name = "label_FJzfs";
			this.label_FJzfs.Size = new System.Drawing.Size(82, 15);
			this.label_FJzfs.TabIndex = 8;
			this.label_FJzfs.Text = "浇筑方式：";
			// 
			// textBox_FScbt
			// 
			this.textBox_FScbt.Enabled = false;
			this.textBox_FScbt.Location = new System.Drawing.Point(555, 60);
			this.textBox_FScbt.Name = "textBox_FScbt";
			this.textBox_FScbt.Size = new System.Drawing.Size(105, 25);
			this.textBox_FScbt.TabIndex = 11;
			// 
			// label_FScbt
			// 
			this.label_FScbt.AutoSize = true;
			this.label_FScbt.Location = new System.Drawing.Point(490, 65);
			this.label_FScbt.Name = "label_FScbt";
			this.label_FScbt.Size = new System.Drawing.Size(52, 15);
			this.label_FScbt.TabIndex = 10;
			this.label_FScbt.Text = "拌台：";
			// 
			// label_FRwdh
			// 
			this.label_FRwdh.AutoSize = true;
			this.label_FRwdh.Location = new System.Drawing.Point(437, 150);
			this.label_FRwdh.Name = "label_FRwdh";
			this.label_FRwdh.Size = new System.Drawing.Size(82, 15);
			this.label_FRwdh.TabIndex = 12;
			this.label_FRwdh.Text = "任务单号：";
			// 
			// textBox_FShch
			// 
			this.textBox_FShch.Enabled = false;
			this.textBox_FShch.Location = new System.Drawing.Point(92, 60);
			this.textBox_FShch.Name = "textBox_FShch";
			this.textBox_FShch.Size = new System.Drawing.Size(103, 25);
			this.textBox_FShch.TabIndex = 17;
			// 
			// label_FShch
			// 
			this.label_FShch.AutoSize = true;
			this.label_FShch.Location = new System.Drawing.Point(20, 65);
			this.label_FShch.Name = "label_FShch";
			this.label_FShch.Size = new System.Drawing.Size(52, 15);
			this.label_FShch.TabIndex = 16;
			this.label_FShch.Text = "车号：";
			// 
			// label_FNo
			// 
			this.label_FNo.AutoSize = true;
			this.label_FNo.Location = new System.Drawing.Point(20, 24);
			this.label_FNo.Name = "label_FNo";
			this.label_FNo.Size = new System.Drawing.Size(67, 15);
			this.label_FNo.TabIndex = 31;
			this.label_FNo.Text = "小票号：";
			// 
			// num_FNo
			// 
			this.num_FNo.Enabled = false;
			this.num_FNo.Location = new System.Drawing.Point(92, 19);
			this.num_FNo.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.num_FNo.Name = "num_FNo";
			this.num_FNo.Size = new System.Drawing.Size(105, 25);
			this.num_FNo.TabIndex = 32;
			// 
			// btn_save
			// 
			this.btn_save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_save.Location = new System.Drawing.Point(493, 365);
			this.btn_save.Name = "btn_save";
			this.btn_save.Size = new System.Drawing.Size(80, 32);
			this.btn_save.TabIndex = 39;
			this.btn_save.Text = "保存";
			this.btn_save.UseVisualStyleBackColor = true;
			this.btn_save.Click += new System.EventHandler(this.btn_save_Click);
			// 
			// btn_cancel
			// 
			this.btn_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btn_cancel.Location = new System.Drawing.Point(585, 365);
			this.btn_cancel.Name = "btn_cancel";
			this.btn_cancel.Size = new System.Drawing.Size(75, 32);
			this.btn_cancel.TabIndex = 42;
			this.btn_cancel.Text = "退出";
			this.btn_cancel.UseVisualStyleBackColor = true;
			this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
			// 
			// label19
			// 
			this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label19.ForeColor = System.Drawing.Color.Gray;
			this.label19.Location = new System.Drawing.Point(12, 107);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(669, 18);
			this.label19.TabIndex = 45;
			this.label19.Text = resources.GetString("label19.Text");
			// 
			// textBox_FRwno
			// 
			this.textBox_FRwno.Enabled = false;
			this.textBox_FRwno.Location = new System.Drawing.Point(527, 183);
			this.textBox_FRwno.Name = "textBox_FRwno";
			this.textBox_FRwno.Size = new System.Drawing.Size(133, 25);
			this.textBox_FRwno.TabIndex = 49;
			// 
			// label_FRwno
			// 
			this.label_FRwno.AutoSize = true;
			this.label_FRwno.Location = new System.Drawing.Point(438, 188);
			this.label_FRwno.Name = "label_FRwno";
			this.label_FRwno.Size = new System.Drawing.Size(82, 15);
			this.label_FRwno.TabIndex = 48;
			this.label_FRwno.Text = "任务编号：";
			// 
			// textBox_FTpz
			// 
			this.textBox_FTpz.Enabled = false;
			this.textBox_FTpz.Location = new System.Drawing.Point(527, 217);
			this.textBox_FTpz.Name = "textBox_FTpz";
			this.textBox_FTpz.Size = new System.Drawing.Size(133, 25);
			this.textBox_FTpz.TabIndex = 51;
			// 
			// label_FTpz
			// 
			this.label_FTpz.AutoSize = true;
			this.label_FTpz.Location = new System.Drawing.Point(437, 222);
			this.label_FTpz.Name = "label_FTpz";
			this.label_FTpz.Size = new System.Drawing.Size(67, 15);
			this.label_FTpz.TabIndex = 50;
			this.label_FTpz.Text = "砼品种：";
			// 
			// textBox_FTld
			// 
			this.textBox_FTld.Enabled = false;
			this.textBox_FTld.Location = new System.Drawing.Point(527, 254);
			this.textBox_FTld.Name = "textBox_FTld";
			this.textBox_FTld.Size = new System.Drawing.Size(133, 25);
			this.textBox_FTld.TabIndex = 53;
			// 
			// label_FTld
			// 
			this.label_FTld.AutoSize = true;
			this.label_FTld.Location = new System.Drawing.Point(438, 259);
			this.label_FTld.Name = "label_FTld";
			this.label_FTld.Size = new System.Drawing.Size(67, 15);
			this.label_FTld.TabIndex = 52;
			this.label_FTld.Text = "塌落度：";
			// 
			// textBox_FPhbNo
			// 
			this.textBox_FPhbNo.Enabled = false;
			this.textBox_FPhbNo.Location = new System.Drawing.Point(527, 290);
			this.textBox_FPhbNo.Name = "textBox_FPhbNo";
			this.textBox_FPhbNo.Size = new System.Drawing.Size(133, 25);
			this.textBox_FPhbNo.TabIndex = 55;
			// 
			// label_FPhbNo
			// 
			this.label_FPhbNo.AutoSize = true;
			this.label_FPhbNo.Location = new System.Drawing.Point(438, 295);
			this.label_FPhbNo.Name = "label_FPhbNo";
			this.label_FPhbNo.Size = new System.Drawing.Size(82, 15);
			this.label_FPhbNo.TabIndex = 54;
			this.label_FPhbNo.Text = "配比编号：";
			// 
			// label_FBcfs
			// 
			this.label_FBcfs.AutoSize = true;
			this.label_FBcfs.Location = new System.Drawing.Point(219, 24);
			this.label_FBcfs.Name = "label_FBcfs";
			this.label_FBcfs.Size = new System.Drawing.Size(82, 15);
			this.label_FBcfs.TabIndex = 60;
			this.label_FBcfs.Text = "本车方量：";
			// 
			// label38
			// 
			this.label38.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label38.ForeColor = System.Drawing.Color.Gray;
			this.label38.Location = new System.Drawing.Point(12, 338);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(669, 18);
			this.label38.TabIndex = 90;
			this.label38.Text = resources.GetString("label38.Text");
			// 
			// num_FRwdh
			// 
			this.num_FRwdh.Enabled = false;
			this.num_FRwdh.Location = new System.Drawing.Point(527, 145);
			this.num_FRwdh.Maximum = new decimal(new int[] {
            9999999,
            0,
            0,
            0});
			this.num_FRwdh.Name = "num_FRwdh";
			this.num_FRwdh.Size = new System.Drawing.Size(133, 25);
			this.num_FRwdh.TabIndex = 95;
			// 
			// num_FBcfs
			// 
			this.num_FBcfs.DecimalPlaces = 2;
			this.num_FBcfs.Font = new System.Drawing.Font("宋体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.num_FBcfs.ForeColor = System.Drawing.Color.Blue;
			this.num_FBcfs.Location = new System.Drawing.Point(308, 19);
			this.num_FBcfs.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.num_FBcfs.Name = "num_FBcfs";
			this.num_FBcfs.Size = new System.Drawing.Size(157, 28);
			this.num_FBcfs.TabIndex = 96;
			// 
			// label_FZt
			// 
			this.label_FZt.AutoSize = true;
			this.label_FZt.Location = new System.Drawing.Point(490, 21);
			this.label_FZt.Name = "label_FZt";
			this.label_FZt.Size = new System.Drawing.Size(52, 15);
			this.label_FZt.TabIndex = 20;
			this.label_FZt.Text = "状态：";
			// 
			// comboBox_FZt
			// 
			this.comboBox_FZt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_FZt.Enabled = false;
			this.comboBox_FZt.FormattingEnabled = true;
			this.comboBox_FZt.Items.AddRange(new object[] {
            "自动",
            "作废",
            "手动"});
			this.comboBox_FZt.Location = new System.Drawing.Point(555, 18);
			this.comboBox_FZt.Name = "comboBox_FZt";
			this.comboBox_FZt.Size = new System.Drawing.Size(105, 23);
			this.comboBox_FZt.TabIndex = 21;
			// 
			// label_FCcsj
			// 
			this.label_FCcsj.AutoSize = true;
			this.label_FCcsj.Location = new System.Drawing.Point(219, 65);
			this.label_FCcsj.Name = "label_FCcsj";
			this.label_FCcsj.Size = new System.Drawing.Size(82, 15);
			this.label_FCcsj.TabIndex = 93;
			this.label_FCcsj.Text = "生产时间：";
			// 
			// textBox_FCcsj
			// 
			this.textBox_FCcsj.Enabled = false;
			this.textBox_FCcsj.Location = new System.Drawing.Point(308, 60);
			this.textBox_FCcsj.Name = "textBox_FCcsj";
			this.textBox_FCcsj.Size = new System.Drawing.Size(157, 25);
			this.textBox_FCcsj.TabIndex = 94;
			// 
			// TicketForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(693, 417);
			this.Controls.Add(this.num_FBcfs);
			this.Controls.Add(this.num_FRwdh);
			this.Controls.Add(this.textBox_FCcsj);
			this.Controls.Add(this.label_FCcsj);
			this.Controls.Add(this.label38);
			this.Controls.Add(this.label_FBcfs);
			this.Controls.Add(this.textBox_FPhbNo);
			this.Controls.Add(this.label_FPhbNo);
			this.Controls.Add(this.textBox_FTld);
			this.Controls.Add(this.label_FTld);
			this.Controls.Add(this.textBox_FTpz);
			this.Controls.Add(this.label_FTpz);
			this.Controls.Add(this.textBox_FRwno);
			this.Controls.Add(this.label_FRwno);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.btn_cancel);
			this.Controls.Add(this.btn_save);
			this.Controls.Add(this.num_FNo);
			this.Controls.Add(this.label_FNo);
			this.Controls.Add(this.comboBox_FZt);
			this.Controls.Add(this.label_FZt);
			this.Controls.Add(this.textBox_FShch);
			this.Controls.Add(this.label_FShch);
			this.Controls.Add(this.label_FRwdh);
			this.Controls.Add(this.textBox_FScbt);
			this.Controls.Add(this.label_FScbt);
			this.Controls.Add(this.textBox_FJzfs);
			this.Controls.Add(this.label_FJzfs);
			this.Controls.Add(this.textBox_FGcdz);
			this.Controls.Add(this.label_FGcdz);
			this.Controls.Add(this.textBox_FJzbw);
			this.Controls.Add(this.label_FJzbw);
			this.Controls.Add(this.textBox_FGcmc);
			this.Controls.Add(this.label_FGcmc);
			this.Controls.Add(this.textBox_FHtdw);
			this.Controls.Add(this.label_FHtdw);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TicketForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "生产小票明细";
			((System.ComponentModel.ISupportInitialize)(this.num_FNo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num_FRwdh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.num_FBcfs)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion
    }
}
