/*
 * Runs the media area and the POS commands that every display form shares. Execut splits each
 * key's value into records and fields and sends it to the pay panel, the picture box, the offers
 * grid, speech, or the virtual ShowItems and ShowTotal that subclasses draw. A timer moves through
 * the play list with PlayNext, and a video holds that rotation until its end event. The
 * ViceContext last-play status, read and written under its lock, stops the rotation and item
 * pictures from replacing a payment QR code or face picture until a clear. Offer pages come from
 * SpecBll on another thread and are marshalled onto the form's thread before the grid is filled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ViceController;
using ViceDisplay.Properties;

namespace ViceDisplay {
    /// <summary>
    /// 副屏窗体基类: the media area, the ticker, the pay panel, the offers grid and the media commands
    /// that every screen shares.
    /// </summary>
    public partial class FrmDisplayBase : Form {
        /// <summary>
        /// Set only in OnLoad, just before the first PlayNext and the timer start.
        /// </summary>
        private bool _isLoaded = false;
        /// <summary>
        /// True once the form has loaded.
        /// </summary>
        public bool IsLoaded {
            get { return _isLoaded; }
        }

        /// <summary>
        /// Read once in the constructor; the paths, flags and speeds used below all come from it.
        /// </summary>
        protected SettingParam Setting;

        /// <summary>
        /// 正在显示的图片
        /// </summary>
        private PicData _picData;
        /// <summary>
        /// True from PlayNext starting a video until StopVideo or the end event clears it; while
        /// true the timer tick skips rotation, so a video plays to its end whatever PlayPicSpeed
        /// is.
        /// </summary>
        private bool _videoPlaying = false;
        /// <summary>
        /// One box per cell of plSpec; the designer's 2 rows by 3 columns give 6, which is also the
        /// page size handed to SpecBll.ShowSpecItems.
        /// </summary>
        private MyItemPicBox[] _specBoxes;

        public FrmDisplayBase(Screen screen) {
            InitializeComponent();
            this.Size = screen.Bounds.Size;
            this.Setting = SettingManager.GetSettingManager().Setting;

            // Needs the Size set above: a 1920-pixel-wide screen gives a 640-pixel pay panel.
            this.plPay.Width = this.Width / 3;
            _specBoxes = new MyItemPicBox[this.plSpec.RowCount * this.plSpec.ColumnCount];
            for (int i = 0; i < _specBoxes.Length; i++) {
                _specBoxes[i] = new MyItemPicBox();
                _specBoxes[i].Dock = DockStyle.Fill;
                _specBoxes[i].SizeMode = PictureBoxSizeMode.Zoom;
                _specBoxes[i].DefImage = Resources.no_pic;
                this.plSpec.Controls.Add(_specBoxes[i]);
            }

            // A missing or unreadable background falls back to the built-in picture, and the media
            // panel shares that Image so an empty media area matches the form.
            Image bkg = LoadPic(Setting.BkgPicPath);
            this.BackgroundImage = bkg != null ? bkg : Resources.bkg_pic;
            this.plMedia.BackgroundImage = this.BackgroundImage;
            Image logo = LoadPic(Setting.LogoPath);
            // With no readable logo file the edition logo is used, which is null for an edition
            // not listed, leaving picLogo empty.
            this.picLogo.Image = logo != null ? logo : EditionLogo();
            this.plAdvert.AdvertList = Setting.AdvertList;
            this.plAdvert.DefaultText = Setting.WelcomeMsg;
            // PlayPicSpeed is taken as seconds: 5 gives an interval of 5000 ms.
            this.tmrPlay.Interval = (int)(Setting.PlayPicSpeed * 1000);
        }

        /// <summary>
        /// 版本的logo
        /// </summary>
        private static Image EditionLogo() {
            switch (StartParam.ProductVer) {
                case ProductVerType.ZM9: return Resources.zm9_logo;
                case ProductVerType.FSV9: return Resources.fsv9_logo;
                case ProductVerType.BALV3: return Resources.balv3_logo;
                case ProductVerType.BALV8: return Resources.balv8_logo;
                case ProductVerType.BAKEV9: return Resources.bakev9_logo;
                case ProductVerType.YYTV3: return Resources.yytv3_logo;
                // TDLS and TDCY share one logo.
                case ProductVerType.TDLS:
                case ProductVerType.TDCY: return Resources.td_logo;
                case ProductVerType.ESTORE10: return Resources.eStore10Logo1;
                case ProductVerType.EWEIGHT5: return Resources.evmetor_logo;
                default: return null;
            }
        }

        /// <summary>
        /// Reads the picture into memory, so the file stays free; null when there is no such file or
        /// it is no picture.
        /// </summary>
        protected static Image LoadPic(string path) {
            try {
                if (!string.IsNullOrEmpty(path) && File.Exists(path)) {
                    using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(path)))
                    using (Image image = Image.FromStream(ms)) {
                        // An Image read from a stream needs that stream open for its whole life;
                        // the Bitmap copy lets both the stream and the decoded image be disposed
                        // here.
                        return new Bitmap(image);
                    }
                }
            } catch (Exception ex) {
                // Read and decode errors are logged and end as null, like a missing file, so
                // callers only need the null fallback.
                LogWriter.WriteErrLog(ex);
            }
            return null;
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // The first picture or video shows at once instead of after a whole interval, and only
            // then does the rotation start.
            _isLoaded = true;
            PlayNext();
            this.tmrPlay.Start();
        }

        protected override void OnFormClosing(FormClosingEventArgs e) {
            // The timer, the video and the offer pager stop before the base closing runs.
            this.tmrPlay.Stop();
            StopVideo();
            SpecBll.AbortSpecItems();
            base.OnFormClosing(e);
        }

        #region 执行命令

        /// <summary>
        /// Runs the command's keys in order; a key that fails is logged and the next one runs.
        /// </summary>
        public void Execut(ViceCmd cmd) {
            foreach (KeyValuePair<string, string> item in cmd.Cmds) {
                try {
                    // A null value becomes empty so the parsers below can split it without a null
                    // check.
                    ExecutItem(item.Key, item.Value == null ? string.Empty : item.Value);
                } catch (Exception ex) {
                    LogWriter.WriteErrLog(ex);
                }
            }
        }

        private void ExecutItem(string key, string value) {
            // Keys not listed here, the control ones included, fall through the switch with
            // nothing done.
            switch (key) {
                case "items": //商品列表
                    List<string[]> items = SplitRecords(value, 6);
                    ShowItems(items);
                    if (Setting.IsUseItemPic && items.Count > 0) {
                        // The last record's first field, the item no, picks the picture.
                        ShowItemPic(items[items.Count - 1][0]);
                    }
                    break;
                case "total": //合计
                    // Padding to two fields keeps total[1] in range: "3" gives qty 3 and an empty
                    // amount.
                    string[] total = SplitFields(value, 2);
                    ShowTotal(total[0], total[1]);
                    break;
                case "pay": //付款
                    string[] pay = SplitFields(value, 4);
                    // FuncStatus is shared state, so it changes under its lock before the panel
                    // shows.
                    lock (ViceContext.FuncStatusLock) {
                        ViceContext.FuncStatus = FuncStatus.Pay;
                    }
                    // pay[0] to pay[3] fill the four panel amounts in order; missing fields show
                    // empty.
                    this.plPay.RecAmt = pay[0];
                    this.plPay.RealAmt = pay[1];
                    this.plPay.PreAmt = pay[2];
                    this.plPay.OddAmt = pay[3];
                    this.plPay.Visible = true;
                    this.plPay.Invalidate();
                    break;
                case "qr_code": //付款二维码
                    // QRCodePic falls back to built-in codes, so a qr_code puts a picture up and
                    // holds the rotation.
                    ShowPic(QRCodePic(value), PlayStatus.ShowPayQR, value);
                    break;
                case "face_pic": //人脸图片
                    // A face picture that cannot load shows the background, yet PlayFacePic is
                    // still set, so the rotation stays held until clear.
                    ShowPic(LoadPic(value), PlayStatus.PlayFacePic, value);
                    break;
                case "spec": //特价
                    ShowSpec(value);
                    break;
                case "sounds": //声音
                    Speak(value);
                    break;
                case "clear": //结束销售
                    Clear();
                    break;
            }
        }

        /// <summary>
        /// Records are split by the character 2 and fields by the character 1; each record has at
        /// least fieldCount fields.
        /// </summary>
        protected static List<string[]> SplitRecords(string value, int fieldCount) {
            List<string[]> records = new List<string[]>();
            foreach (string record in value.Split((char)2)) {
                if (!string.IsNullOrEmpty(record.Trim())) {
                    records.Add(SplitFields(record, fieldCount));
                }
            }
            return records;
        }

        protected static string[] SplitFields(string value, int fieldCount) {
            string[] fields = value.Split((char)1);
            if (fields.Length < fieldCount) {
                Array.Resize(ref fields, fieldCount);
            }
            for (int i = 0; i < fields.Length; i++) {
                fields[i] = fields[i] == null ? string.Empty : fields[i].Trim();
            }
            return fields;
        }

        /// <summary>
        /// The sale so far: item no, name, affix, price, qty, amount. The list screens draw it.
        /// </summary>
        protected virtual void ShowItems(List<string[]> items) {
        }

        /// <summary>
        /// The sale's qty and amount.
        /// </summary>
        protected virtual void ShowTotal(string qty, string amount) {
        }

        private void Clear() {
            // Back to selling: the list and totals empty, and the pay panel hides with its amounts
            // wiped.
            lock (ViceContext.FuncStatusLock) {
                ViceContext.FuncStatus = FuncStatus.Sell;
            }
            ShowItems(new List<string[]>());
            ShowTotal(string.Empty, string.Empty);
            this.plPay.RecAmt = string.Empty;
            this.plPay.RealAmt = string.Empty;
            this.plPay.PreAmt = string.Empty;
            this.plPay.OddAmt = string.Empty;
            this.plPay.Visible = false;
            // Resetting the last status releases the hold IsPayOrFace puts on PlayNext and item
            // pictures.
            lock (ViceContext.LastPlayStatusLock) {
                ViceContext.LastPlayStatus = PlayStatus.PlayAdPic;
            }
            // Only a QR, face or item picture is replaced at once; an ad picture or running video
            // stays and the timer moves on as usual, and with nothing shown yet nothing happens.
            if (_picData != null && _picData.PlayStatus != PlayStatus.PlayAdPic && _picData.PlayStatus != PlayStatus.PlayVideo) {
                PlayNext();
            }
        }

        #endregion

        #region 媒体区

        /// <summary>
        /// True while a payment QR code or face picture was the last thing shown; rotation and item
        /// pictures then leave the media area alone.
        /// </summary>
        private static bool IsPayOrFace() {
            lock (ViceContext.LastPlayStatusLock) {
                return ViceContext.LastPlayStatus == PlayStatus.ShowPayQR || ViceContext.LastPlayStatus == PlayStatus.PlayFacePic;
            }
        }

        /// <summary>
        /// Shows the picture in the media area (none: the background) and keeps it as the PicData on
        /// show.
        /// </summary>
        private void ShowPic(Image pic, PlayStatus status, string path) {
            // Any video stops and hides first, since a picture, or none, takes its place.
            StopVideo();
            lock (ViceContext.LastPlayStatusLock) {
                ViceContext.LastPlayStatus = status;
            }
            if (status == PlayStatus.ShowPayQR || status == PlayStatus.PlayFacePic) {
                // A QR code or face picture hides the offers grid; other pictures leave it as it
                // is.
                this.plSpec.Visible = false;
            }
            PicData old = _picData;
            _picData = new PicData() { PicPath = path, Pic = pic, PlayStatus = status, Name = Path.GetFileName(path) };
            this.picMedia.Image = pic;
            this.picMedia.Visible = pic != null;
            // The previous Image is disposed only after picMedia points at the new one.
            if (old != null && old.Pic != null) {
                old.Pic.Dispose();
            }
        }

        /// <summary>
        /// The value's path when given, else the set QR code, else the edition's default.
        /// </summary>
        private Image QRCodePic(string path) {
            Image pic = LoadPic(path);
            if (pic == null) {
                pic = LoadPic(Setting.QRCodePath);
            }
            if (pic == null) {
                // TDLS and TDCY get their own built-in code, as with the logo.
                pic = StartParam.ProductVer == ProductVerType.TDLS || StartParam.ProductVer == ProductVerType.TDCY ? Resources.td_qr_code : Resources.qr_code;
            }
            return pic;
        }

        /// <summary>
        /// The item's picture shows for one rotation step.
        /// </summary>
        private void ShowItemPic(string itemNo) {
            string path = SpecBll.FindItemPic(itemNo);
            // Nothing changes when the item has no picture or a QR or face picture holds the area.
            if (!string.IsNullOrEmpty(path) && !IsPayOrFace()) {
                ShowPic(LoadPic(path), PlayStatus.PlayItemPic, path);
                // Stop then Start resets the count, giving the item picture a full interval before
                // PlayNext replaces it.
                this.tmrPlay.Stop();
                this.tmrPlay.Start();
            }
        }

        /// <summary>
        /// The next file of the play list: a picture, a video, or with none the background.
        /// </summary>
        private void PlayNext() {
            // The hold: a QR code or face picture stays until Clear resets the status.
            if (IsPayOrFace()) {
                return;
            }
            string file = Setting.GetNextPlayFile();
            if (SISString.CheckVideo(file) && File.Exists(file)) {
                // ShowPic runs first to stop any earlier video and record the file as the PicData
                // on show; the player is shown only after it.
                ShowPic(null, PlayStatus.PlayVideo, file);
                this.wmpMedia.URL = file;
                this.wmpMedia.Visible = true;
                this.wmpMedia.BringToFront();
                _videoPlaying = true;
                this.wmpMedia.Ctlcontrols.play();
            } else {
                // Anything that is not a readable picture shows the background as PlayAdPic, so
                // the next tick simply moves on.
                ShowPic(SISString.CheckPic(file) ? LoadPic(file) : null, PlayStatus.PlayAdPic, file);
            }
        }

        private void StopVideo() {
            // Stop is sent only while a video is marked playing, but the player is always hidden,
            // so this can be called with no video.
            if (_videoPlaying) {
                _videoPlaying = false;
                this.wmpMedia.Ctlcontrols.stop();
            }
            this.wmpMedia.Visible = false;
        }

        private void tmrPlay_Tick(object sender, EventArgs e) {
            try {
                // While a video plays, ticks do nothing; the end event moves on instead.
                if (!_videoPlaying) {
                    PlayNext();
                }
            } catch (Exception ex) {
                LogWriter.WriteErrLog(ex);
            }
        }

        private void wmpMedia_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e) {
            try {
                if (e.newState == 8 && _videoPlaying) { //播放结束
                    // Cleared first so StopVideo, reached through PlayNext, sends no stop to the
                    // ended player; a following video sets it again.
                    _videoPlaying = false;
                    PlayNext();
                    // The restart gives a picture that follows the video a full interval.
                    this.tmrPlay.Stop();
                    this.tmrPlay.Start();
                }
            } catch (Exception ex) {
                LogWriter.WriteErrLog(ex);
            }
        }

        #endregion

        #region 特价与声音

        private void ShowSpec(string value) {
            // With offers off, the whole spec value is ignored, its ticker text and sounds
            // included.
            if (!Setting.IsUseSpec) {
                return;
            }
            List<SpecData> specList;
            string textMsg;
            string soundsText;
            // An empty or unparsable value means no offers: the pager stops, the grid hides, the
            // ticker text clears and Speak gets an empty string.
            if (string.IsNullOrEmpty(value.Trim()) || !SpecBll.AnalyzeData(value, out specList, out textMsg, out soundsText)) {
                specList = new List<SpecData>();
                textMsg = string.Empty;
                soundsText = string.Empty;
            }
            if (specList.Count > 0) {
                // Pages hold one item per box and turn at the picture rotation interval; each page
                // comes back through ShowSpecPage.
                SpecBll.ShowSpecItems(specList, _specBoxes.Length, (int)(Setting.PlayPicSpeed * 1000), ShowSpecPage);
            } else {
                SpecBll.AbortSpecItems();
                this.plSpec.Visible = false;
            }
            this.plAdvert.SpecText = textMsg;
            this.plAdvert.ShowSpec = !string.IsNullOrEmpty(textMsg);
            Speak(soundsText);
        }

        /// <summary>
        /// Comes on the pager's thread.
        /// </summary>
        private void ShowSpecPage(SpecPageData page) {
            // BeginInvoke needs a live handle, so pages arriving before the handle exists or after
            // disposal are dropped.
            if (!this.IsDisposed && this.IsHandleCreated) {
                this.BeginInvoke(new Action<SpecPageData>(FillSpecPage), page);
            }
        }

        private void FillSpecPage(SpecPageData page) {
            // A close page hides the grid and leaves the boxes as they were.
            if (page.IsClose) {
                this.plSpec.Visible = false;
                return;
            }
            this.plSpec.Visible = true;
            // Brings the grid over the picture and the video player in the media panel.
            this.plSpec.BringToFront();
            for (int i = 0; i < _specBoxes.Length; i++) {
                // Boxes past the page's items hide: a last page of 4 on the 6-box grid shows 4 and
                // hides 2.
                if (i < page.SpecList.Count) {
                    SpecData sd = page.SpecList[i];
                    _specBoxes[i].ItemName = sd.ItemName;
                    _specBoxes[i].Price = sd.ItemPrice;
                    _specBoxes[i].SpecPrice = sd.ItemSpecPrice;
                    _specBoxes[i].ItemPicPath = sd.ItemPicPath;
                    _specBoxes[i].Visible = true;
                    _specBoxes[i].Invalidate();
                } else {
                    _specBoxes[i].Visible = false;
                }
            }
        }

        private void Speak(string text) {
            if (Setting.IsUseSounds) {
                // A TTSType that is not a number becomes 0.
                SpecBll.PlaySounds(text, Setting.TTSSpeed, SISString.TryToInt(Setting.TTSType, 0));
            }
        }

        #endregion
    }
}
