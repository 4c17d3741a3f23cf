/*
 * Supplies a fixed set of layout sizes and text styles for the customer display, overriding the
 * matching members of PlStyle1607. The integer overrides return constants. The TextStyle overrides
 * each fill their own private field on the first get and return that same cached instance on every
 * later call. The styles fall into three groups: the item list columns (index, name, name affix,
 * price, quantity, amount), the paid total panel (title and amount) and the receivable total panel
 * (title and amount). Because each instance is shared, any change a caller makes to a returned
 * style's properties is seen by every later reader.
 */
using System.Drawing;

namespace ViceDisplay
{
    /// <summary>
    /// 10吋正式客显样式
    /// </summary>
    public class PlStyle_eStore10_800X : PlStyle1607
    {
        //列表-序号
        private TextStyle _dgvItems_ItemIndex_Style;
        //列表-商品名称
        private TextStyle _dgvItems_ItemName_Style;
        //列表-商品名称附加信息
        private TextStyle _dgvItems_ItemNameAffix_Style;
        //列表-单价
        private TextStyle _dgvItems_Price_Style;
        //列表-数量
        private TextStyle _dgvItems_ItemQty_Style;
        //列表-金额
        private TextStyle _dgvItems_Amt_Style;

        //统计-实收Title
        private TextStyle _plPay_plTotal_Title_Style;
        //统计-实收
        private TextStyle _plTotal_Amt_Style;
        //统计-应收Title
        private TextStyle _plPay_plTitle_Title_Style;
        //统计-应收Amt
        private TextStyle _plTitle_Amt_Style;

        /// <summary>
        /// 列表行分隔线颜色
        /// </summary>
        private Color _rowSeparatorLineColor = Color.Gainsboro;

        #region 样式基础配置

        /// <summary>
        /// 左侧列表面板宽度
        /// </summary>
        public override int PlLeftWidth
        {
            // A fixed width of 275 for the left list panel, returned on every call with no scaling
            // or configuration lookup.
            get { return 275; }
        }
        /// <summary>
        /// 列表行的高度
        /// </summary>
        public override int PlPay_dgvItems_Row_Height
        {
            // Every list row is 50 tall. The list column styles below use Align Top for index,
            // name and affix and Align Bottom for price, quantity and amount, so they share this
            // height.
            get { return 50; }
        }
        /// <summary>
        /// 列表行分隔线颜色
        /// </summary>
        public override Color RowSeparatorLineColor
        {
            // Returns the field, which starts as Gainsboro and is never reassigned in this class,
            // so the separator colour is constant unless a subclass changes it.
            get { return _rowSeparatorLineColor; }
        }

        #region 列表-序号样式

