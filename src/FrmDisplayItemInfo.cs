/*
 * Shows the sale's most recent item on the secondary screen, with its name, price and picture in
 * picItem and its price, quantity and amount in three text panels, plus the sale total. ShowItems
 * reads the item's string array by position: index 0 goes to SpecBll.FindItemPic, 1 is the name,
 * and 3, 4 and 5 are the price, quantity and amount.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ViceDisplay.Properties;

namespace ViceDisplay {
    /// <summary>
    /// 商品信息副屏: the last item of the sale with its picture and amounts, and the sale's total.
    /// </summary>
    public partial class FrmDisplayItemInfo : FrmDisplayBase {
        public FrmDisplayItemInfo(Screen screen)
            : base(screen) {
            InitializeComponent();
            // Integer division: a 1024-wide form gives a 341-pixel left panel.
            this.plLeft.Width = this.Width / 3;
            this.picItem.DefImage = Resources.no_pic;
        }

        protected override void ShowItems(List<string[]> items) {
            // An empty list becomes six empty strings, so every index read below exists and the
            // display blanks.
            string[] item = items.Count > 0 ? items[items.Count - 1] : new string[] { "", "", "", "", "", "" };
            this.picItem.ItemName = item[1];
            this.picItem.Price = item[3];
            this.picItem.ItemPicPath = SpecBll.FindItemPic(item[0]);
            this.tvpPrice.MyText = item[3];
            this.tvpQty.MyText = item[4];
            this.tvpAmt.MyText = item[5];
            this.plLeft.Invalidate(true);
        }

        protected override void ShowTotal(string qty, string amount) {
            this.tvpTotal.MyText = amount;
            this.tvpTotal.Invalidate();
        }
    }
}
