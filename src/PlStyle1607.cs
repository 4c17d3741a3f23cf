/*
 * Base class for item-list panel layouts. Derived classes supply fixed sizes, colours and text
 * styles, and this class resolves the font family that those styles use.
 */
using System;
using System.Drawing;
using System.Drawing.Text;

namespace ViceDisplay{
	public abstract class PlStyle1607{
		private string _fontName = string.Empty;

		/// <summary>
		/// Resolved on first read and cached. It searches the installed font families for the
		/// preferred name and falls back to a second family name when that one is absent or the
		/// enumeration fails.
		/// </summary>
		public string FontName {
			get {
				if (string.IsNullOrEmpty(_fontName)) {
					try {
						InstalledFontCollection faces = new InstalledFontCollection();
						FontFamily[] fs = faces.Families;//获取能只读取字体数组
						foreach (FontFamily f in fs) {
							if (f.Name == "微软雅黑") {
								_fontName = "微软雅黑";
								break;
							}
						}
					} catch (Exception ex) {
						LogWriter.WriteErrLog(ex);
					}
					if (string.IsNullOrEmpty(_fontName)) {
						_fontName = "宋体";
					}
				}
				return _fontName;
			}
		}

		public abstract int PlLeftWidth { get; }
		public abstract int PlPay_dgvItems_Row_Height { get; }
		public abstract Color RowSeparatorLineColor { get; }
		public abstract TextStyle DgvItems_ItemIndex_Style { get; }
		public abstract TextStyle DgvItems_ItemName_Style { get; }
		public abstract TextStyle DgvItems_ItemNameAffix_Style { get; }
		public abstract TextStyle DgvItems_ItemPrice_Style { get; }
		public abstract TextStyle DgvItems_ItemQty_Style { get; }
		public abstract TextStyle DgvItems_ItemAmt_Style { get; }
		public abstract int PlPay_plTotal_Height { get; }
		public abstract TextStyle PlPay_plTotal_Title_Style { get; }
		public abstract TextStyle PlTotal_Amt_Style { get; }
		public abstract int PlPay_plTitle_Height { get; }
		public abstract TextStyle PlPay_plTitle_Title_Style { get; }
		public abstract TextStyle PlTitle_Amt_Style { get; }
	
	}
}
