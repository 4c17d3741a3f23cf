using System.Windows.Forms;

namespace ViceDisplay {
    /// <summary>
    /// 默认副屏: the media area large, the ticker, and the sale's qty and amount.
    /// </summary>
    public partial class FrmDisplay1706 : FrmDisplayBase {
        public FrmDisplay1706(Screen screen)
            : base(screen) {
            InitializeComponent();
            this.tvpQty.Width = this.Width / 2;
            if (Setting.IsFullScreenPlay) {
                this.plTotal.Visible = false;
                this.plBottom.Visible = false;
            }
        }

        protected override void ShowTotal(string qty, string amount) {
            this.tvpQty.MyText = qty;
            this.tvpAmt.MyText = amount;
            this.tvpQty.Invalidate();
            this.tvpAmt.Invalidate();
        }
    }
}
