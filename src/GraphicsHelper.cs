/*
 * Builds a closed rounded-rectangle GraphicsPath for a RectangleF, adding a quarter arc at each
 * corner and a straight edge between them, clockwise from the top-left corner.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ViceDisplay
{
    /// <summary>
    /// 处理矩形和圆角矩形
    /// </summary>
    public class GraphicsHelper
    {
        /// <summary>
        /// 生成圆角矩形
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="radius"></param>
        /// <returns></returns>
        public static GraphicsPath GetGraphicsPath(RectangleF rect, int radius)
        {
            GraphicsPath path = new GraphicsPath();
            // radius is passed as both width and height of each arc's bounding square, and the
            // start angles 180, 270, 0 and 90 trace the top-left, top-right, bottom-right and
            // bottom-left corners in turn.
            path.AddArc(rect.Left, rect.Top, radius, radius, 180, 90);
            path.AddLine(rect.Left + radius, rect.Top, rect.Right - radius, rect.Top);
            path.AddArc(rect.Right - radius, rect.Top, radius, radius, 270, 90);
            path.AddLine(rect.Right, rect.Top + radius, rect.Right, rect.Bottom - radius);
            path.AddArc(rect.Right - radius, rect.Bottom - radius, radius, radius, 0, 90);
            path.AddLine(rect.Right - radius, rect.Bottom, rect.Left + radius, rect.Bottom);
            path.AddArc(rect.Left, rect.Bottom - radius, radius, radius, 90, 90);
            path.AddLine(rect.Left, rect.Bottom - radius, rect.Left, rect.Top + radius);
            // Closes the figure so the left edge joins back to the first arc, making the path
            // fillable as one shape.
            path.CloseAllFigures();
            return path;            
        }
    }
}
