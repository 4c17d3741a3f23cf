/*
 * Shows a product picture with a rounded border and draws a text band along its bottom edge with
 * the item name, a special price and a struck-through original price. Setting ItemPicPath records
 * the path in lastPath. A missing file shows DefImage at once. Otherwise a background thread reads
 * the file and hands an ImageInfo to LoadImageCallback, which re-enters itself on the UI thread
 * and swaps the image only if the path still matches lastPath. OnPaint clips the control to a
 * rounded region and then draws the overlays on top of the picture, using the class-level scratch
 * fields.
 */
using System;
using System.Threading;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

namespace ViceDisplay
{
    /// <summary>
    /// 带外观的PictureBox
    /// </summary>
    public class MyItemPicBox : PictureBox
    {
        /// <summary>
        /// Height of the bottom band. The separator line sits this many pixels above the bottom
        /// edge, and the item name's top is measured from it. The price rows are anchored to the
        /// bottom edge instead and do not use this value.
        /// </summary>
        private int textAreaHeight = 45;//获取或设置文本区域的高度
        /// <summary>
        /// Left shifts every text item right, Top moves the item name down, and Bottom lifts the
        /// price rows off the bottom edge. Right is used only to narrow the width that centres the
        /// original-price column.
        /// </summary>
        private Padding textAreaPadding = new Padding(5, 2, 0, 3);//获取或设置文本区域的偏移量
        private Color borderColor = Color.FromArgb(221, 221, 221);//获取或设置边框的颜色
        private Color txtTopLineColor = Color.FromArgb(235, 235, 235);//获取或设置文本区域上边线的颜色

        /// <summary>
        /// Each assignment through ItemPicPath starts a new load, even when the path is unchanged.
        /// </summary>
        private string itemPicPath = string.Empty;//获取或设置商品图片的路径
        private Padding itemNameAreaPadding = Padding.Empty;//获取或设置商品名称区域的偏移量
        private string itemName = string.Empty;//获取或设置商品名称
        /// <summary>
        /// The control owns each of these fonts: replacing one through its property disposes the
        /// one held before.
        /// </summary>
        private Font itemNameFont = new Font("微软雅黑", 11F);//获取或设置商品名称的字体
        private Color itemNameColor = Color.Black;//获取或设置商品名称的颜色
        private Padding specTitleAreaPadding = Padding.Empty;//获取或设置商品特价标题区域位置的偏移量
        private string specTitle = "特价:";//获取或设置商品特价的标题
        private Font specTitleFont = new Font("微软雅黑", 9F);//获取或设置商品特价的标题的字体
        private Color specTitleColor = Color.Black;//获取或设置商品特价的标题的颜色
        /// <summary>
        /// The Bottom value is subtracted when the price row is placed, so -2 moves the special
        /// price 2 pixels lower than its title.
        /// </summary>
        private Padding specAreaPadding = new Padding(0, 0, 0, -2);//获取或设置商品特价区域位置的偏移量
        private string specPrice = string.Empty;//获取或设置商品特价
        private Font specPriceFont = new Font("微软雅黑", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));//获取或设置商品特价的字体
        private Color specPriceColor = Color.Black;//获取或设置商品特价的颜色
        /// <summary>
        /// Left is added to the horizontal centre of the text band, so the original-price column
        /// starts 3 pixels right of centre.
        /// </summary>
        private Padding priceTitleAreaPadding = new Padding(3, 0, 0, 0);//获取或设置商品原价的标题区域位置的偏移量
        private string priceTitle = "原价:";//商品原价的标题
        private Font priceTitleFont = new Font("微软雅黑", 9F);//获取或设置商品原价的标题的字体
        private Color priceTitleColor = Color.Black;//获取或设置商品原价的标题的颜色
        private Padding priceAreaPadding = Padding.Empty;//获取或设置商品原价区域的偏移量
        private string price = string.Empty;//获取或设置商品原价
        private Font priceFont = new Font("微软雅黑", 10F);//获取或设置商品原价的字体
        private Color priceColor = Color.Black;//获取或设置商品原价的颜色
        private bool priceDrawLine = true;//获取或设置商品原价是否划线
        /// <summary>
        /// Left and Right trim the ends of the strike line inward. Top moves it down and Bottom
        /// moves it up from the middle of the original-price title.
        /// </summary>
        private Padding linePadding = new Padding(2,0,2,0);//获取或设置商品原价上的线的偏移量

