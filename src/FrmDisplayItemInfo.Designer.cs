namespace ViceDisplay {
    partial class FrmDisplayItemInfo {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.plLeft = new System.Windows.Forms.Panel();
            this.picItem = new ViceDisplay.MyItemPicBox();
            this.tvpPrice = new ViceDisplay.TitleValuePanel();
            this.tvpQty = new ViceDisplay.TitleValuePanel();
            this.tvpAmt = new ViceDisplay.TitleValuePanel();
            this.tvpTotal = new ViceDisplay.TitleValuePanel();
            this.plLeft.SuspendLayout();
            this.SuspendLayout();
            // 
            // plLeft
            // 
            this.plLeft.BackColor = System.Drawing.Color.White;
            this.plLeft.Controls.Add(this.picItem);
            this.plLeft.Controls.Add(this.tvpPrice);
            this.plLeft.Controls.Add(this.tvpQty);
            this.plLeft.Controls.Add(this.tvpAmt);
            this.plLeft.Controls.Add(this.tvpTotal);
            this.plLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.plLeft.Name = "plLeft";
            this.plLeft.Padding = new System.Windows.Forms.Padding(10);
            this.plLeft.Width = 300;
            // 
            // picItem
            // 
            this.picItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picItem.Name = "picItem";
            this.picItem.PriceDrawLine = false;
            this.picItem.PriceTitle = "单价:";
            this.picItem.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picItem.SpecTitle = "";
            // 
            // tvpPrice
            // 
            this.tvpPrice.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tvpPrice.Height = 40;
            this.tvpPrice.Name = "tvpPrice";
            this.tvpPrice.Title = "单价:";
            // 
            // tvpQty
            // 
            this.tvpQty.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tvpQty.Height = 40;
            this.tvpQty.Name = "tvpQty";
            this.tvpQty.Title = "数量:";
            // 
            // tvpAmt
            // 
            this.tvpAmt.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tvpAmt.Height = 40;
            this.tvpAmt.Name = "tvpAmt";
            this.tvpAmt.Title = "金额:";
            // 
            // tvpTotal
            // 
            this.tvpTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tvpTotal.Height = 50;
            this.tvpTotal.MyTextColor = System.Drawing.Color.Red;
            this.tvpTotal.MyTextFont = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tvpTotal.Name = "tvpTotal";
            this.tvpTotal.Title = "合计:";
            this.tvpTotal.TitleFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            // 
            // FrmDisplayItemInfo
            // 
            this.Controls.Add(this.plLeft);
            this.Name = "FrmDisplayItemInfo";
            this.plLeft.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel plLeft;
        private ViceDisplay.MyItemPicBox picItem;
        private ViceDisplay.TitleValuePanel tvpPrice;
        private ViceDisplay.TitleValuePanel tvpQty;
        private ViceDisplay.TitleValuePanel tvpAmt;
        private ViceDisplay.TitleValuePanel tvpTotal;
    }
}
