namespace ViceDisplay {
    partial class FrmDisplayItemList10 {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // FrmDisplayItemList10
            // 
            this.Name = "FrmDisplayItemList10";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
