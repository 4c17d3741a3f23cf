namespace ViceDisplay {
    partial class FrmDisplayBase {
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
            this.components = new System.ComponentModel.Container();
            this.plMedia = new ViceDisplay.MyPanel();
            this.plSpec = new System.Windows.Forms.TableLayoutPanel();
            this.picMedia = new System.Windows.Forms.PictureBox();
            this.wmpMedia = new AxWMPLib.AxWindowsMediaPlayer();
            this.plPay = new ViceDisplay.PayPanel();
            this.plBottom = new System.Windows.Forms.Panel();
            this.plAdvert = new ViceDisplay.AdvertPanel();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.tmrPlay = new System.Windows.Forms.Timer(this.components);
            this.plMedia.SuspendLayout();
            this.plBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // plMedia
            // 
            this.plMedia.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.plMedia.Controls.Add(this.plSpec);
            this.plMedia.Controls.Add(this.picMedia);
            this.plMedia.Controls.Add(this.wmpMedia);
            this.plMedia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plMedia.Name = "plMedia";
            // 
            // plSpec
            // 
            this.plSpec.BackColor = System.Drawing.Color.White;
            this.plSpec.ColumnCount = 3;
            this.plSpec.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.plSpec.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.plSpec.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.34F));
            this.plSpec.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plSpec.Name = "plSpec";
            this.plSpec.RowCount = 2;
            this.plSpec.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.plSpec.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.plSpec.Visible = false;
            // 
            // picMedia
            // 
            this.picMedia.BackColor = System.Drawing.Color.Black;
            this.picMedia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picMedia.Name = "picMedia";
            this.picMedia.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picMedia.Visible = false;
            // 
            // wmpMedia
            // 
            this.wmpMedia.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wmpMedia.Name = "wmpMedia";
            this.wmpMedia.Visible = false;
            this.wmpMedia.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this.wmpMedia_PlayStateChange);
            // 
            // plPay
            // 
            this.plPay.BackColor = System.Drawing.Color.White;
            this.plPay.Dock = System.Windows.Forms.DockStyle.Right;
            this.plPay.Name = "plPay";
            this.plPay.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.plPay.Visible = false;
            // 
            // plBottom
            // 
            this.plBottom.BackColor = System.Drawing.Color.White;
            this.plBottom.Controls.Add(this.plAdvert);
            this.plBottom.Controls.Add(this.picLogo);
            this.plBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.plBottom.Height = 40;
            this.plBottom.Name = "plBottom";
            // 
            // plAdvert
            // 
            this.plAdvert.Dock = System.Windows.Forms.DockStyle.Fill;
            this.plAdvert.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.plAdvert.ForeColor = System.Drawing.Color.OrangeRed;
            this.plAdvert.Name = "plAdvert";
            // 
            // picLogo
            // 
            this.picLogo.Dock = System.Windows.Forms.DockStyle.Left;
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(120, 40);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // tmrPlay
            // 
            this.tmrPlay.Tick += new System.EventHandler(this.tmrPlay_Tick);
            // 
            // FrmDisplayBase
            // 
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Controls.Add(this.plMedia);
            this.Controls.Add(this.plPay);
            this.Controls.Add(this.plBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FrmDisplayBase";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "副屏";
            this.plMedia.ResumeLayout(false);
            this.plBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected ViceDisplay.MyPanel plMedia;
        protected System.Windows.Forms.TableLayoutPanel plSpec;
        protected System.Windows.Forms.PictureBox picMedia;
        protected AxWMPLib.AxWindowsMediaPlayer wmpMedia;
        protected ViceDisplay.PayPanel plPay;
        protected System.Windows.Forms.Panel plBottom;
        protected ViceDisplay.AdvertPanel plAdvert;
        protected System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Timer tmrPlay;
    }
}
