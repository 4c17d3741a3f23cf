using System.Drawing;

namespace ViceDisplay
{
    /// <summary>
    /// Style overrides sized for a 1400×1050 customer display; every value not overridden here
    /// comes from PlStyle1607.
    /// </summary>
    public class PlStyle1607_1400X1050 : PlStyle1607
    {
        /// <summary>
        /// Fixed pixel width of the left panel at this resolution.
        /// </summary>
        public override int PlLeftWidth { get { return 350; } }
        /// <summary>
        /// Row height in pixels for the item grid; the 9 and 11 point fonts below are chosen to fit
        /// inside it.
        /// </summary>
        public override int PlPay_dgvItems_Row_Height { get { return 50; } }
        /// <summary>
        /// Returns a field rather than a literal so that one Color value is reused on every call.
        /// </summary>
        public override Color RowSeparatorLineColor { get { return this._rowSeparatorLineColor; } }

        private Color _rowSeparatorLineColor = Color.Gainsboro;

        //ItemIndex
        private TextStyle _dgvItems_ItemIndex_Style;
        /// <summary>
        /// Lazily built and cached, so every caller shares one TextStyle together with its Font,
        /// brush and StringFormat. Callers must not dispose these objects or the next paint will
        /// use a disposed GDI+ resource.
        /// </summary>
        public override TextStyle DgvItems_ItemIndex_Style
        {
            get
            {
                if (_dgvItems_ItemIndex_Style == null)
                {
                    // IsPercent is false, so Width 30 is read as a fixed size, not a fraction.
                    _dgvItems_ItemIndex_Style = new TextStyle()
                    {
                        Width = 30,
                        TextFont = new Font(FontName, 9, FontStyle.Regular, GraphicsUnit.Point, 134),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Top,
                        IsPercent = false,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Center
                        }
                    };
                }
                return _dgvItems_ItemIndex_Style;
            }
        }

