/*
 * Supplies one concrete set of panel measurements and text styles for PlStyle1607. Integer
 * properties return constants. Each TextStyle is built on first access, cached in its private
 * field and returned as the same instance afterwards, so its Font, brush and StringFormat are
 * created once per style object. All fonts use the base FontName, so the first style read also
 * triggers the font search.
 */
using System.Drawing;
using System.Drawing.Text;

namespace ViceDisplay{
	public class PlStyle1607_800X600 : PlStyle1607 {

		/// <summary>
		/// Lazily filled caches: null means the matching style has not been built yet.
		/// </summary>
		private TextStyle _dgvItems_ItemIndex_Style = null;
		private TextStyle _dgvItems_ItemName_Style = null;
		private TextStyle _dgvItems_ItemNameAffix_Style = null;
		private TextStyle _dgvItems_Price_Style = null;
		private TextStyle _dgvItems_ItemQty_Style = null;
		private TextStyle _dgvItems_Amt_Style = null;

		private TextStyle _plPay_plTotal_Title_Style = null;
		private TextStyle _plTotal_Amt_Style = null;

		private TextStyle _plPay_plTitle_Title_Style = null;
		private TextStyle _plTitle_Amt_Style = null;

		/// <summary>
		/// The separator colour is fixed at construction rather than built lazily.
		/// </summary>
		private Color _rowSeparatorLineColor = Color.Gainsboro;

		public override int PlLeftWidth {
			get { return 245; }
		}

		public override int PlPay_dgvItems_Row_Height {
			get { return 50; }
		}

		public override Color RowSeparatorLineColor {
			get { return this._rowSeparatorLineColor; }
		}

		public override TextStyle DgvItems_ItemIndex_Style {
			get {
				if (_dgvItems_ItemIndex_Style == null) {
					// Styles with IsPercent false use whole-number Width values (20 to 90), while
					// those with IsPercent true use values up to 1 (1, 0.45, 0.55, 0.9, 0.8). How
					// Width is applied is decided by TextStyle.
					_dgvItems_ItemIndex_Style = new TextStyle() {
						Width = 30,
						TextFont = new Font(FontName, 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
						FontBrush = new SolidBrush(Color.Black),
						Align = TextAlign.Top,
						IsPercent = false,
						TextFormat = new StringFormat() {
							Alignment = StringAlignment.Center,
							LineAlignment = StringAlignment.Center
						}
					};
				}
				return _dgvItems_ItemIndex_Style;
			}
		}

		public override TextStyle DgvItems_ItemName_Style {
			get {
				if (_dgvItems_ItemName_Style == null) {
					// The item name is the only list style with Width 1 and an 11-point font,
					// aligned Near within its box.
					_dgvItems_ItemName_Style = new TextStyle() {
						Width = 1,
						TextFont = new Font(FontName, 11, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
						FontBrush = new SolidBrush(Color.Black),
						Align = TextAlign.Top,
						IsPercent = true,
						TextFormat = new StringFormat() {
							Alignment = StringAlignment.Near,
							LineAlignment = StringAlignment.Center
						}
					};
				}
				return _dgvItems_ItemName_Style;
			}
		}

		public override TextStyle DgvItems_ItemNameAffix_Style {
			get {
				if (_dgvItems_ItemNameAffix_Style == null) {
					// The name affix is bold red, 9 point, aligned Far with a fixed width of 20.
					_dgvItems_ItemNameAffix_Style = new TextStyle() {
						Width = 20,
						TextFont = new Font(FontName, 9, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134))),
						FontBrush = new SolidBrush(Color.Red),
						Align = TextAlign.Top,
						IsPercent = false,
						TextFormat = new StringFormat() {
							Alignment = StringAlignment.Far,
							LineAlignment = StringAlignment.Center
						}
					};
				}
				return _dgvItems_ItemNameAffix_Style;
			}
		}

