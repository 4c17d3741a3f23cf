using System;
using System.Drawing;

namespace ViceDisplay
{
    /// <summary>
    /// 文本绘制样式: width, font, brush, format and vertical place of one painted text.
    /// </summary>
    public class TextStyle : IDisposable
    {
        /// <summary>
        /// A share of the free width when IsPercent, else pixels.
        /// </summary>
        public float Width { get; set; }

        public bool IsPercent { get; set; }

        public Font TextFont { get; set; }

        public Brush FontBrush { get; set; }

        public StringFormat TextFormat { get; set; }

        public TextAlign Align { get; set; }

        public void Dispose()
        {
            if (TextFont != null)
            {
                TextFont.Dispose();
                TextFont = null;
            }
            if (FontBrush != null)
            {
                FontBrush.Dispose();
                FontBrush = null;
            }
            if (TextFormat != null)
            {
                TextFormat.Dispose();
                TextFormat = null;
            }
        }
    }
}
