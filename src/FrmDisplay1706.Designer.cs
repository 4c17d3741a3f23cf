namespace ViceDisplay {
    partial class FrmDisplay1706 {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.plTotal = new System.Windows.Forms.Panel();
            this.tvpAmt = new ViceDisplay.TitleValuePanel();
            this.tvpQty = new ViceDisplay.TitleValuePanel();
            this.plTotal.SuspendLayout();
            this.SuspendLayout();
            // 
            // plTotal
            // 
            this.plTotal.BackColor = System.Drawing.Color.White;
            this.plTotal.Controls.Add(this.tvpAmt);
            this.plTotal.Controls.Add(this.tvpQty);
            this.plTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plTotal.Height = 60;
            this.plTotal.Name = "plTotal";
            // 
            // tvpAmt
            // 
            this.tvpAmt.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvpAmt.MyTextColor = System.Drawing.Color.Red;
            this.tvpAmt.MyTextFont = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tvpAmt.Name = "tvpAmt";
            this.tvpAmt.TextPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.tvpAmt.Title = "金额:";
            this.tvpAmt.TitleFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tvpAmt.TitlePadding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            // 
            // tvpQty
            // 
            this.tvpQty.Dock = System.Windows.Forms.DockStyle.Left;
            this.tvpQty.MyTextFont = new System.Drawing.Font("微软雅黑", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tvpQty.Name = "tvpQty";
            this.tvpQty.TextPadding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.tvpQty.Title = "数量:";
            this.tvpQty.TitleFont = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tvpQty.TitlePadding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.tvpQty.Width = 300;
            // 
            // FrmDisplay1706
            // 
            this.Controls.Add(this.plTotal);
            this.Name = "FrmDisplay1706";
            this.plTotal.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel plTotal;
        private ViceDisplay.TitleValuePanel tvpAmt;
        private ViceDisplay.TitleValuePanel tvpQty;
    }
}
