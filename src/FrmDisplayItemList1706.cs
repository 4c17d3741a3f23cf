/*
 * Lists every item of the sale in a one-column grid whose cells are painted by hand from each
 * row's Tag, a string array (index 1 name, 2 name affix, 3 price, 4 quantity, 5 amount). The title
 * and total panels paint the quantity and amount that ShowTotal stores. The constructor picks one
 * style by screen width through the overridable CreateStyle. That style supplies the panel sizes,
 * the row height and every text style used in painting.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ViceDisplay {
    /// <summary>
    /// 商品列表副屏: the sale's items on the left, drawn with PaintFunc in a PlStyle1607, the media area
    /// to their right.
    /// </summary>
    public partial class FrmDisplayItemList1706 : FrmDisplayBase {
        /// <summary>
        /// PlStyle hands out one cached TextStyle per column; the models that hold them are never
        /// disposed, or the style's font would die.
        /// </summary>
        private PlStyle1607 _style;
        /// <summary>
        /// The last totals, kept for the paint handlers; they start empty so the panels can paint
        /// before ShowTotal runs.
        /// </summary>
        private string _qty = string.Empty;
        private string _amount = string.Empty;

        public FrmDisplayItemList1706(Screen screen)
            : base(screen) {
            InitializeComponent();
            // CreateStyle is virtual and called here, so a subclass override runs before the
            // subclass's own constructor body and must not rely on its fields.
            _style = CreateStyle(screen.Bounds.Width);
            this.plLeft.Width = _style.PlLeftWidth;
            this.plTitle.Height = _style.PlPay_plTitle_Height;
            this.plTotal.Height = _style.PlPay_plTotal_Height;
            this.dgvItems.RowTemplate.Height = _style.PlPay_dgvItems_Row_Height;
        }

        protected virtual PlStyle1607 CreateStyle(int screenWidth) {
            // Only widths of 1400 and above get the large style; a 1280-wide screen gets the
            // 800X600 one here.
            if (screenWidth >= 1400) {
                return new PlStyle1607_1400X1050();
            }
            return new PlStyle1607_800X600();
        }

        private static PaintModel Model(string text, TextStyle style) {
            PaintModel model = new PaintModel();
            model.Text = text;
            model.TextStyle = style;
            return model;
        }

        protected override void ShowItems(List<string[]> items) {
            // The rows are rebuilt on each call. The cells hold no values, because
            // dgvItems_CellPainting draws from each row's Tag.
            this.dgvItems.Rows.Clear();
            foreach (string[] item in items) {
                int index = this.dgvItems.Rows.Add();
                this.dgvItems.Rows[index].Tag = item;
                this.dgvItems.Rows[index].Height = _style.PlPay_dgvItems_Row_Height;
            }
            // The newest rows show when the rows outrun the panel.
            int shown = this.dgvItems.DisplayRectangle.Height / _style.PlPay_dgvItems_Row_Height;
            // Example: a 600-pixel display area with 60-pixel rows shows 10, so 14 items scroll to
            // row 4 and rows 4 to 13 stay visible. The shown > 0 test skips scrolling when no full
            // row fits.
            if (items.Count > shown && shown > 0) {
                this.dgvItems.FirstDisplayedScrollingRowIndex = items.Count - shown;
            }
        }

        protected override void ShowTotal(string qty, string amount) {
            _qty = qty;
            _amount = amount;
            // The totals are painted only in the Paint handlers, so both panels must repaint to
            // show the new values.
            this.plTitle.Invalidate();
            this.plTotal.Invalidate();
        }

        private void dgvItems_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
            // Header cells (negative index) and rows without a string array Tag return with
            // Handled false and keep the grid's own painting.
            string[] item = e.RowIndex < 0 ? null : this.dgvItems.Rows[e.RowIndex].Tag as string[];
            if (item == null) {
                return;
            }
            // The cell is cleared to white, then drawn in two passes: first the 1-based row number
            // and the name with its affix, then the price, quantity and amount.
            e.Graphics.FillRectangle(Brushes.White, e.CellBounds);
            PaintModel name = Model(item[1], _style.DgvItems_ItemName_Style);
            name.AffixModel = Model(item[2], _style.DgvItems_ItemNameAffix_Style);
            List<PaintModel> upper = new List<PaintModel>() { Model((e.RowIndex + 1).ToString(), _style.DgvItems_ItemIndex_Style), name };
            PaintFunc.RePaint(e.Graphics, 0, e.CellBounds, upper, Color.Black);
            List<PaintModel> lower = new List<PaintModel>() {
                Model(item[3], _style.DgvItems_ItemPrice_Style),
                Model(item[4], _style.DgvItems_ItemQty_Style),
                Model(item[5], _style.DgvItems_ItemAmt_Style)
            };
            // This pass gets the index style's width where the first pass gets 0.
            PaintFunc.RePaint(e.Graphics, _style.DgvItems_ItemIndex_Style.Width, e.CellBounds, lower, Color.Black);
            using (Pen pen = new Pen(_style.RowSeparatorLineColor)) {
                e.Graphics.DrawLine(pen, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right, e.CellBounds.Bottom - 1);
            }
            // This stops the grid's default painting, which would otherwise draw over the custom
            // drawing.
            e.Handled = true;
        }

        private void plTitle_Paint(object sender, PaintEventArgs e) {
            List<PaintModel> models = new List<PaintModel>() { Model("数量:", _style.PlPay_plTitle_Title_Style), Model(_qty, _style.PlTitle_Amt_Style) };
            PaintFunc.RePaint(e.Graphics, 0, this.plTitle.ClientRectangle, models, Color.Black);
        }

        private void plTotal_Paint(object sender, PaintEventArgs e) {
            List<PaintModel> models = new List<PaintModel>() { Model("合计:", _style.PlPay_plTotal_Title_Style), Model(_amount, _style.PlTotal_Amt_Style) };
            PaintFunc.RePaint(e.Graphics, 0, this.plTotal.ClientRectangle, models, Color.Black);
        }
    }
}
