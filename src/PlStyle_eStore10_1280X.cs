/*
 * Supplies the eStore10 layout for a 1280-wide display by overriding sizes, a separator color and
 * text styles inherited from PlStyle1607. Each TextStyle getter builds its style on first access
 * and caches it in a private field, so every later read returns the same instance with the same
 * Font, Brush and StringFormat objects. The item row styles are split by Align: index, name and
 * affix use Top, while price, quantity and amount use Bottom. The total and title panels use
 * Center. A Width is a plain value when IsPercent is false and a fraction when it is true.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ViceDisplay
{
    /// <summary>
    /// eStore10方案
    /// </summary>
    public class PlStyle_eStore10_1280X : PlStyle1607
    {
        /// <summary>
        /// 左边框的宽度
        /// </summary>
        public override int PlLeftWidth
        {
            // Constant value; nothing is cached or computed here, unlike the style getters below.
            get { return 380; }
        }

        /// <summary>
        /// 商品行高
        /// </summary>
        public override int PlPay_dgvItems_Row_Height
        {
            // Constant height of 50 for each item row, the space shared by that row's Top and
            // Bottom styles.
            get { return 50; }
        }

        /// <summary>
        /// 商品行间隔线的颜色
        /// </summary>
        private Color _rowSeparatorLineColor = Color.Gainsboro;
        /// <summary>
        /// Read-only override backed by a field initialised to Gainsboro; nothing in this class
        /// writes the field, so the color stays fixed for the object's lifetime.
        /// </summary>
        public override Color RowSeparatorLineColor
        {
            get { return _rowSeparatorLineColor; }
        }

        /// <summary>
        /// 商品序号样式
        /// </summary>
        private TextStyle _dgvItems_ItemIndex_Style = null;
        /// <summary>
        /// Index column: fixed Width 30 with IsPercent false, 9pt regular black text centered both
        /// ways, in the Top slot.
        /// </summary>
        public override TextStyle DgvItems_ItemIndex_Style
        {
            get 
            {
                // The null check makes creation lazy: the style and its font, brush and format are
                // built once, on the first read, and reused on every read after that.
                if(_dgvItems_ItemIndex_Style == null)
                {
                    // Styles with IsPercent set have Width at most 1 (1, 0.6, 0.8, 0.9). The others
                    // use larger plain values from 20 to 100.
                    _dgvItems_ItemIndex_Style = new TextStyle()
                    {
                        Width = 30f,
                        TextFont = new System.Drawing.Font(FontName, 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        Align = TextAlign.Top,
                        IsPercent = false,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Center,
                        },

                    };
                }
                // Always the cached instance, so a caller that changes its properties changes them
                // for every later caller too.
                return _dgvItems_ItemIndex_Style; 
            }
        }

        /// <summary>
        /// 商品名称样式
        /// </summary>
        private TextStyle _dgvItems_ItemName_Style = null;
        /// <summary>
        /// The name uses an 11pt font, larger than the 9pt index and affix in the same slot, and is
        /// near-aligned and vertically centered.
        /// </summary>
        public override TextStyle DgvItems_ItemName_Style
        {
            get 
            {
                if(_dgvItems_ItemName_Style == null)
                {
                    // The name takes Width 1 with IsPercent set, in the Top slot of the row
                    // alongside the index and the affix.
                    _dgvItems_ItemName_Style = new TextStyle()
                    {
                        Width = 1f,
                        TextFont = new System.Drawing.Font(FontName, 11f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        Align = TextAlign.Top,
                        IsPercent = true,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Center,
                        },

                    };
                }
                return _dgvItems_ItemName_Style;
            }
        }

        /// <summary>
        /// 商品名称附件样式
        /// </summary>
        private TextStyle _dgvItems_ItemNameAffix_Style = null;
        /// <summary>
        /// Affix text is bold red 9pt, far-aligned within a fixed Width of 20, the smallest fixed
        /// width in this class.
        /// </summary>
        public override TextStyle DgvItems_ItemNameAffix_Style
        {
            get 
            {
                if(_dgvItems_ItemNameAffix_Style == null)
                {
                    _dgvItems_ItemNameAffix_Style = new TextStyle()
                    {
                        Width = 20f,
                        TextFont = new System.Drawing.Font(FontName, 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red),
                        Align = TextAlign.Top,
                        IsPercent = false,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Far,
                            LineAlignment = StringAlignment.Center,
                        },

                    };
                }
                return _dgvItems_ItemNameAffix_Style; 
            }
        }

        /// <summary>
        /// 商品单价
        /// </summary>
        private TextStyle _dgvItems_Price_Style = null;
        /// <summary>
        /// The font family here is a literal string rather than FontName, so this style does not
        /// follow whatever FontName returns; Width 0.6 with IsPercent set, in the Bottom slot.
        /// </summary>
        public override TextStyle DgvItems_ItemPrice_Style
        {
            get 
            {
                if(_dgvItems_Price_Style == null)
                {
                    _dgvItems_Price_Style = new TextStyle()
                    {
                        Width = 0.6f,
                        TextFont = new System.Drawing.Font("微软雅黑", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        Align = TextAlign.Bottom,
                        IsPercent = true,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Center,
                        },

                    };
                }
                return _dgvItems_Price_Style;
            }
        }

        /// <summary>
        /// 商品数量
        /// </summary>
        private TextStyle _dgvItems_ItemQty_Style = null;
        /// <summary>
        /// Quantity takes a fixed Width of 100 with IsPercent false, the largest fixed width in
        /// this class, near-aligned and vertically centered in the Bottom slot.
        /// </summary>
        public override TextStyle DgvItems_ItemQty_Style
        {
            get
            {
                if(_dgvItems_ItemQty_Style == null)
                {
                    _dgvItems_ItemQty_Style = new TextStyle()
                    {
                        Width = 100f,
                        TextFont = new System.Drawing.Font(FontName, 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        Align = TextAlign.Bottom,
                        IsPercent = false,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Center,
                        },

                    };
                }
                return _dgvItems_ItemQty_Style;
            }
        }

        /// <summary>
        /// 商品金额
        /// </summary>
        private TextStyle _dgvItems_Amt_Style = null;
        /// <summary>
        /// Amount is the only style in this class with LineAlignment Near, so its text sits at the
        /// top of its area instead of being vertically centered; 11pt, Width 0.8 with IsPercent
        /// set.
        /// </summary>
        public override TextStyle DgvItems_ItemAmt_Style
        {
            get 
            {
                if(_dgvItems_Amt_Style == null)
                {
                    _dgvItems_Amt_Style = new TextStyle()
                    {
                        Width = 0.8f,
                        TextFont = new System.Drawing.Font(FontName, 11f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        Align = TextAlign.Bottom,
                        IsPercent = true,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Near,
                        },

                    };
                }
                return _dgvItems_Amt_Style;
            }
        }

        /// <summary>
        /// 总计的高度
        /// </summary>
        public override int PlPay_plTotal_Height
        {
            // Same constant 40 as PlPay_plTitle_Height, so the total and title panels have equal
            // height.
            get { return 40; }
        }

        /// <summary>
        /// 总计标题样式
        /// </summary>
        private TextStyle _plPay_plTotal_Title_Style = null;
        /// <summary>
        /// Total caption: fixed Width 80, 15pt regular black, centered both ways in the Center
        /// slot.
        /// </summary>
        public override TextStyle PlPay_plTotal_Title_Style
        {
            get 
            {
                if(_plPay_plTotal_Title_Style == null)
                {
                    _plPay_plTotal_Title_Style = new TextStyle()
                    {
                        Width = 80f,
                        TextFont = new System.Drawing.Font(FontName, 15f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        Align = TextAlign.Center,
                        IsPercent = false,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Center,
                        },

                    };
                }
                return _plPay_plTotal_Title_Style; 
            }
        }

        /// <summary>
        /// 总计金额样式
        /// </summary>
        private TextStyle _plTotal_Amt_Style = null;
        /// <summary>
        /// Total amount: 15.25pt bold red, far-aligned, Width 0.9 with IsPercent set; the affix is
        /// the only other red style here.
        /// </summary>
        public override TextStyle PlTotal_Amt_Style
        {
            get 
            {
                if(_plTotal_Amt_Style == null)
                {
                    _plTotal_Amt_Style = new TextStyle()
                    {
                        Width = 0.9f,
                        TextFont = new System.Drawing.Font(FontName, 15.25f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Red),
                        Align = TextAlign.Center,
                        IsPercent = true,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Far,
                            LineAlignment = StringAlignment.Center,
                        },

                    };
                }
                return _plTotal_Amt_Style;
            }
        }

        /// <summary>
        /// 标题高度
        /// </summary>
        public override int PlPay_plTitle_Height
        {
            // Constant 40, matching the total panel height above.
            get { return 40; }
        }

        /// <summary>
        /// 标题名称样式
        /// </summary>
        private TextStyle _plPay_plTitle_Title_Style = null;
        /// <summary>
        /// Title caption: fixed Width 90, 10pt regular black, centered both ways.
        /// </summary>
        public override TextStyle PlPay_plTitle_Title_Style
        {
            get 
            {
                if(_plPay_plTitle_Title_Style == null)
                {
                    _plPay_plTitle_Title_Style = new TextStyle()
                    {
                        Width = 90f,
                        TextFont = new System.Drawing.Font(FontName, 10f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        Align = TextAlign.Center,
                        IsPercent = false,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Center,
                        },

                    };
                }
                return _plPay_plTitle_Title_Style; 
            }
        }

        /// <summary>
        /// 标题金额样式
        /// </summary>
        private TextStyle _plTitle_Amt_Style = null;
        public override TextStyle PlTitle_Amt_Style
        {
            // Uses 10pt, the same size as the title caption, so both texts in the title panel
            // share one font size.
            get 
            {
                if(_plTitle_Amt_Style == null)
                {
                    // Same Width and IsPercent as the item amount, but with centered line alignment
                    // and far-side text.
                    _plTitle_Amt_Style = new TextStyle()
                    {
                        Width = 0.8f,
                        TextFont = new System.Drawing.Font(FontName, 10f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black),
                        Align = TextAlign.Center,
                        IsPercent = true,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Far,
                            LineAlignment = StringAlignment.Center,
                        },

                    };
                }
                return _plTitle_Amt_Style;
            }
        }

    }
}