        /// <summary>
        /// The path of the most recent request; a loader result whose path differs from it is
        /// discarded.
        /// </summary>
        private string lastPath = string.Empty;//上一次加载的图片
        /// <summary>
        /// NaN means no part of the original-price column was drawn in the current paint. OnPaint
        /// sets it to the column's start x and resets it to NaN at the end.
        /// </summary>
        private float lineX = float.NaN;
        private float lineWidth = float.NaN;
        /// <summary>
        /// Passed as both width and height of each corner arc's bounding box, so each corner curve
        /// spans 5 pixels.
        /// </summary>
        private int radius = 5;

        /// <summary>
        /// 获取或设置文本区域的高度
        /// </summary>
        [Category("外观")]
        [DefaultValue(45)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("文本区域的高度")]
        public int TextAreaHeight
        {
            get { return textAreaHeight; }
            set 
            {
                // Zero and negative values are stored as 0, e.g. -3 becomes 0, which puts the
                // separator line on the bottom edge.
                if (value <= 0)
                {
                    textAreaHeight = 0;
                }
                else
                {
                    textAreaHeight = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置文本区域的偏移量
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Padding), "5,2,0,3")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("文本区域的偏移量")]
        public Padding TextAreaPadding
        {
            get
            {
                return textAreaPadding;
            }
            set { textAreaPadding = value; }
        }

