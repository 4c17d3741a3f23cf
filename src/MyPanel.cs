using System.Windows.Forms;

namespace ViceDisplay
{
    /// <summary>
    /// A panel with double-buffered user painting and no other added behaviour.
    /// </summary>
    public class MyPanel : Panel
    {
        public MyPanel()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }
    }
}
