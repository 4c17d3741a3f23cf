/*
 * A WinForms panel that scrolls text from right to left. It shows the promotion string when
 * ShowSpec is on and SpecText is set, otherwise the adverts from AdvertList one after another,
 * otherwise DefaultText centred and still. A background thread started in the constructor marshals
 * a call onto the UI thread every 30 ms. That call raises userRefresh around a synchronous
 * Refresh, and OnPaint moves scrolling text one pixel only on such refreshes. The advert list and
 * its index are shared across threads under advertListLock, while measured sizes and positions
 * persist in fields between frames.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
namespace ViceDisplay
{

    /// <summary>
    /// 促销滚动面板
    /// </summary>
    public class AdvertPanel : Panel
    {

        #region 变量定义
        private string defaultText = string.Empty;
        private string specText = string.Empty;
        private bool showSpec = false;

        /// <summary>
        /// Guards advertList and _advertIndex, which the AdvertList setter and the paint path can
        /// reach from different threads.
        /// </summary>
        private object advertListLock = new object();
        private List<string> advertList;

        /// <summary>
        /// 滚动提示列表显示索引
        /// </summary>
        private int _advertIndex = -1;

        private Thread refreshThread;
        /// <summary>
        /// 是否用户刷新
        /// </summary>
        private bool userRefresh = false;

        /// <summary>
        /// Reassigned by each using block in the Play methods, so between frames it refers to an
        /// already disposed brush.
        /// </summary>
        private System.Drawing.SolidBrush brush;

        /// <summary>
        /// Spec scroll state: specTextX is the start X to return to after the text leaves the left
        /// edge, and tempSpecText is the text last measured, so a changed SpecText is measured
        /// again.
        /// </summary>
        private SizeF specSizeF = SizeF.Empty;
        private PointF specPoint = PointF.Empty;
        private float specTextX = 0;
        private string tempSpecText = string.Empty;

        /// <summary>
        /// advertText is the advert now scrolling; emptying it ends the pass and makes the next
        /// frame fetch another.
        /// </summary>
        private PointF advertPointF = PointF.Empty;
        private SizeF advertSizeF = SizeF.Empty;
        // null, so that the first frame differs from advertText and fetches the first advert.
        private string tempAdvertStr = null;
        private string advertText = string.Empty;

        /// <summary>
        /// Default-text layout is recomputed on every paint; these fields only hold the latest
        /// values.
        /// </summary>
        private SizeF defSizeF = SizeF.Empty;
        private PointF defPointF = PointF.Empty;
        private string defText = string.Empty;
        #endregion

        #region 属性
        /// <summary>
        /// 在没有促销时显示的默认文本信息
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("在没有促销时显示的默认文本信息")]
        [Category("外观")]
        [DefaultValue("")]
        [Browsable(true)]
        public string DefaultText
        {
            get { return defaultText; }
            set
            {
                // Null and empty both become the empty string; other values are stored trimmed.
                if (!string.IsNullOrEmpty(value))
                    defaultText = value.Trim();
                else
                    defaultText = string.Empty;
            }
        }

        /// <summary>
        /// 促销提示信息
        /// </summary>
        [Category("外观")]
        [Description("促销提示信息")]
        [Browsable(true)]
        [DefaultValue("")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string SpecText
        {
            get
            {
                return specText;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    specText = value.Trim();
                    // Clearing the last measured text forces the next frame to remeasure and
                    // restart the scroll from its start position.
                    tempSpecText = string.Empty;
                }
                else
                    specText = string.Empty;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("是否播放促销提示信息")]
        [Category("外观")]
        [DefaultValue(false)]
        [Browsable(true)]
        public bool ShowSpec
        {
            get { return showSpec; }
            set { showSpec = value; }
        }

        [Browsable(false)]
        public List<string> AdvertList
        {
            set
            {
                lock (advertListLock)
                {
                    advertList = value;
                    // Going back to -1 makes the next GetNextAdvert return the first entry of the
                    // new list.
                    _advertIndex = -1;
                }
            }
        }
        /// <summary>
        /// 是否有促销记录可显示
        /// </summary>
        /// <returns></returns>
        private bool HaveAdvert()
        {
            lock (advertListLock)
            {
                return advertList != null && advertList.Count > 0;
            }
        }

        #endregion

        #region 构造方法
        public AdvertPanel()
        {
            // User painting with double buffering lets the 30 ms redraws replace the whole surface
            // without visible flicker.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            // Background thread, so the refresh loop does not keep the process alive on exit.
            refreshThread = new Thread(new ThreadStart(Run));
            refreshThread.IsBackground = true;
            // In the designer the thread is created but never started, so the design surface is
            // not repainted in a loop.
            if (!IsDesignMode())
                refreshThread.Start();
        }

        /// <summary>
        /// 是否在设计模式
        /// </summary>
        /// <returns></returns>
        private bool IsDesignMode()
        {
            // Either the license manager reports design time, or the host process is named devenv.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return true;

            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName == "devenv")
                return true;

            return false;
        }
        #endregion

        #region 刷新线程方法
        private void Run()
        {
            Action<string> action = new Action<string>(RefreshUI);
            // The thread ends once the panel is disposed.
            while (!this.IsDisposed)
            {
                try
                {
                    // 线程存在，并且没有Disposing才执行刷新过程
                    if (this.Created && !this.IsDisposed)
                    {
                        // Invoke blocks until RefreshUI has run on the UI thread; the empty string
                        // only satisfies Action<string> and RefreshUI ignores it.
                        this.Invoke(action, string.Empty);
                    }
                }
                catch (ThreadAbortException)
                {

                }
                catch (Exception ex)
                {
                    // Any other exception is logged and the loop carries on with the next tick.
                    LogWriter.WriteErrLog(ex);
                }
                // At one pixel per tick, the text moves at most about 33 pixels per second.
                Thread.Sleep(30);
            }
        }
        /// <summary>
        /// 刷新界面
        /// </summary>
        /// <param name="str"></param>
        private void RefreshUI(string str)
        {
            // Tells OnPaint that this paint comes from the timer and may advance the scroll; it is
            // cleared afterwards in case OnPaint did not clear it.
            userRefresh = true;
            this.Refresh();
            userRefresh = false;
        }
        #endregion

        #region 课程提示方法
        /// <summary>
        /// 获取一条促销信息
        /// </summary>
        /// <returns></returns>
        public string GetNextAdvert()
        {
            string advertStr = string.Empty;

            lock (advertListLock)
            {
                if (advertList != null && advertList.Count > 0)
                {
                    // Round robin: with three entries and index 2, the index becomes 3, wraps to 0
                    // and the first advert is returned. A null or empty list returns the empty
                    // string and leaves the index unchanged.
                    _advertIndex++;
                    if (_advertIndex >= advertList.Count)
                        _advertIndex = 0;

                    advertStr = advertList[_advertIndex];
                }
            }
            return advertStr;
        }
        #endregion

        #region 方法重载
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
                // Priority is spec text, then adverts, then default text. Spec and advert frames
                // are drawn only when userRefresh is set, so the position moves once per timer
                // tick and not on other repaints; default text is drawn on every paint.
                if (showSpec && !string.IsNullOrEmpty(specText))
                {
                    if (userRefresh)
                    {
                        PlaySpecText(specText, e);
                        userRefresh = false;
                    }

                }
                else
                    if (HaveAdvert())
                    {
                        if (userRefresh)
                        {
                            PlayAdvertText(e);
                            userRefresh = false;
                        }
                    }
                    else
                    {
                        PlayDefaultText(e);
                    }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
            }
        }

        private void PlaySpecText(string specText, PaintEventArgs e)
        {
            if (showSpec && this.Created && !this.IsDisposed)
            {
                if (tempSpecText != specText)
                {
                    // Panel 400 wide and text 150 wide give X = 250, so the text starts flush with
                    // the right edge; text 500 wide starts at X = 10 instead.
                    specSizeF = e.Graphics.MeasureString(specText, this.Font);
                    if (specSizeF.Width >= this.Width)
                        specPoint.X = 10.0f;
                    else
                        specPoint.X = this.Width - specSizeF.Width;

                    specTextX = specPoint.X;
                    specPoint.Y = (this.Height - specSizeF.Height) / 2.0f;

                    tempSpecText = specText;
                }
                using (brush = new System.Drawing.SolidBrush(this.ForeColor))
                {
                    e.Graphics.DrawString(specText, this.Font, brush, specPoint);
                }
                // After drawing, the text moves one pixel left. Once its right end has passed the
                // left edge (X <= -width), it jumps back to specTextX and is re-centred
                // vertically.
                specPoint.X -= 1;
                if (specPoint.X <= -specSizeF.Width)
                {
                    specPoint.X = specTextX;
                    specPoint.Y = (this.Height - specSizeF.Height) / 2.0f;
                }
            }
        }

        /// <summary>
        /// 播放促销文本方法
        /// </summary>
        private void PlayAdvertText(PaintEventArgs e)
        {
            if (this.Created && !this.IsDisposed)
            {
                // The two strings differ on the first frame and after each finished pass, which is
                // when the next advert is fetched and measured.
                if (advertText != tempAdvertStr)
                {
                    tempAdvertStr = GetNextAdvert();
                    // An empty result returns before anything is drawn in this frame.
                    if (!string.IsNullOrEmpty(tempAdvertStr))
                        advertText = tempAdvertStr;
                    else
                        return;
                    advertSizeF = e.Graphics.MeasureString(advertText, this.Font);
                    // Same start rule as spec text: right-aligned when the advert fits, otherwise
                    // starting at X = 10.
                    if (advertSizeF.Width >= this.Width)
                        advertPointF.X = 10.0f;
                    else
                        advertPointF.X = this.Width - advertSizeF.Width;

                    advertPointF.Y = (this.Height - advertSizeF.Height) / 2.0f;
                }
                using (brush = new System.Drawing.SolidBrush(this.ForeColor))
                {
                    e.Graphics.DrawString(advertText, this.Font, brush, advertPointF);
                }
                advertPointF.X -= 1;
                // Once the advert is fully off the left edge, emptying advertText makes the next
                // frame fetch the following advert.
                if (advertPointF.X <= -advertSizeF.Width)
                {
                    advertText = string.Empty;
                }
            }
        }
        /// <summary>
        /// 播放默认文本方法
        /// </summary>
        private void PlayDefaultText(PaintEventArgs e)
        {
            if (this.Created && !this.IsDisposed)
            {
                // Centred both ways and remeasured on every paint, so a new DefaultText or panel
                // size shows on the next paint; this text never moves.
                defText = defaultText;
                if (!string.IsNullOrEmpty(defText))
                {
                    defSizeF = e.Graphics.MeasureString(defText, this.Font);
                    defPointF.X = (this.Width - defSizeF.Width) / 2.0f;
                    defPointF.Y = (this.Height - defSizeF.Height) / 2.0f;
                    using (brush = new System.Drawing.SolidBrush(this.ForeColor))
                    {
                        e.Graphics.DrawString(defText, this.Font, brush, defPointF);
                    }
                }
            }
        }
        #endregion

    }
}
