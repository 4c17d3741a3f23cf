/*
 * Lays out a row of text items from left to right inside a clip rectangle and draws each one, with
 * an optional affix text right after it. Widths are settled in two passes. The first pass sums the
 * fixed widths. The second gives each percentage item a fraction of what remains, then advances x
 * by that item's full share.
 */
using System.Collections.Generic;
using System.Drawing;

namespace ViceDisplay
{
    /// <summary>
    /// 绘制模式 调用此类进行自重绘制
    /// 为什么需要自定义绘制功能？因为许多的属性Api无法设置，调用此类代码
    /// 可完成自定义绘制过程，该类已实现完整成熟的绘制过程
    /// 
    /// 刷新UI调用此类重绘
    /// </summary>
    public static class PaintFunc
    {
        /// <summary>
        /// 重绘指定Graphics
        /// </summary>
        /// <param name="Graphics">要求重绘的Graphics</param>
        /// <param name="ignoreWidth">忽略掉开头的字符所占的宽度</param>
        /// <param name="ClipRectangle">重绘区域</param>
        /// <param name="listModel">重绘模型</param>
        /// <param name="foreColor">   全局默认文本 你也可以不传递全局文本颜色而采用每个文本单独颜色</param>
        public static void RePaint(Graphics Graphics, float ignoreWidth, Rectangle ClipRectangle, List<PaintModel> listModel, Color foreColor)
        {
            //ignoreWidth忽略掉开头的字符所占的宽度
            float x = 0;
            // x starts at 0 rather than ClipRectangle.X, so items are placed from the graphics
            // origin; ignoreWidth shifts the start and shrinks the width shared out.
            float availableWidth = ClipRectangle.Width;
            if (ignoreWidth > 0)
            {
                x += ignoreWidth;
                availableWidth -= ignoreWidth;
            }
            float alwaysWidth = 0;//基于窗体模式绘制加起来的宽度之和
            // Fixed widths are summed first; percentage items share what remains. With clip 500,
            // ignoreWidth 20 and fixed 180, an IsPercent item with Width 0.5 gets (480 - 180) * 0.5
            // = 150.
            foreach (PaintModel item in listModel)
            {
                if (!item.TextStyle.IsPercent)
                    alwaysWidth += item.TextStyle.Width;
            }
            SolidBrush foreBrush = null;
            // Black means no override, and each item uses its own FontBrush; any other colour
            // builds one shared brush, disposed after the loop.
            if (foreColor != Color.Black)
                foreBrush = new SolidBrush(foreColor);
            RectangleF textRect =  new RectangleF();
            float textWidth = 0;
            RectangleF affixRect = new RectangleF();
            foreach (PaintModel item in listModel)
            {
                //计算文本绘制区域
                if (item.TextStyle.IsPercent)
                    textWidth = (availableWidth - alwaysWidth) * item.TextStyle.Width;//基于布局模式绘制
                else
                    textWidth = item.TextStyle.Width;

                // The affix width comes out of the item's share. With a share of 150 and an affix
                // 40 wide, the text gets 110, the affix sits at x + 110, and x advances by 40 +
                // 110 = 150.
                if (item.AffixModel != null)
                    textWidth -= item.AffixModel.TextStyle.Width;

                //绘制主文本
                switch (item.TextStyle.Align)
                {
                    // ClipRectangle is integer, so Height / 2 truncates: at height 41 the top band
                    // is 21 tall starting 2 below Y, and the bottom band is 20 tall starting 19
                    // below Y.
                    case TextAlign.Top:
                        textRect = new RectangleF(x, ClipRectangle.Y + 2, textWidth - item.PaddingRight, ClipRectangle.Height - (ClipRectangle.Height / 2));
                        break;
                    case TextAlign.Bottom:
                        textRect = new RectangleF(x, ClipRectangle.Y + ClipRectangle.Height - ClipRectangle.Height / 2 - 2, textWidth - item.PaddingRight, ClipRectangle.Height / 2);
                        break;
                    default:
                        // PaddingRight narrows only the text rectangle; x still advances by the
                        // full textWidth, so right-aligned text stops short of the next item.
                        textRect = new RectangleF(x, ClipRectangle.Y, textWidth - item.PaddingRight, ClipRectangle.Height);
                        break;
                }
                Graphics.DrawString(item.Text, item.TextStyle.TextFont, foreBrush != null ? foreBrush : item.TextStyle.FontBrush, textRect, item.TextStyle.TextFormat);
                //绘制附属文本
                if (item.AffixModel != null)
                {
                    // The affix fills the width carved out for it, right after the main text's share.
                    affixRect = new RectangleF(x + textWidth, textRect.Y, item.AffixModel.TextStyle.Width, textRect.Height);
                    Graphics.DrawString(item.AffixModel.Text, item.AffixModel.TextStyle.TextFont, item.AffixModel.TextStyle.FontBrush, affixRect, item.AffixModel.TextStyle.TextFormat);
                    x += item.AffixModel.TextStyle.Width;
                }
                x += textWidth;//累加已绘制宽度Layout宽度
            }
            if (foreBrush != null)
                foreBrush.Dispose();
        }
    }
}
