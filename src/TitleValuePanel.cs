using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ViceDisplay
{
    /// <summary>
    /// A panel that draws a title followed by a value on one line, with its own painting and double
    /// buffering.
    /// </summary>
    public class TitleValuePanel : Panel
    {
        //标题区域偏移量
        private Padding titlePadding = Padding.Empty;
        [Description("标题区域位置的偏移量")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(Padding), "0,0,0,0")]
        [Category("外观")]
        public Padding TitlePadding
        {
            get { return titlePadding; }
            set { titlePadding = value; }
        }

        //标题
        private string title = string.Empty;
        [Category("外观")]
        [DefaultValue(typeof(string), "")]
        [Description("标题")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string Title
        {
            get { return title; }
            set { title = value == null ? string.Empty : value; }
        }

        //标题的字体
        private Font titleFont = new Font("微软雅黑", 10, FontStyle.Regular, GraphicsUnit.Point, 134);
        [Category("外观")]
        [DefaultValue(typeof(Font), "微软雅黑,10F,0,3,134")]
        [Description("标题的字体")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Font TitleFont
        {
            get { return titleFont; }
            // The replaced font is disposed, so a Font passed to this setter must not be shared
            // with another control. Assigning the same instance again keeps it as it is.
            set
            {
                // Null is ignored, so a font is always available for MeasureString in OnPaint.
                if (value == null || value == titleFont) return;

                var oldFont = titleFont;
                titleFont = value;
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

        //标题颜色
        private Color titleColor = Color.Black;
        [Category("外观")]
        [DefaultValue(typeof(Color), "0,0,0")]
        [Description("标题的颜色")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color TitleColor
        {
            get { return titleColor; }
            set { titleColor = value; }
        }

        //文本偏移量
        private Padding textPadding = Padding.Empty;
        [Description("文本的位置的偏移量")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DefaultValue(typeof(Padding), "0,0,0,0")]
        [Category("外观")]
        public Padding TextPadding
        {
            get { return textPadding; }
            set { textPadding = value; }
        }

        //文本信息
        private string myText = string.Empty;
        [Category("外观")]
        [DefaultValue("")]
        [Description("文本信息")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public string MyText
        {
            get { return myText; }
            // Null and empty both become an empty string, which is skipped at paint time.
            set { myText = string.IsNullOrEmpty(value) ? string.Empty : value; }
        }

        //文本的字体
        private Font myTextFont = new Font("微软雅黑", 10, FontStyle.Regular, GraphicsUnit.Point, 134);
        [Description("文本的字体")]
        [Category("外观")]
        [DefaultValue(typeof(Font), "微软雅黑,10F,0,3,134")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Font MyTextFont
        {
            get { return myTextFont; }
            set
            {
                if (value == null || value == myTextFont) return;

                var oldMyTextFont = myTextFont;
                myTextFont = value;
                if (oldMyTextFont != null)
                {
                    try
                    {
                        oldMyTextFont.Dispose();
                    }
                    catch { }
                }
            }
        }

        //文本颜色
        private Color myTextColor = Color.Black;
        [Category("外观")]
        [DefaultValue(typeof(Color), "0,0,0")]
        [Description("文本的颜色")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public Color MyTextColor
        {
            get { return myTextColor; }
            set { myTextColor = value; }
        }

        /// <summary>
        /// 绘制文本信息的竖直位置的枚举
        /// </summary>
        private TextAlign textAlign;
        [Description("获取或设置文本信息竖直位置枚举")]
        [Category("外观")]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public TextAlign TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; }
        }

        //绘制的文本信息是否水平居中，默认为false
        //如果该字段值为true，则忽略titlePadding和textPadding属性
        private bool isHCenter = false;
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Description("文本信息是否水平居中")]
        [Category("外观")]
        public bool IsHCenter
        {
            get { return isHCenter; }
            set { isHCenter = value; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public TitleValuePanel()
        {
            // With UserPaint, AllPaintingInWmPaint and DoubleBuffer set together, background and
            // text are drawn into a single buffer, which avoids flicker on frequent updates.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);


                //为了复制方便，就不定义成常量了
                SizeF titleSizeF = SizeF.Empty;
                PointF titlePointF = PointF.Empty;
                //绘制标题
                if (!string.IsNullOrEmpty(title))
                {
                    titleSizeF = e.Graphics.MeasureString(this.title, this.titleFont);
                    // A TextAlign value outside these three cases leaves the point at 0,0.
                    switch (textAlign)
                    {
                        case TextAlign.Center:
                            titlePointF.X = this.Padding.Left + this.titlePadding.Left;
                            // The vertical centre is shifted down by the top paddings and up by
                            // the bottom ones. For example, Height 40, text 20, Padding.Top 4 and
                            // titlePadding.Bottom 2 give 10+4-2=12.
                            titlePointF.Y = (this.Height - titleSizeF.Height) / 2
                                            + this.Padding.Top - this.Padding.Bottom
                                            + this.titlePadding.Top - this.titlePadding.Bottom;
                            break;
                        case TextAlign.Top:
                            titlePointF.X = this.Padding.Left + this.titlePadding.Left;
                            titlePointF.Y = this.Padding.Top + this.titlePadding.Top;
                            break;
                        case TextAlign.Bottom:
                            titlePointF.X = this.Padding.Left + this.titlePadding.Left;
                            titlePointF.Y = this.Height - titleSizeF.Height - this.Padding.Bottom - this.titlePadding.Bottom;
                            break;
                    }
                }


                SizeF mytextSizeF = SizeF.Empty;
                PointF mytextPointF = PointF.Empty;
                //绘制文本信息
                if (!string.IsNullOrEmpty(myText))
                {
                    mytextSizeF = e.Graphics.MeasureString(this.myText, this.myTextFont);
                    switch (textAlign)
                    {
                        case TextAlign.Center:
                            // The value starts after the measured title width plus both horizontal
                            // title paddings. With no title, titleSizeF is empty, so the value
                            // starts at the left padding.
                            mytextPointF.X = this.Padding.Left + titleSizeF.Width + this.titlePadding.Left + this.titlePadding.Right + this.textPadding.Left;
                            mytextPointF.Y = (this.Height - mytextSizeF.Height) / 2
                                            + this.Padding.Top - this.Padding.Bottom
                                            + this.textPadding.Top - this.textPadding.Bottom;
                            break;
                        case TextAlign.Top:
                            mytextPointF.X = this.Padding.Left + titleSizeF.Width + this.titlePadding.Left + this.titlePadding.Right + this.textPadding.Left;
                            mytextPointF.Y = this.Padding.Top + this.textPadding.Top;
                            break;
                        case TextAlign.Bottom:
                            mytextPointF.X = this.Padding.Left + titleSizeF.Width + this.titlePadding.Left + this.titlePadding.Right + this.textPadding.Left;
                            mytextPointF.Y = this.Height - mytextSizeF.Height - this.Padding.Bottom - this.textPadding.Bottom;
                            break;
                    }
                }

                //设置水平居中的时候....
                if (this.isHCenter)
                {
                    // The title and value are centred as one block, ignoring Padding.Left and the
                    // title paddings. For example, Width 300, title 60, value 100 and
                    // textPadding.Left 10 put the title at X=65 and the value at X=135.
                    titlePointF.X = (this.Width - (titleSizeF.Width + mytextSizeF.Width + this.textPadding.Left)) / 2;
                    mytextPointF.X = titlePointF.X + titleSizeF.Width + textPadding.Left;
                }


                if (!string.IsNullOrEmpty(title))
                {
                    using (SolidBrush brush = new SolidBrush(this.titleColor))
                    {
                        e.Graphics.DrawString(this.title,
                                              this.titleFont,
                                              brush,
                                              titlePointF);
                    }
                }

                if (!string.IsNullOrEmpty(myText))
                {
                    using (SolidBrush brush = new SolidBrush(this.myTextColor))
                    {
                        e.Graphics.DrawString(this.myText,
                                              this.myTextFont,
                                              brush,
                                              mytextPointF);
                    }
                }
            }
            catch (Exception ex)
            {
                // Paint errors are logged and swallowed, so a bad font or size cannot bring down
                // the display loop.
                LogWriter.WriteErrLog(ex);
            }
        }
    }
}