		public override TextStyle DgvItems_ItemPrice_Style {
			get {
				if (_dgvItems_Price_Style == null) {
					// Price and amount both sit on the Bottom line; their widths, 0.45 and 0.55,
					// add up to 1.0.
					_dgvItems_Price_Style = new TextStyle() {
						Width = 0.45f,
						TextFont = new Font(FontName, 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
						FontBrush = new SolidBrush(Color.Black),
						Align = TextAlign.Bottom,
						IsPercent = true,
						TextFormat = new StringFormat() {
							Alignment = StringAlignment.Near,
							LineAlignment = StringAlignment.Center
						}
					};
				}
				return _dgvItems_Price_Style;
			}
		}

		public override TextStyle DgvItems_ItemQty_Style {
			get {
				if (_dgvItems_ItemQty_Style == null) {
					// Quantity also sits on the Bottom line, but with a fixed width of 50.
					_dgvItems_ItemQty_Style = new TextStyle() {
						Width = 50,
						TextFont = new Font(FontName, 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
						FontBrush = new SolidBrush(Color.Black),
						Align = TextAlign.Bottom,
						IsPercent = false,
						TextFormat = new StringFormat() {
							Alignment = StringAlignment.Near,
							LineAlignment = StringAlignment.Center
						}
					};
				}
				return _dgvItems_ItemQty_Style;
			}
		}

		public override TextStyle DgvItems_ItemAmt_Style {
			get {
				if (_dgvItems_Amt_Style == null) {
					_dgvItems_Amt_Style = new TextStyle() {
						Width = 0.55f,
						TextFont = new Font(FontName, 11, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
						FontBrush = new SolidBrush(Color.Black),
						Align = TextAlign.Bottom,
						IsPercent = true,
						TextFormat = new StringFormat() {
							Alignment = StringAlignment.Near,
							LineAlignment = StringAlignment.Center
						}
					};
				}
				return _dgvItems_Amt_Style;
			}
		}

		/// <summary>
		/// The total panel and the title panel are both 35 high.
		/// </summary>
		public override int PlPay_plTotal_Height {
			get { return 35; }
		}

		public override TextStyle PlPay_plTotal_Title_Style {
			get {
				if (_plPay_plTotal_Title_Style == null) {
					// The total title is 15 point and centred both ways in a fixed width of 80.
					_plPay_plTotal_Title_Style = new TextStyle() {
						Width = 80,
						TextFont = new Font(FontName, 15, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
						FontBrush = new SolidBrush(Color.Black),
						Align = TextAlign.Center,
						IsPercent = false,
						TextFormat = new StringFormat() {
							Alignment = StringAlignment.Center,
							LineAlignment = StringAlignment.Center
						}
					};
				}
				return _plPay_plTotal_Title_Style;
			}
		}

		public override TextStyle PlTotal_Amt_Style {
			get {
				if (_plTotal_Amt_Style == null) {
					// The total amount is 15.25-point bold red, aligned Far (right) within its 0.9
					// width.
					_plTotal_Amt_Style = new TextStyle() {
						Width = 0.9f,
						TextFont = new Font(FontName, 15.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134))),
						FontBrush = new SolidBrush(Color.Red),
						Align = TextAlign.Center,
						IsPercent = true,
						TextFormat = new StringFormat() {
							Alignment = StringAlignment.Far,
							LineAlignment = StringAlignment.Center,
						}
					};
				}
				return _plTotal_Amt_Style;
			}
		}


		public override int PlPay_plTitle_Height {
			get { return 35; }
		}

		public override TextStyle PlPay_plTitle_Title_Style {
			get {
				if (_plPay_plTitle_Title_Style == null) {
					// The title caption uses a fixed width of 90 at 10 point, centred.
					_plPay_plTitle_Title_Style = new TextStyle() {
						Width = 90,
						TextFont = new Font(FontName, 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
						FontBrush = new SolidBrush(Color.Black),
						Align = TextAlign.Center,
						IsPercent = false,
						TextFormat = new StringFormat() {
							Alignment = StringAlignment.Center,
							LineAlignment = StringAlignment.Center
						}
					};
				}
				return _plPay_plTitle_Title_Style;
			}
		}

		public override TextStyle PlTitle_Amt_Style {
			get {
				if (_plTitle_Amt_Style == null) {
					// The title amount is 10 point and aligned Far within its 0.8 width.
					_plTitle_Amt_Style = new TextStyle() {
						Width = 0.8f,
						TextFont = new Font(FontName, 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
						FontBrush = new SolidBrush(Color.Black),
						Align = TextAlign.Center,
						IsPercent = true,
						TextFormat = new StringFormat() {
							Alignment = StringAlignment.Far,
							LineAlignment = StringAlignment.Center,

						}
					};
				}
				return _plTitle_Amt_Style;
			}
		}

	}
}