        /// <summary>
        /// 列表-序号样式
        /// </summary>
        public override TextStyle DgvItems_ItemIndex_Style
        {
            get
            {
                // Lazy creation: the style is built only on the first get, and the null check then
                // keeps it from being built again, so the Font, brush and StringFormat are created
                // once per style object.
                if (_dgvItems_ItemIndex_Style == null)
                {
                    // The index column has a fixed width of 30 with IsPercent false, a 9-point
                    // regular black font and centred text on both axes.
                    _dgvItems_ItemIndex_Style = new TextStyle()
                    {
                        Width = 30f,
                        TextFont = new Font(FontName, 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Top,
                        IsPercent = false,
                        TextFormat = new System.Drawing.StringFormat()
                        {
                            Alignment = System.Drawing.StringAlignment.Center,
                            LineAlignment = System.Drawing.StringAlignment.Center
                        }
                    };
                }
                // The same instance is returned each time, so callers must not change its
                // properties unless they mean to change the style for every row drawn after that.
                return _dgvItems_ItemIndex_Style;
            }
        }
        #endregion

        #region 列表-商品名称样式

        /// <summary>
        /// 列表-商品名称样式
        /// </summary>
        public override TextStyle DgvItems_ItemName_Style
        {
            get
            {
                // Same lazy pattern as the index style: the name style is created once and cached
                // in _dgvItems_ItemName_Style.
                if (_dgvItems_ItemName_Style == null)
                {
                    // The name width is 1f with IsPercent true, while the fixed-size columns here
                    // use whole numbers with IsPercent false. Keep the flag and the value in step
                    // when changing either.
                    _dgvItems_ItemName_Style = new TextStyle()
                    {
                        Width = 1f,
                        TextFont = new Font(FontName, 11F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Top,
                        IsPercent = true,
                        TextFormat = new System.Drawing.StringFormat()
                        {
                            Alignment = System.Drawing.StringAlignment.Near,
                            LineAlignment = System.Drawing.StringAlignment.Center
                        }
                    };
                }
                return _dgvItems_ItemName_Style;
            }
        }
        #endregion

        #region 列表-商品名称附加信息样式

        /// <summary>
        /// 列表-商品名称附加信息样式
        /// </summary>
        public override TextStyle DgvItems_ItemNameAffix_Style
        {
            get
            {
                // Built once on the first get and cached like the other column styles.
                if (_dgvItems_ItemNameAffix_Style == null)
                {
                    // The affix is drawn bold, red and Far-aligned in a 20-wide slot with IsPercent
                    // false, which sets it apart from the plain black name text.
                    _dgvItems_ItemNameAffix_Style = new TextStyle()
                    {
                        Width = 20f,
                        TextFont = new Font(FontName, 9F, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Red),
                        Align = TextAlign.Top,
                        IsPercent = false,
                        TextFormat = new System.Drawing.StringFormat()
                        {
                            Alignment = System.Drawing.StringAlignment.Far,
                            LineAlignment = System.Drawing.StringAlignment.Center
                        }
                    };
                }
                return _dgvItems_ItemNameAffix_Style;
            }
        }
        #endregion

        #region 列表-列表-单价样式

        /// <summary>
        /// 列表-单价样式
        /// </summary>
        public override TextStyle DgvItems_ItemPrice_Style
        {
            get
            {
                // Same lazy pattern as the other column styles, cached in _dgvItems_Price_Style.
                if (_dgvItems_Price_Style == null)
                {
                    // Unlike the other styles, this one names its font family directly instead of
                    // using FontName, so a change to FontName leaves the price column's font
                    // unchanged.
                    _dgvItems_Price_Style = new TextStyle()
                    {
                        Width = 0.55f,
                        TextFont = new Font("微软雅黑", 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Bottom,
                        IsPercent = true,
                        TextFormat = new System.Drawing.StringFormat()
                        {
                            Alignment = System.Drawing.StringAlignment.Near,
                            LineAlignment = System.Drawing.StringAlignment.Center
                        }
                    };
                }
                return _dgvItems_Price_Style;
            }
        }
        #endregion

        #region 列表-列表-数量样式

        /// <summary>
        /// 列表-数量样式
        /// </summary>
        public override TextStyle DgvItems_ItemQty_Style
        {
            get
            {
                // Built once on the first get and cached in _dgvItems_ItemQty_Style.
                if (_dgvItems_ItemQty_Style == null)
                {
                    // Quantity uses a fixed width of 50 with IsPercent false, whereas price and
                    // amount both take 0.55 with IsPercent true.
                    _dgvItems_ItemQty_Style = new TextStyle()
                    {
                        Width = 50f,
                        TextFont = new Font(FontName, 9F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Bottom,
                        IsPercent = false,
                        TextFormat = new System.Drawing.StringFormat()
                        {
                            Alignment = System.Drawing.StringAlignment.Near,
                            LineAlignment = System.Drawing.StringAlignment.Center
                        }
                    };
                }
                return _dgvItems_ItemQty_Style;
            }
        }
        #endregion

        #region 列表-商品金额

        /// <summary>
        /// 列表-商品金额
        /// </summary>
        public override TextStyle DgvItems_ItemAmt_Style
        {
            get
            {
                // Cached after the first get like the other column styles.
                if (_dgvItems_Amt_Style == null)
                {
                    // Amount shares price's 0.55 width, IsPercent true and Bottom alignment, but
                    // uses an 11-point font where price uses 9 points, matching the size of the
                    // item name.
                    _dgvItems_Amt_Style = new TextStyle()
                    {
                        Width = 0.55f,
                        TextFont = new Font(FontName, 11F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Bottom,
                        IsPercent = true,
                        TextFormat = new System.Drawing.StringFormat()
                        {
                            Alignment = System.Drawing.StringAlignment.Near,
                            LineAlignment = System.Drawing.StringAlignment.Center
                        }
                    };
                }
                return _dgvItems_Amt_Style;
            }
        }
        #endregion

        #endregion

        #region 合计实收样式

        /// <summary>
        /// 实收面板-合计实收高度
        /// </summary>
        public override int PlPay_plTotal_Height
        {
            // The paid total panel is 35 tall, the same height as the receivable panel below.
            get { return 35; }
        }
        #region 合计实收面板-合计实收标题样式

        /// <summary>
        /// 实收面板-合计实收标题样式
        /// </summary>
        public override TextStyle PlPay_plTotal_Title_Style
        {
            get
            {
                // The title style is created on the first get and then reused.
                if (_plPay_plTotal_Title_Style == null)
                {
                    // The title has a fixed width of 80, IsPercent false and a 15-point font
                    // centred both ways, with Align Center where the list columns use Top or
                    // Bottom.
                    _plPay_plTotal_Title_Style = new TextStyle()
                    {
                        Width = 80f,
                        TextFont = new Font(FontName, 15F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Center,
                        IsPercent = false,
                        TextFormat = new System.Drawing.StringFormat()
                        {
                            Alignment = System.Drawing.StringAlignment.Center,
                            LineAlignment = System.Drawing.StringAlignment.Center
                        }
                    };
                }
                return _plPay_plTotal_Title_Style;
            }
        }
        #endregion

        #region 合计实收面板-合计实收样式

        /// <summary>
        /// 合计实收面板-合计实收样式
        /// </summary>
        public override TextStyle PlTotal_Amt_Style
        {
            get
            {
                // Created on the first get and cached in _plTotal_Amt_Style.
                if (_plTotal_Amt_Style == null)
                {
                    // The paid amount is the most prominent text in the panel: 15.25-point bold
                    // red, Far-aligned, at width 0.9 with IsPercent true.
                    _plTotal_Amt_Style = new TextStyle()
                    {
                        Width = 0.9f,
                        TextFont = new Font(FontName, 15.25F, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Red),
                        Align = TextAlign.Center,
                        IsPercent = true,
                        TextFormat = new System.Drawing.StringFormat()
                        {
                            Alignment = System.Drawing.StringAlignment.Far,
                            LineAlignment = System.Drawing.StringAlignment.Center
                        }
                    };
                }
                return _plTotal_Amt_Style;
            }
        }
        #endregion

        #endregion

        #region 合计应收样式

        /// <summary>
        /// 实收面板-合计应收高度
        /// </summary>
        public override int PlPay_plTitle_Height
        {
            // The receivable panel also returns a constant 35.
            get { return 35; }
        }
        #region 合计应收面板-合计应收标题样式

        /// <summary>
        /// 实收面板-合计应收标题样式
        /// </summary>
        public override TextStyle PlPay_plTitle_Title_Style
        {
            get
            {
                // Created once and cached in _plPay_plTitle_Title_Style.
                if (_plPay_plTitle_Title_Style == null)
                {
                    // The receivable title is smaller than the paid title: a fixed width of 90
                    // with a 10-point regular font, against 80 and 15 points.
                    _plPay_plTitle_Title_Style = new TextStyle()
                    {
                        Width = 90f,
                        TextFont = new Font(FontName, 10F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Center,
                        IsPercent = false,
                        TextFormat = new System.Drawing.StringFormat()
                        {
                            Alignment = System.Drawing.StringAlignment.Center,
                            LineAlignment = System.Drawing.StringAlignment.Center
                        }
                    };
                }
                return _plPay_plTitle_Title_Style;
            }
        }
        #endregion

        #region 合计应收面板-合计应收样式

        /// <summary>
        /// 合计应收面板-合计应收样式
        /// </summary>
        public override TextStyle PlTitle_Amt_Style
        {
            get
            {
                // Created once on the first get and then returned unchanged.
                if (_plTitle_Amt_Style == null)
                {
                    // Width 0.8 with IsPercent true and Far alignment, in a 10-point regular black
                    // font, against 0.9 and 15.25-point bold red for the paid amount.
                    _plTitle_Amt_Style = new TextStyle()
                    {
                        Width = 0.8f,
                        TextFont = new Font(FontName, 10F, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))),
                        FontBrush = new SolidBrush(Color.Black),
                        Align = TextAlign.Center,
                        IsPercent = true,
                        TextFormat = new System.Drawing.StringFormat()
                        {
                            Alignment = System.Drawing.StringAlignment.Far,
                            LineAlignment = System.Drawing.StringAlignment.Center
                        }
                    };
                }
                return _plTitle_Amt_Style;
            }
        }
        #endregion
        #endregion
    }
}