        //ItemName
        private TextStyle _dgvItems_ItemName_Style;
        public override TextStyle DgvItems_ItemName_Style
        {
            get
            {
                if (_dgvItems_ItemName_Style == null)
                {
                    // Width 1 together with IsPercent true reads as a fraction, so the name column
                    // would take the full share of the space left over.
                    _dgvItems_ItemName_Style = new TextStyle()
                    {
                        Width = 1,
                        TextFont = new Font(FontName, 11, FontStyle.Regular, GraphicsUnit.Point, 134),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Top,
                        IsPercent = true,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Center
                        }
                    };
                }
                return _dgvItems_ItemName_Style;
            }
        }

        //ItemNameAffix
        private TextStyle _dgvItems_ItemNameAffix_Style;
        public override TextStyle DgvItems_ItemNameAffix_Style
        {
            get
            {
                if (_dgvItems_ItemNameAffix_Style == null)
                {
                    // Bold red 9 point text, right-aligned in a fixed 20 wide slot next to the
                    // name.
                    _dgvItems_ItemNameAffix_Style = new TextStyle()
                    {
                        Width = 20,
                        TextFont = new Font(FontName, 9, FontStyle.Bold, GraphicsUnit.Point, 134),
                        FontBrush = new SolidBrush(Color.Red),
                        Align = TextAlign.Top,
                        IsPercent = false,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Far,
                            LineAlignment = StringAlignment.Center
                        }
                    };
                }
                return _dgvItems_ItemNameAffix_Style;
            }
        }

        //ItemPrice
        private TextStyle _dgvItems_Price_Style;
        public override TextStyle DgvItems_ItemPrice_Style
        {
            get
            {
                if (_dgvItems_Price_Style == null)
                {
                    _dgvItems_Price_Style = new TextStyle()
                    {
                        Width = 0.55f,
                        TextFont = new Font(FontName, 9, FontStyle.Regular, GraphicsUnit.Point, 134),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Bottom,
                        IsPercent = true,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Center
                        }
                    };
                }
                return _dgvItems_Price_Style;
            }
        }

        //ItemQty
        private TextStyle _dgvItems_ItemQty_Style;
        public override TextStyle DgvItems_ItemQty_Style
        {
            get
            {
                if (_dgvItems_ItemQty_Style == null)
                {
                    // A fixed width of 100 for quantity, while price and amount use fractions of
                    // the remaining space.
                    _dgvItems_ItemQty_Style = new TextStyle()
                    {
                        Width = 100,
                        TextFont = new Font(FontName, 9, FontStyle.Regular, GraphicsUnit.Point, 134),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Bottom,
                        IsPercent = false,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Center
                        }
                    };
                }
                return _dgvItems_ItemQty_Style;
            }
        }

        //ItemAmt
        private TextStyle _dgvItems_Amt_Style;
        public override TextStyle DgvItems_ItemAmt_Style
        {
            get
            {
                if (_dgvItems_Amt_Style == null)
                {
                    // LineAlignment Near places the amount at the top of its cell, while the other
                    // columns are centred vertically.
                    _dgvItems_Amt_Style = new TextStyle()
                    {
                        Width = 0.8f,
                        TextFont = new Font(FontName, 11, FontStyle.Regular, GraphicsUnit.Point, 134),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Bottom,
                        IsPercent = true,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Near,
                            LineAlignment = StringAlignment.Near
                        }
                    };
                }
                return _dgvItems_Amt_Style;
            }
        }

        /// <summary>
        /// Height in pixels of the total row; the 15 point title and the 15.25 point amount fonts
        /// must fit inside it.
        /// </summary>
        public override int PlPay_plTotal_Height { get { return 40; } }

        //plTotal_Title
        private TextStyle _plPay_plTotal_Title_Style;
        public override TextStyle PlPay_plTotal_Title_Style
        {
            get
            {
                if (_plPay_plTotal_Title_Style == null)
                {
                    _plPay_plTotal_Title_Style = new TextStyle()
                    {
                        Width = 80,
                        TextFont = new Font(FontName, 15, FontStyle.Regular, GraphicsUnit.Point, 134),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Center,
                        IsPercent = false,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Center
                        }
                    };
                }
                return _plPay_plTotal_Title_Style;
            }
        }

        //plTotal_Amt
        private TextStyle _plTotal_Amt_Style;
        public override TextStyle PlTotal_Amt_Style
        {
            get
            {
                if (_plTotal_Amt_Style == null)
                {
                    // A fraction of 0.9, with bold red text right-aligned so the total stands out
                    // against the black title.
                    _plTotal_Amt_Style = new TextStyle()
                    {
                        Width = 0.9f,
                        TextFont = new Font(FontName, 15.25f, FontStyle.Bold, GraphicsUnit.Point, 134),
                        FontBrush = new SolidBrush(Color.Red),
                        Align = TextAlign.Center,
                        IsPercent = true,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Far,
                            LineAlignment = StringAlignment.Center
                        }
                    };
                }
                return _plTotal_Amt_Style;
            }
        }

        /// <summary>
        /// Height of the title row; its fonts are 10 point, smaller than those of the total row.
        /// </summary>
        public override int PlPay_plTitle_Height { get { return 40; } }

        //plTitle_Title
        private TextStyle _plPay_plTitle_Title_Style;
        public override TextStyle PlPay_plTitle_Title_Style
        {
            get
            {
                if (_plPay_plTitle_Title_Style == null)
                {
                    _plPay_plTitle_Title_Style = new TextStyle()
                    {
                        Width = 90,
                        TextFont = new Font(FontName, 10, FontStyle.Regular, GraphicsUnit.Point, 134),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Center,
                        IsPercent = false,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Center,
                            LineAlignment = StringAlignment.Center
                        }
                    };
                }
                return _plPay_plTitle_Title_Style;
            }
        }

        //plTitle_Amt
        private TextStyle _plTitle_Amt_Style;
        public override TextStyle PlTitle_Amt_Style
        {
            get
            {
                if (_plTitle_Amt_Style == null)
                {
                    // Right-aligned at a 0.8 fraction, which matches the width of the item amount
                    // column.
                    _plTitle_Amt_Style = new TextStyle()
                    {
                        Width = 0.8f,
                        TextFont = new Font(FontName, 10, FontStyle.Regular, GraphicsUnit.Point, 134),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Center,
                        IsPercent = true,
                        TextFormat = new StringFormat()
                        {
                            Alignment = StringAlignment.Far,
                            LineAlignment = StringAlignment.Center
                        }
                    };
                }
                return _plTitle_Amt_Style;
            }
        }
    }
}
