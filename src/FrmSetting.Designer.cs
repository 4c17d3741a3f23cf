namespace ViceDisplay {
    partial class FrmSetting {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent() {
            this.chkIsUseVice = new System.Windows.Forms.CheckBox();
            this.chkIsFullScreenPlay = new System.Windows.Forms.CheckBox();
            this.chkIsUseItemPic = new System.Windows.Forms.CheckBox();
            this.chkIsShowItemList = new System.Windows.Forms.CheckBox();
            this.chkIsShowItemInfor = new System.Windows.Forms.CheckBox();
            this.chkIsUseSpec = new System.Windows.Forms.CheckBox();
            this.chkIsUseSounds = new System.Windows.Forms.CheckBox();
            this.chkIsUseReSounds = new System.Windows.Forms.CheckBox();
            this.lblPlayPicSpeed = new System.Windows.Forms.Label();
            this.numPlayPicSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblTTSSpeed = new System.Windows.Forms.Label();
            this.numTTSSpeed = new System.Windows.Forms.NumericUpDown();
            this.lblRetimes = new System.Windows.Forms.Label();
            this.numRetimes = new System.Windows.Forms.NumericUpDown();
            this.lblTTSType = new System.Windows.Forms.Label();
            this.txtTTSType = new System.Windows.Forms.TextBox();
            this.lblWelcomeMsg = new System.Windows.Forms.Label();
            this.txtWelcomeMsg = new System.Windows.Forms.TextBox();
            this.lblItemPicPath = new System.Windows.Forms.Label();
            this.txtItemPicPath = new System.Windows.Forms.TextBox();
            this.lblItemPicFormat = new System.Windows.Forms.Label();
            this.txtItemPicFormat = new System.Windows.Forms.TextBox();
            this.lblBkgPicPath = new System.Windows.Forms.Label();
            this.txtBkgPicPath = new System.Windows.Forms.TextBox();
            this.btnBkgPicPath = new System.Windows.Forms.Button();
            this.lblQRCodePath = new System.Windows.Forms.Label();
            this.txtQRCodePath = new System.Windows.Forms.TextBox();
            this.btnQRCodePath = new System.Windows.Forms.Button();
            this.lblLogoPath = new System.Windows.Forms.Label();
            this.txtLogoPath = new System.Windows.Forms.TextBox();
            this.btnLogoPath = new System.Windows.Forms.Button();
            this.lblPlayFileList = new System.Windows.Forms.Label();
            this.lstPlayFileList = new System.Windows.Forms.ListBox();
            this.btnAddPlayFile = new System.Windows.Forms.Button();
            this.btnRemovePlayFile = new System.Windows.Forms.Button();
            this.lblAdvertList = new System.Windows.Forms.Label();
            this.lstAdvertList = new System.Windows.Forms.ListBox();
            this.txtAdvert = new System.Windows.Forms.TextBox();
            this.btnAddAdvert = new System.Windows.Forms.Button();
            this.btnRemoveAdvert = new System.Windows.Forms.Button();
            this.lblMsg = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numPlayPicSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTTSSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRetimes)).BeginInit();
            this.SuspendLayout();
            // 
            // chkIsUseVice
            // 
            this.chkIsUseVice.AutoSize = true;
            this.chkIsUseVice.Location = new System.Drawing.Point(20, 15);
            this.chkIsUseVice.Text = "使用副屏";
            this.chkIsUseVice.Name = "chkIsUseVice";
            // 
            // chkIsFullScreenPlay
            // 
            this.chkIsFullScreenPlay.AutoSize = true;
            this.chkIsFullScreenPlay.Location = new System.Drawing.Point(170, 15);
            this.chkIsFullScreenPlay.Text = "全屏播放";
            this.chkIsFullScreenPlay.Name = "chkIsFullScreenPlay";
            // 
            // chkIsUseItemPic
            // 
            this.chkIsUseItemPic.AutoSize = true;
            this.chkIsUseItemPic.Location = new System.Drawing.Point(320, 15);
            this.chkIsUseItemPic.Text = "显示商品图片";
            this.chkIsUseItemPic.Name = "chkIsUseItemPic";
            // 
            // chkIsShowItemList
            // 
            this.chkIsShowItemList.AutoSize = true;
            this.chkIsShowItemList.Location = new System.Drawing.Point(470, 15);
            this.chkIsShowItemList.Text = "显示商品列表";
            this.chkIsShowItemList.Name = "chkIsShowItemList";
            // 
            // chkIsShowItemInfor
            // 
            this.chkIsShowItemInfor.AutoSize = true;
            this.chkIsShowItemInfor.Location = new System.Drawing.Point(20, 41);
            this.chkIsShowItemInfor.Text = "显示商品信息";
            this.chkIsShowItemInfor.Name = "chkIsShowItemInfor";
            // 
            // chkIsUseSpec
            // 
            this.chkIsUseSpec.AutoSize = true;
            this.chkIsUseSpec.Location = new System.Drawing.Point(170, 41);
            this.chkIsUseSpec.Text = "使用高级功能";
            this.chkIsUseSpec.Name = "chkIsUseSpec";
            // 
            // chkIsUseSounds
            // 
            this.chkIsUseSounds.AutoSize = true;
            this.chkIsUseSounds.Location = new System.Drawing.Point(320, 41);
            this.chkIsUseSounds.Text = "使用声音";
            this.chkIsUseSounds.Name = "chkIsUseSounds";
            // 
            // chkIsUseReSounds
            // 
            this.chkIsUseReSounds.AutoSize = true;
            this.chkIsUseReSounds.Location = new System.Drawing.Point(470, 41);
            this.chkIsUseReSounds.Text = "缺货重播语音";
            this.chkIsUseReSounds.Name = "chkIsUseReSounds";
            // 
            // lblPlayPicSpeed
            // 
            this.lblPlayPicSpeed.AutoSize = true;
            this.lblPlayPicSpeed.Location = new System.Drawing.Point(20, 79);
            this.lblPlayPicSpeed.Text = "轮播间隔(秒):";
            this.lblPlayPicSpeed.Name = "lblPlayPicSpeed";
            // 
            // numPlayPicSpeed
            // 
            this.numPlayPicSpeed.DecimalPlaces = 1;
            this.numPlayPicSpeed.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.numPlayPicSpeed.Location = new System.Drawing.Point(130, 75);
            this.numPlayPicSpeed.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.numPlayPicSpeed.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPlayPicSpeed.Size = new System.Drawing.Size(100, 23);
            this.numPlayPicSpeed.Value = new decimal(new int[] { 15, 0, 0, 65536 });
            this.numPlayPicSpeed.Name = "numPlayPicSpeed";
            // 
            // lblTTSSpeed
            // 
            this.lblTTSSpeed.AutoSize = true;
            this.lblTTSSpeed.Location = new System.Drawing.Point(20, 109);
            this.lblTTSSpeed.Text = "语音速度:";
            this.lblTTSSpeed.Name = "lblTTSSpeed";
            // 
            // numTTSSpeed
            // 
            this.numTTSSpeed.Location = new System.Drawing.Point(130, 105);
            this.numTTSSpeed.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numTTSSpeed.Minimum = new decimal(new int[] { 5, 0, 0, -2147483648 });
            this.numTTSSpeed.Size = new System.Drawing.Size(100, 23);
            this.numTTSSpeed.Name = "numTTSSpeed";
            // 
            // lblRetimes
            // 
            this.lblRetimes.AutoSize = true;
            this.lblRetimes.Location = new System.Drawing.Point(20, 139);
            this.lblRetimes.Text = "重播时间:";
            this.lblRetimes.Name = "lblRetimes";
            // 
            // numRetimes
            // 
            this.numRetimes.Location = new System.Drawing.Point(130, 135);
            this.numRetimes.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.numRetimes.Size = new System.Drawing.Size(100, 23);
            this.numRetimes.Name = "numRetimes";
            // 
            // lblTTSType
            // 
            this.lblTTSType.AutoSize = true;
            this.lblTTSType.Location = new System.Drawing.Point(20, 169);
            this.lblTTSType.Text = "语音类型:";
            this.lblTTSType.Name = "lblTTSType";
            // 
            // txtTTSType
            // 
            this.txtTTSType.Location = new System.Drawing.Point(130, 165);
            this.txtTTSType.Size = new System.Drawing.Size(480, 23);
            this.txtTTSType.Name = "txtTTSType";
            // 
            // lblWelcomeMsg
            // 
            this.lblWelcomeMsg.AutoSize = true;
            this.lblWelcomeMsg.Location = new System.Drawing.Point(20, 199);
            this.lblWelcomeMsg.Text = "欢迎语:";
            this.lblWelcomeMsg.Name = "lblWelcomeMsg";
            // 
            // txtWelcomeMsg
            // 
            this.txtWelcomeMsg.Location = new System.Drawing.Point(130, 195);
            this.txtWelcomeMsg.Size = new System.Drawing.Size(480, 23);
            this.txtWelcomeMsg.Name = "txtWelcomeMsg";
            // 
            // lblItemPicPath
            // 
            this.lblItemPicPath.AutoSize = true;
            this.lblItemPicPath.Location = new System.Drawing.Point(20, 229);
            this.lblItemPicPath.Text = "商品图片路径:";
            this.lblItemPicPath.Name = "lblItemPicPath";
            // 
            // txtItemPicPath
            // 
            this.txtItemPicPath.Location = new System.Drawing.Point(130, 225);
            this.txtItemPicPath.Size = new System.Drawing.Size(480, 23);
            this.txtItemPicPath.Name = "txtItemPicPath";
            // 
            // lblItemPicFormat
            // 
            this.lblItemPicFormat.AutoSize = true;
            this.lblItemPicFormat.Location = new System.Drawing.Point(20, 259);
            this.lblItemPicFormat.Text = "商品图片格式:";
            this.lblItemPicFormat.Name = "lblItemPicFormat";
            // 
            // txtItemPicFormat
            // 
            this.txtItemPicFormat.Location = new System.Drawing.Point(130, 255);
            this.txtItemPicFormat.Size = new System.Drawing.Size(480, 23);
            this.txtItemPicFormat.Name = "txtItemPicFormat";
            // 
            // lblBkgPicPath
            // 
            this.lblBkgPicPath.AutoSize = true;
            this.lblBkgPicPath.Location = new System.Drawing.Point(20, 289);
            this.lblBkgPicPath.Text = "背景图片:";
            this.lblBkgPicPath.Name = "lblBkgPicPath";
            // 
            // txtBkgPicPath
            // 
            this.txtBkgPicPath.Location = new System.Drawing.Point(130, 285);
            this.txtBkgPicPath.Size = new System.Drawing.Size(440, 23);
            this.txtBkgPicPath.Name = "txtBkgPicPath";
            // 
            // btnBkgPicPath
            // 
            this.btnBkgPicPath.Location = new System.Drawing.Point(570, 281);
            this.btnBkgPicPath.Size = new System.Drawing.Size(40, 30);
            this.btnBkgPicPath.Text = "...";
            this.btnBkgPicPath.Click += new System.EventHandler(this.btnBkgPicPath_Click);
            this.btnBkgPicPath.Name = "btnBkgPicPath";
            // 
            // lblQRCodePath
            // 
            this.lblQRCodePath.AutoSize = true;
            this.lblQRCodePath.Location = new System.Drawing.Point(20, 319);
            this.lblQRCodePath.Text = "二维码图片:";
            this.lblQRCodePath.Name = "lblQRCodePath";
            // 
            // txtQRCodePath
            // 
            this.txtQRCodePath.Location = new System.Drawing.Point(130, 315);
            this.txtQRCodePath.Size = new System.Drawing.Size(440, 23);
            this.txtQRCodePath.Name = "txtQRCodePath";
            // 
            // btnQRCodePath
            // 
            this.btnQRCodePath.Location = new System.Drawing.Point(570, 311);
            this.btnQRCodePath.Size = new System.Drawing.Size(40, 30);
            this.btnQRCodePath.Text = "...";
            this.btnQRCodePath.Click += new System.EventHandler(this.btnQRCodePath_Click);
            this.btnQRCodePath.Name = "btnQRCodePath";
            // 
            // lblLogoPath
            // 
            this.lblLogoPath.AutoSize = true;
            this.lblLogoPath.Location = new System.Drawing.Point(20, 349);
            this.lblLogoPath.Text = "Logo图片:";
            this.lblLogoPath.Name = "lblLogoPath";
            // 
            // txtLogoPath
            // 
            this.txtLogoPath.Location = new System.Drawing.Point(130, 345);
            this.txtLogoPath.Size = new System.Drawing.Size(440, 23);
            this.txtLogoPath.Name = "txtLogoPath";
            // 
            // btnLogoPath
            // 
            this.btnLogoPath.Location = new System.Drawing.Point(570, 341);
            this.btnLogoPath.Size = new System.Drawing.Size(40, 30);
            this.btnLogoPath.Text = "...";
            this.btnLogoPath.Click += new System.EventHandler(this.btnLogoPath_Click);
            this.btnLogoPath.Name = "btnLogoPath";
            // 
            // lblPlayFileList
            // 
            this.lblPlayFileList.AutoSize = true;
            this.lblPlayFileList.Location = new System.Drawing.Point(20, 380);
            this.lblPlayFileList.Text = "播放文件:";
            this.lblPlayFileList.Name = "lblPlayFileList";
            // 
            // lstPlayFileList
            // 
            this.lstPlayFileList.HorizontalScrollbar = true;
            this.lstPlayFileList.Location = new System.Drawing.Point(20, 400);
            this.lstPlayFileList.Size = new System.Drawing.Size(290, 120);
            this.lstPlayFileList.Name = "lstPlayFileList";
            // 
            // btnAddPlayFile
            // 
            this.btnAddPlayFile.Location = new System.Drawing.Point(20, 525);
            this.btnAddPlayFile.Size = new System.Drawing.Size(80, 30);
            this.btnAddPlayFile.Text = "添加";
            this.btnAddPlayFile.Click += new System.EventHandler(this.btnAddPlayFile_Click);
            this.btnAddPlayFile.Name = "btnAddPlayFile";
            // 
            // btnRemovePlayFile
            // 
            this.btnRemovePlayFile.Location = new System.Drawing.Point(110, 525);
            this.btnRemovePlayFile.Size = new System.Drawing.Size(80, 30);
            this.btnRemovePlayFile.Text = "删除";
            this.btnRemovePlayFile.Click += new System.EventHandler(this.btnRemovePlayFile_Click);
            this.btnRemovePlayFile.Name = "btnRemovePlayFile";
            // 
            // lblAdvertList
            // 
            this.lblAdvertList.AutoSize = true;
            this.lblAdvertList.Location = new System.Drawing.Point(320, 380);
            this.lblAdvertList.Text = "滚动广告:";
            this.lblAdvertList.Name = "lblAdvertList";
            // 
            // lstAdvertList
            // 
            this.lstAdvertList.HorizontalScrollbar = true;
            this.lstAdvertList.Location = new System.Drawing.Point(320, 400);
            this.lstAdvertList.Size = new System.Drawing.Size(290, 95);
            this.lstAdvertList.Name = "lstAdvertList";
            // 
            // txtAdvert
            // 
            this.txtAdvert.Location = new System.Drawing.Point(320, 500);
            this.txtAdvert.Size = new System.Drawing.Size(290, 23);
            this.txtAdvert.Name = "txtAdvert";
            // 
            // btnAddAdvert
            // 
            this.btnAddAdvert.Location = new System.Drawing.Point(320, 525);
            this.btnAddAdvert.Size = new System.Drawing.Size(80, 30);
            this.btnAddAdvert.Text = "添加";
            this.btnAddAdvert.Click += new System.EventHandler(this.btnAddAdvert_Click);
            this.btnAddAdvert.Name = "btnAddAdvert";
            // 
            // btnRemoveAdvert
            // 
            this.btnRemoveAdvert.Location = new System.Drawing.Point(410, 525);
            this.btnRemoveAdvert.Size = new System.Drawing.Size(80, 30);
            this.btnRemoveAdvert.Text = "删除";
            this.btnRemoveAdvert.Click += new System.EventHandler(this.btnRemoveAdvert_Click);
            this.btnRemoveAdvert.Name = "btnRemoveAdvert";
            // 
            // lblMsg
            // 
            this.lblMsg.ForeColor = System.Drawing.Color.Red;
            this.lblMsg.Location = new System.Drawing.Point(20, 570);
            this.lblMsg.Size = new System.Drawing.Size(380, 40);
            this.lblMsg.Text = "";
            this.lblMsg.Name = "lblMsg";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(420, 565);
            this.btnSave.Size = new System.Drawing.Size(90, 30);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.Name = "btnSave";
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(520, 565);
            this.btnClose.Size = new System.Drawing.Size(90, 30);
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.Name = "btnClose";
            // 
            // FrmSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(630, 615);
            this.Controls.Add(this.chkIsUseVice);
            this.Controls.Add(this.chkIsFullScreenPlay);
            this.Controls.Add(this.chkIsUseItemPic);
            this.Controls.Add(this.chkIsShowItemList);
            this.Controls.Add(this.chkIsShowItemInfor);
            this.Controls.Add(this.chkIsUseSpec);
            this.Controls.Add(this.chkIsUseSounds);
            this.Controls.Add(this.chkIsUseReSounds);
            this.Controls.Add(this.lblPlayPicSpeed);
            this.Controls.Add(this.numPlayPicSpeed);
            this.Controls.Add(this.lblTTSSpeed);
            this.Controls.Add(this.numTTSSpeed);
            this.Controls.Add(this.lblRetimes);
            this.Controls.Add(this.numRetimes);
            this.Controls.Add(this.lblTTSType);
            this.Controls.Add(this.txtTTSType);
            this.Controls.Add(this.lblWelcomeMsg);
            this.Controls.Add(this.txtWelcomeMsg);
            this.Controls.Add(this.lblItemPicPath);
            this.Controls.Add(this.txtItemPicPath);
            this.Controls.Add(this.lblItemPicFormat);
            this.Controls.Add(this.txtItemPicFormat);
            this.Controls.Add(this.lblBkgPicPath);
            this.Controls.Add(this.txtBkgPicPath);
            this.Controls.Add(this.btnBkgPicPath);
            this.Controls.Add(this.lblQRCodePath);
            this.Controls.Add(this.txtQRCodePath);
            this.Controls.Add(this.btnQRCodePath);
            this.Controls.Add(this.lblLogoPath);
            this.Controls.Add(this.txtLogoPath);
            this.Controls.Add(this.btnLogoPath);
            this.Controls.Add(this.lblPlayFileList);
            this.Controls.Add(this.lstPlayFileList);
            this.Controls.Add(this.btnAddPlayFile);
            this.Controls.Add(this.btnRemovePlayFile);
            this.Controls.Add(this.lblAdvertList);
            this.Controls.Add(this.lstAdvertList);
            this.Controls.Add(this.txtAdvert);
            this.Controls.Add(this.btnAddAdvert);
            this.Controls.Add(this.btnRemoveAdvert);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "副屏设置";
            this.Load += new System.EventHandler(this.FrmSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numPlayPicSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTTSSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRetimes)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkIsUseVice;
        private System.Windows.Forms.CheckBox chkIsFullScreenPlay;
        private System.Windows.Forms.CheckBox chkIsUseItemPic;
        private System.Windows.Forms.CheckBox chkIsShowItemList;
        private System.Windows.Forms.CheckBox chkIsShowItemInfor;
        private System.Windows.Forms.CheckBox chkIsUseSpec;
        private System.Windows.Forms.CheckBox chkIsUseSounds;
        private System.Windows.Forms.CheckBox chkIsUseReSounds;
        private System.Windows.Forms.Label lblPlayPicSpeed;
        private System.Windows.Forms.NumericUpDown numPlayPicSpeed;
        private System.Windows.Forms.Label lblTTSSpeed;
        private System.Windows.Forms.NumericUpDown numTTSSpeed;
        private System.Windows.Forms.Label lblRetimes;
        private System.Windows.Forms.NumericUpDown numRetimes;
        private System.Windows.Forms.Label lblTTSType;
        private System.Windows.Forms.TextBox txtTTSType;
        private System.Windows.Forms.Label lblWelcomeMsg;
        private System.Windows.Forms.TextBox txtWelcomeMsg;
        private System.Windows.Forms.Label lblItemPicPath;
        private System.Windows.Forms.TextBox txtItemPicPath;
        private System.Windows.Forms.Label lblItemPicFormat;
        private System.Windows.Forms.TextBox txtItemPicFormat;
        private System.Windows.Forms.Label lblBkgPicPath;
        private System.Windows.Forms.TextBox txtBkgPicPath;
        private System.Windows.Forms.Button btnBkgPicPath;
        private System.Windows.Forms.Label lblQRCodePath;
        private System.Windows.Forms.TextBox txtQRCodePath;
        private System.Windows.Forms.Button btnQRCodePath;
        private System.Windows.Forms.Label lblLogoPath;
        private System.Windows.Forms.TextBox txtLogoPath;
        private System.Windows.Forms.Button btnLogoPath;
        private System.Windows.Forms.Label lblPlayFileList;
        private System.Windows.Forms.ListBox lstPlayFileList;
        private System.Windows.Forms.Button btnAddPlayFile;
        private System.Windows.Forms.Button btnRemovePlayFile;
        private System.Windows.Forms.Label lblAdvertList;
        private System.Windows.Forms.ListBox lstAdvertList;
        private System.Windows.Forms.TextBox txtAdvert;
        private System.Windows.Forms.Button btnAddAdvert;
        private System.Windows.Forms.Button btnRemoveAdvert;
        private System.Windows.Forms.Label lblMsg;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
    }
}
