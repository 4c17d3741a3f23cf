namespace ViceDisplay {
    partial class FrmDisplayItemList1706 {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.plLeft = new System.Windows.Forms.Panel();
            this.dgvItems = new System.Windows.Forms.DataGridView();
            this.colItem = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.plTitle = new ViceDisplay.MyPanel();
            this.plTotal = new ViceDisplay.MyPanel();
            this.plLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).BeginInit();
            this.SuspendLayout();
            // 
            // plLeft
            // 
            this.plLeft.BackColor = System.Drawing.Color.White;
            this.plLeft.Controls.Add(this.dgvItems);
            this.plLeft.Controls.Add(this.plTitle);
            this.plLeft.Controls.Add(this.plTotal);
            this.plLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.plLeft.Name = "plLeft";
            // 
            // dgvItems
            // 
            this.dgvItems.AllowUserToAddRows = false;
            this.dgvItems.AllowUserToDeleteRows = false;
            this.dgvItems.AllowUserToResizeRows = false;
            this.dgvItems.BackgroundColor = System.Drawing.Color.White;
            this.dgvItems.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvItems.ColumnHeadersVisible = false;
            this.dgvItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colItem });
            this.dgvItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvItems.Name = "dgvItems";
            this.dgvItems.ReadOnly = true;
            this.dgvItems.RowHeadersVisible = false;
            this.dgvItems.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvItems.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvItems_CellPainting);
            // 
            // colItem
            // 
            this.colItem.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colItem.Name = "colItem";
            this.colItem.ReadOnly = true;
            // 
            // plTitle
            // 
            this.plTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this.plTitle.Name = "plTitle";
            this.plTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.plTitle_Paint);
            // 
            // plTotal
            // 
            this.plTotal.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plTotal.Name = "plTotal";
            this.plTotal.Paint += new System.Windows.Forms.PaintEventHandler(this.plTotal_Paint);
            // 
            // FrmDisplayItemList1706
            // 
            this.Controls.Add(this.plLeft);
            this.Name = "FrmDisplayItemList1706";
            this.plLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvItems)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel plLeft;
        private System.Windows.Forms.DataGridView dgvItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn colItem;
        private ViceDisplay.MyPanel plTitle;
        private ViceDisplay.MyPanel plTotal;
    }
}
