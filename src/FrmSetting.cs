/*
 * Edits the program's setting. On Load it has the SettingManager singleton load the stored
 * setting, then copies each field into the form's check boxes, numeric boxes, text boxes and two
 * list boxes. On Save it builds a new SettingParam from those controls, hands it to SaveSetting
 * and turns the result code into a message. ShowSetting and GetSetting mirror each other field by
 * field, so a field added to SettingParam needs a line in both. Load and save failures are logged,
 * not thrown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ViceDisplay {
    /// <summary>
    /// 副屏设置窗体: shows the stored setting and saves it through SettingManager.SaveSetting.
    /// </summary>
    public partial class FrmSetting : Form {
        /// <summary>
        /// Raised when the form has closed.
        /// </summary>
        public event Action<string> FrmClosedEvent;

        public FrmSetting() {
            InitializeComponent();
        }

        private void FrmSetting_Load(object sender, EventArgs e) {
            try {
                SettingManager sManager = SettingManager.GetSettingManager();
                sManager.LoadSetting();
                // LoadSetting runs before Setting is read, so the form shows what is stored now; a
                // null Setting falls back to the defaults of a new SettingParam.
                ShowSetting(sManager.Setting != null ? sManager.Setting : new SettingParam());
            } catch (Exception ex) {
                // Any failure is only logged, and the controls keep the values the designer gave
                // them.
                LogWriter.WriteErrLog(ex);
            }
        }

        /// <summary>
        /// Clamps value to the control's Minimum..Maximum, because setting NumericUpDown.Value
        /// outside that range throws; with Maximum 10, a stored 25 shows as 10 and is saved as 10
        /// on the next save.
        /// </summary>
        private static decimal InRange(NumericUpDown num, decimal value) {
            return Math.Max(num.Minimum, Math.Min(num.Maximum, value));
        }

        private void ShowSetting(SettingParam sParam) {
            this.chkIsUseVice.Checked = sParam.IsUseVice;
            this.chkIsFullScreenPlay.Checked = sParam.IsFullScreenPlay;
            this.chkIsUseItemPic.Checked = sParam.IsUseItemPic;
            this.chkIsShowItemList.Checked = sParam.IsShowItemList;
            this.chkIsShowItemInfor.Checked = sParam.IsShowItemInfor;
            this.chkIsUseSpec.Checked = sParam.IsUseSpec;
            this.chkIsUseSounds.Checked = sParam.IsUseSounds;
            this.chkIsUseReSounds.Checked = sParam.IsUseReSounds;
            this.numPlayPicSpeed.Value = InRange(this.numPlayPicSpeed, sParam.PlayPicSpeed);
            this.numTTSSpeed.Value = InRange(this.numTTSSpeed, sParam.TTSSpeed);
            this.numRetimes.Value = InRange(this.numRetimes, sParam.Retimes);
            this.txtWelcomeMsg.Text = sParam.WelcomeMsg;
            this.txtItemPicPath.Text = sParam.ItemPicPath;
            this.txtItemPicFormat.Text = sParam.ItemPicFormat;
            this.txtTTSType.Text = sParam.TTSType;
            this.txtBkgPicPath.Text = sParam.BkgPicPath;
            this.txtQRCodePath.Text = sParam.QRCodePath;
            this.txtLogoPath.Text = sParam.LogoPath;
            this.lstPlayFileList.Items.Clear();
            this.lstPlayFileList.Items.AddRange(sParam.PlayFileList.ToArray());
            this.lstAdvertList.Items.Clear();
            this.lstAdvertList.Items.AddRange(sParam.AdvertList.ToArray());
        }

        private SettingParam GetSetting() {
            // This is a new object, not the manager's, so any SettingParam field this method
            // doesn't set is saved with a new SettingParam's value.
            SettingParam sParam = new SettingParam();
            sParam.IsUseVice = this.chkIsUseVice.Checked;
            sParam.IsFullScreenPlay = this.chkIsFullScreenPlay.Checked;
            sParam.IsUseItemPic = this.chkIsUseItemPic.Checked;
            sParam.IsShowItemList = this.chkIsShowItemList.Checked;
            sParam.IsShowItemInfor = this.chkIsShowItemInfor.Checked;
            sParam.IsUseSpec = this.chkIsUseSpec.Checked;
            sParam.IsUseSounds = this.chkIsUseSounds.Checked;
            sParam.IsUseReSounds = this.chkIsUseReSounds.Checked;
            sParam.PlayPicSpeed = this.numPlayPicSpeed.Value;
            // TTSSpeed and Retimes are int, so the decimal Value is cast and any fraction is
            // dropped, while PlayPicSpeed stays decimal.
            sParam.TTSSpeed = (int)this.numTTSSpeed.Value;
            sParam.Retimes = (int)this.numRetimes.Value;
            sParam.WelcomeMsg = this.txtWelcomeMsg.Text;
            sParam.ItemPicPath = this.txtItemPicPath.Text;
            sParam.ItemPicFormat = this.txtItemPicFormat.Text;
            sParam.TTSType = this.txtTTSType.Text;
            sParam.BkgPicPath = this.txtBkgPicPath.Text;
            sParam.QRCodePath = this.txtQRCodePath.Text;
            sParam.LogoPath = this.txtLogoPath.Text;
            List<string> files = new List<string>();
            foreach (object item in this.lstPlayFileList.Items) {
                files.Add(item.ToString());
            }
            sParam.PlayFileList = files;
            List<string> adverts = new List<string>();
            foreach (object item in this.lstAdvertList.Items) {
                adverts.Add(item.ToString());
            }
            sParam.AdvertList = adverts;
            return sParam;
        }

        /// <summary>
        /// The stores that failed, as the Save methods count them: 2 the local database, 3 the
        /// server database, 4 the xml, summed (5 is both databases, the xml then not written).
        /// </summary>
        private static string SaveFailMsg(int nRet) {
            List<string> failed = new List<string>();
            // The 4 is taken first, then 3, then 2, so sums split greedily: 9 gives xml, server
            // and local, 7 gives xml and server, and 6 gives xml and local. 5 skips this branch
            // because it means the two databases (3 + 2), not the xml plus 1.
            if (nRet >= 4 && nRet != 5) {
                failed.Add("配置文件");
                nRet -= 4;
            }
            if (nRet >= 3) {
                failed.Add("服务器数据库");
                nRet -= 3;
            }
            if (nRet >= 2) {
                failed.Add("本地数据库");
                nRet -= 2;
            }
            // A remainder the three parts can't explain gives the plain not-saved message instead
            // of a list, as with 1, or with 8 (taking 4 then 3 leaves 1).
            if (nRet != 0) {
                return "设置未保存";
            }
            return "以下未能保存: " + string.Join("、", failed.ToArray());
        }

        private void btnSave_Click(object sender, EventArgs e) {
            try {
                SettingManager sManager = SettingManager.GetSettingManager();
                int nRet = sManager.SaveSetting(GetSetting());
                this.lblMsg.Text = nRet == 0 ? "保存成功" : SaveFailMsg(nRet);
                // Whatever nRet was, the manager's Setting becomes what sManager.GetSetting
                // returns, not the object built from the form.
                sManager.Setting = sManager.GetSetting();
            } catch (Exception ex) {
                LogWriter.WriteErrLog(ex);
                // An exception is logged and then reported with the same text as an unexplained
                // result code.
                this.lblMsg.Text = "设置未保存";
            }
        }

        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void PickFile(TextBox textBox, string filter) {
            // A cancelled dialog leaves the text box as it was.
            using (OpenFileDialog dialog = new OpenFileDialog()) {
                dialog.Filter = filter;
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    textBox.Text = dialog.FileName;
                }
            }
        }

        private void btnBkgPicPath_Click(object sender, EventArgs e) {
            PickFile(this.txtBkgPicPath, SISString.PicFormat);
        }

        private void btnQRCodePath_Click(object sender, EventArgs e) {
            PickFile(this.txtQRCodePath, SISString.PicFormat);
        }

        private void btnLogoPath_Click(object sender, EventArgs e) {
            PickFile(this.txtLogoPath, SISString.PicFormat);
        }

        private void btnAddPlayFile_Click(object sender, EventArgs e) {
            using (OpenFileDialog dialog = new OpenFileDialog()) {
                dialog.Filter = SISString.VideoAndPicFormat;
                dialog.Multiselect = true;
                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    // Every chosen file is appended in the dialog's order, with no check against
                    // entries already listed.
                    this.lstPlayFileList.Items.AddRange(dialog.FileNames);
                }
            }
        }

        private void btnRemovePlayFile_Click(object sender, EventArgs e) {
            // SelectedIndex is -1 when nothing is selected, so the click then does nothing.
            if (this.lstPlayFileList.SelectedIndex >= 0) {
                this.lstPlayFileList.Items.RemoveAt(this.lstPlayFileList.SelectedIndex);
            }
        }

        private void btnAddAdvert_Click(object sender, EventArgs e) {
            // Text that is empty after trimming is ignored; the trimmed text is added and the box
            // emptied for the next advert.
            if (!string.IsNullOrEmpty(this.txtAdvert.Text.Trim())) {
                this.lstAdvertList.Items.Add(this.txtAdvert.Text.Trim());
                this.txtAdvert.Text = string.Empty;
            }
        }

        private void btnRemoveAdvert_Click(object sender, EventArgs e) {
            if (this.lstAdvertList.SelectedIndex >= 0) {
                this.lstAdvertList.Items.RemoveAt(this.lstAdvertList.SelectedIndex);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e) {
            // The base call comes first, so FormClosed handlers have run before FrmClosedEvent is
            // raised with the form's Name, not its caption.
            base.OnFormClosed(e);
            if (FrmClosedEvent != null) {
                FrmClosedEvent(this.Name);
            }
        }
    }
}