        /// <summary>
        /// 获取或设置边框的颜色
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Color),"221,221,221")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("控件边框的颜色")]
        public Color BorderColor
        {
            get
            {
                return borderColor;
            }
            set { borderColor = value; }
        }

        /// <summary>
        /// 获取或设置文本区域中上边线的颜色
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Color), "235,235,235")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("文本区域上边框的颜色")]
        public Color TextTopLineColor
        {
            get
            {
                return txtTopLineColor;
            }
            set { txtTopLineColor = value; }
        }

        /// <summary>
        /// 获取或设置商品图片的路径
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(string), "")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品图片路径")]
        public string ItemPicPath
        {
            get
            {
                return itemPicPath;
            }
            set
            {
                itemPicPath = value;
                // The path is stored before the load starts, so the getter returns the new path
                // even while the picture is still loading.
                LoadImage(itemPicPath);
            }
        }

        /// <summary>
        /// 获取或设置商品名称区域的偏移量
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Padding), "0,0,0,0")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品名称区域位置的偏移量")]
        public Padding ItemNameAreaPadding
        {
            get
            {
                return itemNameAreaPadding;
            }
            set { itemNameAreaPadding = value; }
        }

        /// <summary>
        /// 获取或设置商品名称
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(string), "")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品名称")]
        public string ItemName
        {
            get
            {
                return itemName;
            }
            set 
            {
                // Null is stored as an empty string, which OnPaint treats as "no name" and skips
                // drawing.
                if (value == null)
                {
                    itemName = string.Empty;
                }
                else
                {
                    itemName = value;
                }
            }
        }

        /// <summary>
        /// 获取或设置商品名称的字体
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Font), "微软雅黑,11F")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品名称的字体")]
        public Font ItemNameFont
        {
            get
            {
                return itemNameFont;
            }
            set 
            {
                // A null font is ignored and the current one is kept. Otherwise the previous font
                // is disposed, so a Font read earlier from this property must not be used after it
                // is replaced.
                if (value != null)
                {
                    Font oldFont = itemNameFont;
                    itemNameFont = value;
                    if (oldFont != null)
                    {
                        try
                        {
                            oldFont.Dispose();
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置商品名称的颜色
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Color), "0,0,0")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品名称的颜色")]
        public Color ItemNameColor
        {
            get
            {
                return itemNameColor;
            }
            set { itemNameColor = value; }
        }
        
        /// <summary>
        /// 获取或设置商品特价的标题区域的位置的偏移量
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Padding), "0,0,0,0")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品特价的标题区域的位置的偏移量")]
        public Padding SpecTitleAreaPadding
        {
            get
            {
                return specTitleAreaPadding;
            }
            set { specTitleAreaPadding = value; }
        }

        /// <summary>
        /// 获取或设置商品特价的标题
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(string), "特价:")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品特价的标题")]
        public string SpecTitle
        {
            get
            {
                return specTitle;
            }
            set { specTitle = value; }
        }

        /// <summary>
        /// 获取或设置商品特价的标题的字体
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Font), "微软雅黑,9F")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品特价的标题的字体")]
        public Font SpecTitleFont
        {
            get
            {
                return specTitleFont;
            }
            set
            {
                if (value != null)
                {
                    Font oldFont = specTitleFont;
                    specTitleFont = value;
                    if (oldFont != null)
                    {
                        try
                        {
                            oldFont.Dispose();
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置商品特价的标题的颜色
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Color), "0,0,0")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品特价的标题的颜色")]
        public Color SpecTitleColor
        {
            get
            {
                return specTitleColor;
            }
            set { specTitleColor = value; }
        }

        /// <summary>
        /// 获取或设置商品特价区域位置的偏移量
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Padding), "0,0,0,-2")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品特价区域位置的偏移量")]
        public Padding SpecAreaPadding
        {
            get
            {
                return specAreaPadding;
            }
            set { specAreaPadding = value; }
        }

        /// <summary>
        /// 获取或设置商品特价
        /// </summary>
        [Category("外观")]
        [DefaultValue("")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品特价")]
        public string SpecPrice
        {
            get
            {
                return specPrice;
            }
            set 
            {
                // Null or empty becomes empty; other text is trimmed. OnPaint draws the value only
                // when decimal.TryParse accepts it, so " 9.90 " is stored as "9.90" and drawn,
                // while "abc" is stored but never drawn.
                if (string.IsNullOrEmpty(value))
                {
                    specPrice = string.Empty;
                }
                else
                {
                    specPrice = value.Trim();
                }
            }
        }
       
        /// <summary>
        /// 获取或设置商品特价的字体
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Font), "微软雅黑,11.25F,1,3,134")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品名称的字体")]
        public Font SpecPriceFont
        {
            get
            {
                return specPriceFont;
            }
            set
            {
                if (value != null)
                {
                    Font oldFont = specPriceFont;
                    specPriceFont = value;
                    if (oldFont != null)
                    {
                        try
                        {
                            oldFont.Dispose();
                        }
                        catch { }
                    }
                }
            }
        }
        
        /// <summary>
        /// 获取或设置商品特价的颜色
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Color), "0,0,0")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品特价的颜色")]
        public Color SpecPriceColor
        {
            get
            {
                return specPriceColor;
            }
            set { specPriceColor = value; }
        }

        /// <summary>
        /// 获取或设置商品原价的标题区域的位置的偏移量
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Padding), "3,0,0,0")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品原价的标题区域的位置的偏移量")]
        public Padding PriceTitleAreaPadding
        {
            get
            {
                return priceTitleAreaPadding;
            }
            set { priceTitleAreaPadding = value; }
        }

        /// <summary>
        /// 获取或设置商品原价的标题
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(string), "原价:")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品原价的标题")]
        public string PriceTitle
        {
            get
            {
                return priceTitle;
            }
            set { priceTitle = value; }
        }

        /// <summary>
        /// 获取或设置商品原价的标题的字体
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Font), "微软雅黑,9F")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品原价的标题的字体")]
        public Font PriceTitleFont
        {
            get
            {
                return priceTitleFont;
            }
            set
            {
                if (value != null)
                {
                    Font oldFont = priceTitleFont;
                    priceTitleFont = value;
                    if (oldFont != null)
                    {
                        try
                        {
                            oldFont.Dispose();
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置商品原价的标题的颜色
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Color), "0,0,0")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品原价的标题的颜色")]
        public Color PriceTitleColor
        {
            get
            {
                return priceTitleColor;
            }
            set { priceTitleColor = value; }
        }

        /// <summary>
        /// 获取或设置商品原价区域位置的偏移量
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Padding), "0,0,0,0")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品原价区域位置的偏移量")]
        public Padding PriceAreaPadding
        {
            get
            {
                return priceAreaPadding;
            }
            set { priceAreaPadding = value; }
        }

        /// <summary>
        /// 获取或设置商品原价
        /// </summary>
        [Category("外观")]
        [DefaultValue("")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商原原价")]
        public string Price
        {
            get
            {
                return price;
            }
            set 
            {
                if (string.IsNullOrEmpty(value))
                {
                    price = string.Empty;
                }
                else
                {
                    // Trimmed like SpecPrice; text that is not a decimal is stored but not
                    // painted, and it also does not start the strike line.
                    price = value.Trim();
                }
            }
        }

        /// <summary>
        /// 获取或设置商品原价的字体
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Font), "微软雅黑,10F")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品原价的字体")]
        public Font PriceFont
        {
            get
            {
                return priceFont;
            }
            set
            {
                if (value != null)
                {
                    Font oldFont = priceFont;
                    priceFont = value;
                    if (oldFont != null)
                    {
                        try
                        {
                            oldFont.Dispose();
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// 获取或设置商品原价的颜色
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Color), "0,0,0")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品原价的颜色")]
        public Color PriceColor
        {
            get
            {
                return priceColor;
            }
            set { priceColor = value; }
        }

        /// <summary>
        /// 获取或设置商品原价上是否划线
        /// </summary>
        [Category("外观")]
        [DefaultValue(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品原价上是否划线")]
        public bool PriceDrawLine
        {
            get
            {
                return priceDrawLine;
            }
            set { priceDrawLine = value; }
        }

        /// <summary>
        /// 获取或设置商品原价上的线的偏移量
        /// </summary>
        [Category("外观")]
        [DefaultValue(typeof(Padding), "2,0,2,0")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [Description("商品原价上的线的偏移量")]
        public Padding LinePadding
        {
            get
            {
                return linePadding;
            }
            set { linePadding = value; }
        }

        /// <summary>
        /// Shown for empty or missing paths and failed loads. The swap code never disposes it; the
        /// loaded pictures it replaces are disposed.
        /// </summary>
        private Image defImage;//获取或设置默认图片

        /// <summary>
        /// 获取或设置默认图片
        /// </summary>
        public Image DefImage
        {
            get
            {
                return defImage;
            }
            // Changing it does not change the image already shown; it takes effect at the next
            // load that falls back to it.
            set { defImage = value; }
        }

        /// <summary>
        /// 加载图片
        /// </summary>
        /// <param name="path">图片路径</param>
        private void LoadImage(string path)
        {
            try
            {
                // Recorded before either branch, so a worker still loading an earlier path will
                // see a mismatch in LoadImageCallback and its result will be dropped.
                lastPath = path;
                // Null, empty or missing files show the default image at once on the calling
                // thread, with no thread started; a loaded picture that it replaces is disposed.
                if (path == null || string.IsNullOrEmpty(path) || !File.Exists(path))
                {
                    Image oldImage = this.Image;
                    this.Image = defImage;
                    // The default image is excluded so that it is never disposed while it is still
                    // needed for later fallbacks.
                    if (oldImage != null && oldImage != defImage)
                        oldImage.Dispose();
                }
                else
                {
                    if (loadImageThread != null)
                    {
                        try
                        {
                            // Any failure of Abort is swallowed; the superseded thread's result is
                            // still discarded later by the lastPath check.
                            loadImageThread.Abort();
                        }
                        catch { }
                    }
                    loadImageThread = new Thread(LoadImageThreadRun);
                    // A background thread does not keep the process running if the application
                    // exits while a load is still in progress.
                    loadImageThread.IsBackground = true;
                    // The path is passed as the thread's object argument, so each thread carries
                    // its own path and its result can be matched against lastPath.
                    loadImageThread.Start(path);
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
            }
        }

        /// <summary>
        /// Only the most recently started loader is referenced here; earlier ones are aborted when
        /// a new load starts.
        /// </summary>
        private Thread loadImageThread;//加载图片的线程
        /// <summary>
        /// Set to LoadImageCallback in the constructor; the worker thread calls it both on success
        /// and on failure.
        /// </summary>
        private Action<ImageInfo> LoadImageAction;
        /// <summary>
        /// Holds the picture being replaced during a swap, so it can be disposed after the new
        /// image is assigned.
        /// </summary>
        private Image tempImage;

        /// <summary>
        /// Runs on the worker thread. It reads the whole file into memory, decodes it with
        /// Image.FromStream and reports the result through LoadImageAction. It never touches the
        /// control directly.
        /// </summary>
        private void LoadImageThreadRun(object obj)
        {
            string path = string.Empty;
            try
            {
                path = obj as string;
                // The file can disappear or be locked after LoadImage's File.Exists check; that
                // exception goes to the catch block, which reports a null image.
                byte[] data = File.ReadAllBytes(path);
                // The stream is left open: GDI+ needs the stream that backs an image for that
                // image's whole life, and the image's frames are read from it later.
                MemoryStream ms = new MemoryStream();
                ms.Write(data, 0, data.Length);
                Image image = Image.FromStream(ms);
                // Called on the worker thread; LoadImageCallback is responsible for moving the
                // result onto the UI thread.
                LoadImageAction.Invoke(new ImageInfo() { Path = path, Image = image });
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
                // A failed load is still reported with its path, so the callback can fall back to
                // DefImage if that path is still current.
                LoadImageAction.Invoke(new ImageInfo() { Path = path, Image = null });
            }
        }

        /// <summary>
        /// Entered twice for each successful hand-off: first on the worker thread, where it
        /// forwards itself through Invoke, then on the UI thread, where it compares paths and swaps
        /// the image.
        /// </summary>
        private void LoadImageCallback(ImageInfo imageInfo)
        {
            try
            {
                // If the control's handle is not yet created, or the control is disposed, the
                // result is dropped and no swap happens.
                if (this.Created
                    && !this.IsDisposed
                    && LoadImageAction != null)
                {
                    if (this.InvokeRequired)
                    {
                        // Invoke is synchronous: the worker waits while the same method runs again
                        // on the UI thread with the same ImageInfo.
                        this.Invoke(LoadImageAction, imageInfo);
                    }
                    else
                    {
                        // A superseded load (ItemPicPath changed while this thread was still
                        // reading) is dropped, with its image, and leaves the current image shown.
                        if (imageInfo.Path != lastPath)
                        {
                            if (imageInfo.Image != null)
                                imageInfo.Image.Dispose();
                            return;
                        }
                        // Only a current image that is not the default is queued for disposal, so
                        // DefImage survives every swap.
                        if (this.Image != null && defImage == null
                            || this.Image != null && defImage != null && !this.Image.Equals(defImage))
                        {
                            tempImage = this.Image;
                        }
                        // Only the result of the most recent request is shown; a failed load
                        // arrives with a null Image and shows the default image.
                        if (imageInfo.Image != null)
                        {
                            this.Image = imageInfo.Image;
                            if (tempImage != null)
                            {
                                tempImage.Dispose();
                                tempImage = null;
                            }
                        }
                        else
                        {
                            // A null result means the read or decode failed; the default image is
                            // shown in place of the failed picture.
                            this.Image = defImage;
                            if (tempImage != null)
                            {
                                tempImage.Dispose();
                                tempImage = null;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public MyItemPicBox()
        {
            // Together these make the control paint only in OnPaint, without a separate background
            // erase, into a double buffer, which limits flicker while the overlays are redrawn.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

            // Must be assigned before anything sets ItemPicPath, because the worker thread invokes
            // this delegate.
            LoadImageAction = LoadImageCallback;
        }

        /// <summary>
        /// 绘制控件
        /// </summary>
        /// <param name="pe"></param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            try
            {
                // PictureBox draws the image first, so every overlay below is painted on top of
                // the picture.
                base.OnPaint(pe);

                pe.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                pe.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;


                // 设置控件自身的圆角
                path = new System.Drawing.Drawing2D.GraphicsPath();
                rect = this.ClientRectangle;
                // The outline is traced clockwise from the top-left corner: each 90-degree corner
                // arc is joined to the next by a straight edge, and CloseFigure ends the shape.
                path.AddArc(rect.Left, rect.Top, radius, radius, 180, 90);
                path.AddLine(rect.Left + radius, rect.Top, rect.Right - radius, rect.Top);
                path.AddArc(rect.Right - radius, rect.Top, radius, radius, 270, 90);
                path.AddLine(rect.Right, rect.Top + radius, rect.Right, rect.Bottom - radius);
                path.AddArc(rect.Right - radius, rect.Bottom - radius, radius, radius, 0, 90);
                path.AddLine(rect.Right - radius, rect.Bottom, rect.Left + radius, rect.Bottom);
                path.AddArc(rect.Left, rect.Bottom - radius, radius, radius, 90, 90);
                path.AddLine(rect.Left, rect.Bottom - radius, rect.Left, rect.Top + radius);
                path.CloseFigure();

                region = this.Region;
                // Clips the whole control, picture included, to the rounded outline. The previous
                // Region is kept in a field so it can be disposed after the new one is set.
                this.Region = new Region(path);
                path.Dispose();
                try
                {
                    if (region != null)
                    {
                        region.Dispose();
                        region = null;
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }

                // 绘制边框
                path = new System.Drawing.Drawing2D.GraphicsPath();
                // Moves the stroke inside the clipped region. For a 160x200 client area, the
                // rectangle becomes 1,1,158,198 and then 0.5,0.5 to 158.5,198.5, so the 1-pixel
                // pen falls on whole pixels.
                rect.Inflate(-1, -1);
                rect.X -= 0.5f;
                rect.Y -= 0.5f;
                path.AddArc(rect.Left, rect.Top, radius, radius, 180, 90);
                path.AddLine(rect.Left + radius, rect.Top, rect.Right - radius, rect.Top);
                path.AddArc(rect.Right - radius, rect.Top, radius, radius, 270, 90);
                path.AddLine(rect.Right, rect.Top + radius, rect.Right, rect.Bottom - radius);
                path.AddArc(rect.Right - radius, rect.Bottom - radius, radius, radius, 0, 90);
                path.AddLine(rect.Right - radius, rect.Bottom, rect.Left + radius, rect.Bottom);
                path.AddArc(rect.Left, rect.Bottom - radius, radius, radius, 90, 90);
                path.AddLine(rect.Left, rect.Bottom - radius, rect.Left, rect.Top + radius);
                path.CloseFigure();

                // The pen is disposed right after use; the finally block covers the case where
                // DrawPath throws first.
                pen = new System.Drawing.Pen(borderColor);
                pe.Graphics.DrawPath(pen, path);
                pen.Dispose();
                path.Dispose();

                // 绘制文本区域分隔线
                pen = new System.Drawing.Pen(txtTopLineColor);
                // With Height 200 and TextAreaHeight 45, the separator is drawn at y 155 from
                // rect.Left+1 to rect.Right-1, that is from 1.5 to 157.5 for the rectangle above.
                y = this.Height - textAreaHeight;
                pe.Graphics.DrawLine(pen, rect.Left + 1, y, rect.Right - 1, y);
                pen.Dispose();

                // 绘制商品名称
                itemNameSize = System.Drawing.Size.Empty;
                if (!string.IsNullOrEmpty(itemName))
                {
                    itemNameSize = pe.Graphics.MeasureString(itemName, itemNameFont);
                    // With default paddings and Height 200, the name is drawn at x 5 and y
                    // 200-45+2+0 = 157, that is 2 pixels below the separator.
                    x = this.Padding.Left + textAreaPadding.Left + itemNameAreaPadding.Left;
                    y = this.Height - textAreaHeight + textAreaPadding.Top + itemNameAreaPadding.Top;
                    solidBrush = new System.Drawing.SolidBrush(itemNameColor);
                    pe.Graphics.DrawString(itemName, itemNameFont, solidBrush, x, y);
                    solidBrush.Dispose();
                }

                // 绘制商品特价标题
                specTitleSize = System.Drawing.Size.Empty;
                if (!string.IsNullOrEmpty(specTitle))
                {
                    specTitleSize = pe.Graphics.MeasureString(specTitle, specTitleFont);
                    x = this.Padding.Left + textAreaPadding.Left + specTitleAreaPadding.Left;
                    // Bottom-anchored: the text's measured height is subtracted from the bottom
                    // edge, so with a title 17 pixels high, y = 200-3-0-17 = 180.
                    y = this.Height - textAreaPadding.Bottom - specTitleAreaPadding.Bottom - specTitleSize.Height;
                    solidBrush = new System.Drawing.SolidBrush(specTitleColor);
                    pe.Graphics.DrawString(specTitle, specTitleFont, solidBrush, x, y);
                    solidBrush.Dispose();
                }

                // 绘制商品特价
                specPriceSize = System.Drawing.Size.Empty;
                // tempDec is discarded; the parse only decides whether the price text is drawn at
                // all.
                if (!string.IsNullOrEmpty(specPrice) && decimal.TryParse(specPrice, out tempDec))
                {
                    specPriceSize = pe.Graphics.MeasureString(specPrice, specPriceFont);
                    // Starts right after the measured width of the special-price title; if that
                    // title is empty its size stays 0 and the price starts where the title would
                    // have.
                    x = this.Padding.Left + textAreaPadding.Left
                        + specTitleAreaPadding.Left + specTitleSize.Width + specAreaPadding.Left;
                    // Bottom-anchored like the title; with the default Bottom of -2, y =
                    // Height-3+2-height, 2 pixels lower than a title of equal height.
                    y = this.Height - textAreaPadding.Bottom - specAreaPadding.Bottom - specPriceSize.Height;
                    solidBrush = new System.Drawing.SolidBrush(specPriceColor);
                    pe.Graphics.DrawString(specPrice, specPriceFont, solidBrush, x, y);
                    solidBrush.Dispose();
                }

                // 绘制商品原价标题
                priceTitleSize = System.Drawing.Size.Empty;
                if (!string.IsNullOrEmpty(priceTitle))
                {
                    priceTitleSize = pe.Graphics.MeasureString(priceTitle, priceTitleFont);
                    // The operands are ints, so the halving is integer division. For Width 160
                    // with default paddings: (160-0-0-5-0)/2 = 77, plus 3 gives x 80; an odd
                    // difference rounds down.
                    x = (this.Width - this.Padding.Left - this.Padding.Right - textAreaPadding.Left - textAreaPadding.Right) / 2
                        + priceTitleAreaPadding.Left;
                    // The strike line starts at the original-price title when that title is drawn.
                    lineX = x;
                    y = this.Height - textAreaPadding.Bottom - priceTitleAreaPadding.Bottom - priceTitleSize.Height;
                    solidBrush = new System.Drawing.SolidBrush(priceTitleColor);
                    pe.Graphics.DrawString(priceTitle, priceTitleFont, solidBrush, x, y);
                    solidBrush.Dispose();
                }

                // 绘制商品原价
                priceSize = System.Drawing.Size.Empty;
                if (!string.IsNullOrEmpty(price) && decimal.TryParse(price, out tempDec))
                {
                    priceSize = pe.Graphics.MeasureString(price, priceFont);
                    x = (this.Width - this.Padding.Left - this.Padding.Right - textAreaPadding.Left - textAreaPadding.Right) / 2
                        + priceTitleAreaPadding.Left + priceTitleSize.Width + priceAreaPadding.Left;
                    y = this.Height - textAreaPadding.Bottom - priceAreaPadding.Bottom - priceSize.Height;
                    solidBrush = new System.Drawing.SolidBrush(priceColor);
                    pe.Graphics.DrawString(price, priceFont, solidBrush, x, y);
                    solidBrush.Dispose();

                    // With no title drawn, lineX is still NaN here, so the strike line starts at
                    // the price's own x.
                    if (float.IsNaN(lineX))
                    {
                        lineX = x;
                    }
                }

                // 绘制商品原价划线
                if (!float.IsNaN(lineX))
                {
                    if (priceDrawLine)
                    {
                        // Covers title plus gap plus price, minus both trims. For a title width of
                        // 30, a price width of 40 and default paddings: 30+40+0-2-2 = 66, drawn
                        // from x 82 to 148 when lineX was 80.
                        lineWidth = priceTitleSize.Width + priceSize.Width + priceAreaPadding.Left
                           - linePadding.Left - linePadding.Right;
                        lineX = lineX + linePadding.Left;
                        // Placed at half the title's measured height above the title's bottom,
                        // which is the title's vertical middle, then shifted by Top minus Bottom
                        // of linePadding.
                        y = this.Height - textAreaPadding.Bottom - priceTitleAreaPadding.Bottom - priceTitleSize.Height / 2
                           + linePadding.Top - linePadding.Bottom;

                        pen = new Pen(priceTitleColor, 1);
                        pe.Graphics.DrawLine(pen, lineX, y, lineX + lineWidth, y);
                        pen.Dispose();
                    }

                    // Reset even when no line is drawn, so the next paint again starts from
                    // "nothing drawn".
                    lineX = float.NaN;
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
            }
            finally
            {
                // Catches the brush, pen or path that a thrown exception left undisposed; objects
                // already disposed in the normal flow are disposed again and then set to null.
                if (solidBrush != null)
                {
                    try
                    {
                        solidBrush.Dispose(); 
                    }
                    catch { }
                    solidBrush = null;
                }
                if (pen != null)
                {
                    try
                    {
                        pen.Dispose(); 
                    }
                    catch { }
                    pen = null;
                }
                if (path != null)
                {
                    try
                    {
                        path.Dispose(); 
                    }
                    catch { }
                    path = null;
                }
            }
        }

        /// <summary>
        /// Scratch state for OnPaint, kept as fields rather than locals; these values are rewritten
        /// on every paint and carry nothing between paints.
        /// </summary>
        float x;
        float y;
        decimal tempDec;
        System.Drawing.SizeF itemNameSize;
        SizeF specTitleSize;
        SizeF specPriceSize;
        SizeF priceTitleSize;
        SizeF priceSize;
        SolidBrush solidBrush;
        Pen pen;
        GraphicsPath path;
        RectangleF rect;
        Region region;

        /// <summary>
        /// Carries a loaded picture together with the path it came from, from the worker thread to
        /// the UI thread. The path is what LoadImageCallback compares with lastPath.
        /// </summary>
        class ImageInfo
        {
            public string Path { get; set; }
            public Image Image { get; set; }
        }
    }
}
