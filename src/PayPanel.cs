/*
 * Draws a four-row block of title and value pairs on a panel, one row each for RecAmt, RealAmt,
 * PreAmt and OddAmt. Each row's title text, value, fonts, colors and margins are designer
 * properties under the 外观 category. The properties only store values. OnPaint reads them on every
 * paint, measures titles and values, takes the taller of the two stacked columns, and centers that
 * block vertically but never lower than MaxLocationY. It then draws titles in a left column, with
 * each value placed after its title's measured width. Font setters take ownership of the assigned
 * font and dispose the one they replace, and any error during painting is caught and handed to
 * LogWriter.WriteErrLog.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ViceDisplay {
    /// <summary>
    /// 支付状态面板
    /// </summary>
    public class PayPanel : Panel {

        /// <summary>
        /// The styles set here make the control paint itself from OnPaint into an off-screen
        /// buffer, so the stacked text redraws without flicker when the panel is resized or
        /// invalidated.
        /// </summary>
        public PayPanel() {

            this.SetStyle(ControlStyles.UserPaint, true);
            // AllPaintingInWmPaint drops the separate background-erase message, so clearing and
            // drawing happen in one paint pass together with the double buffer set next.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
        }

        /// <summary>
        /// Upper bound in pixels on the top of the drawn block: OnPaint uses the centered offset
        /// unless it is larger than this. Example: a panel 400 high and a block 116 high would
        /// center at 142, which is cut to 100, leaving more room below the text than above it.
        /// </summary>
        private int maxLocationY = 100;
        /// <summary>
        /// No DefaultValue attribute is given here, so the designer has no default to compare this
        /// value against. The setter does not repaint, so a new limit shows from the next paint.
        /// </summary>
        [System.ComponentModel.Category("外观")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Description("最大的Y轴起始坐标")]
        public int MaxLocationY {
            get {
                return maxLocationY;
            }
            set {
                maxLocationY = value;
            }
        }

        /// <summary>
        /// Margin around the first title. Left shifts it right of the panel's Padding.Left, and Top
        /// moves it down from the block start. Right widens the gap before the RecAmt value, and
        /// Bottom adds space before the RealAmt title. It is empty by default, so the first title
        /// sits at the block's top-left corner.
        /// </summary>
        private Padding recAmtTitleMargin = Padding.Empty;
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("应收的标题的位置的偏移量"), System.ComponentModel.DefaultValue(typeof(Padding), "0,0,0,0")]
        public Padding RecAmtTitleMargin {
            get {
                return recAmtTitleMargin;
            }
            set {
                recAmtTitleMargin = value;
            }
        }

        /// <summary>
        /// Text drawn as the first row's title. When it is empty, no title is drawn and it measures
        /// with no width or height, so the titles below move up and this row's value moves left
        /// toward the panel edge.
        /// </summary>
        private string recAmtTitle = "应收:";

        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("应收的标题"), System.ComponentModel.DefaultValue(typeof(string), "应收:")]
        public string RecAmtTitle {
            get {
                return recAmtTitle;
            }
            set {
                recAmtTitle = value;
            }
        }

        /// <summary>
        /// Each font field starts as its own instance, so the eight fonts never share an object,
        /// and disposing one through a setter leaves the others usable.
        /// </summary>
        Font recAmtTitleFont = new Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("应收的标题的字体"), System.ComponentModel.DefaultValue(typeof(Font), "微软雅黑,12F,0,3,134")]
        public Font RecAmtTitleFont {
            get {
                return recAmtTitleFont;
            }
            // A null assignment is ignored, so the field keeps a font for MeasureString and
            // DrawString in OnPaint.
            set {
                if (value != null) {
                    // The field is switched to the new font before the old one is disposed, so it
                    // never refers to a disposed font. From here the panel owns the assigned font,
                    // and a caller still holding the replaced one must not use it afterwards.
                    Font tmp = recAmtTitleFont;
                    recAmtTitleFont = value;
                    if (tmp != null) {
                        // Any exception from disposing the old font is swallowed, so the
                        // assignment itself always completes.
                        try {
                            tmp.Dispose();
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Only read to build a SolidBrush when the first title is drawn. Setting it does not
        /// repaint the panel by itself.
        /// </summary>
        private Color recAmtTitleColor = Color.Black;
        [System.ComponentModel.Category("外观")]
        [System.ComponentModel.Browsable(true), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always), System.ComponentModel.Description("应收的标题的颜色"), System.ComponentModel.DefaultValue(typeof(Color), "0,0,0")]
        public Color RecAmtTitleColor {
            get {
                return recAmtTitleColor;
            }
            set {
                recAmtTitleColor = value;
            }
        }

        /// <summary>
        /// Margin around the first value. Left is the gap added after the title's right edge (20 by
        /// default). Top offsets the value from the block start independently of the title, and
        /// Bottom adds space before the RealAmt value.
        /// </summary>
        private Padding recAmtMargin = new Padding(20, 0, 0, 0);
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("应收位置的偏移量"), System.ComponentModel.DefaultValue(typeof(Padding), "20,0,0,0")]
        public Padding RecAmtMargin {
            get {
                return recAmtMargin;
            }
            set {
                recAmtMargin = value;
            }
        }

        private String recAmt = string.Empty;
        /// <summary>
        /// The setter normalises input: null or empty becomes string.Empty and anything else is
        /// trimmed. So "  12.50 " is stored as "12.50", a whitespace-only value ends up empty, and
        /// the getter never returns null.
        /// </summary>
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("应收"), System.ComponentModel.DefaultValue("")]
        public String RecAmt {
            get {
                return recAmt;
            }
            set {
                if (!string.IsNullOrEmpty(value)) {
                    recAmt = value.Trim();
                }
                else {
                    recAmt = string.Empty;
                }
            }
        }

        /// <summary>
        /// Font for the first value. It sets both the value's measured height in the value column
        /// and how it is drawn.
        /// </summary>
        Font recAmtFont = new Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("应收的字体"), System.ComponentModel.DefaultValue(typeof(Font), "微软雅黑,12F,0,3,134")]
        public Font RecAmtFont {
            get {
                return recAmtFont;
            }
            set {
                // Same ownership rule as RecAmtTitleFont: null is ignored and the replaced font is
                // disposed.
                if (value != null) {
                    Font tmp = recAmtFont;
                    recAmtFont = value;
                    if (tmp != null) {
                        try {
                            tmp.Dispose();
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Brush color for the RecAmt value, read only when that value is non-empty.
        /// </summary>
        Color recAmtColor = Color.Black;
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("应收的颜色"), System.ComponentModel.DefaultValue(typeof(Color), "0,0,0")]
        public Color RecAmtColor {
            get {
                return recAmtColor;
            }
            set {
                recAmtColor = value;
            }
        }

        /// <summary>
        /// The Top of 12 leaves 12 pixels between the first title's bottom edge (plus its margin
        /// Bottom) and this title. OnPaint also adds it into the title column's total height.
        /// </summary>
        Padding realAmtTitleMargin = new Padding(0, 12, 0, 0);
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("实收的标题的位置的偏移量"), System.ComponentModel.DefaultValue(typeof(Padding), "0,12,0,0")]
        public Padding RealAmtTitleMargin {
            get {
                return realAmtTitleMargin;
            }
            set {
                realAmtTitleMargin = value;
            }
        }

        /// <summary>
        /// Second title. Like RecAmtTitle, it is drawn only when non-empty, and when empty it adds
        /// no height to the title column.
        /// </summary>
        String realAmtTitle = "实收:";
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("实收的标题"), System.ComponentModel.DefaultValue(typeof(string), "实收:")]
        public string RealAmtTitle {
            get {
                return realAmtTitle;
            }
            set {
                realAmtTitle = value;
            }
        }

        Font realAmtTitleFont = new Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("实收的标题的字体"), System.ComponentModel.DefaultValue(typeof(Font), "微软雅黑,12F,0,3,134")]
        public Font RealAmtTitleFont {
            get {
                return realAmtTitleFont;
            }
            set {
                // Takes ownership like the other font setters and disposes the font it replaces.
                if (value != null) {
                    Font tmp = realAmtTitleFont;
                    realAmtTitleFont = value;
                    if (tmp != null) {
                        try {
                            tmp.Dispose();
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Color of the brush for the RealAmt title.
        /// </summary>
        Color realAmtTitleColor = Color.Black;
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("实收的标题的颜色"), System.ComponentModel.DefaultValue(typeof(Color), "0,0,0")]
        public Color RealAmtTitleColor {
            get {
                return realAmtTitleColor;
            }
            set {
                realAmtTitleColor = value;
            }
        }

        /// <summary>
        /// The Top of 12 matches the title margin's Top, so both columns advance by the same step
        /// when title and value fonts match. Left of 20 again sets the gap after the RealAmt title.
        /// </summary>
        Padding realAmtMargin = new Padding(20, 12, 0, 0);
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("实收的位置偏移量"), System.ComponentModel.DefaultValue(typeof(Padding), "20,12,0,0")]
        public Padding RealAmtMargin {
            get {
                return realAmtMargin;
            }
            set {
                realAmtMargin = value;
            }
        }

        String realAmt = string.Empty;
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("实收"), System.ComponentModel.DefaultValue("")]
        public String RealAmt {
            get {
                return realAmt;
            }
            set {
                // Same normalisation as RecAmt. An empty value leaves this row's value blank, but
                // OnPaint still reserves the row's height.
                if (!string.IsNullOrEmpty(value)) {
                    realAmt = value.Trim();
                }
                else {
                    realAmt = string.Empty;
                }
            }
        }

        Font realAmtFont = new Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("实收的字体"), System.ComponentModel.DefaultValue(typeof(Font), "微软雅黑,12F,0,3,134")]
        public Font RealAmtFont {
            get {
                return realAmtFont;
            }
            set {
                // Null is ignored, and the previous value font is disposed after the swap.
                if (value != null) {
                    Font tmp = realAmtFont;
                    realAmtFont = value;
                    if (tmp != null) {
                        try {
                            tmp.Dispose();
                        }
                        catch { }
                    }
                }
            }
        }

        Color realAmtColor = Color.Black;
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("实收的颜色"), System.ComponentModel.DefaultValue(typeof(Color), "0,0,0")]
        public Color RealAmtColor {
            get {
                return realAmtColor;
            }
            set {
                realAmtColor = value;
            }
        }

        /// <summary>
        /// Margin for the third title. Its Top is added after the RealAmt title's height and margin
        /// Bottom.
        /// </summary>
        Padding preAmtTitleMargin = new Padding(0, 12, 0, 0);
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("优惠的标题位置偏移量"), System.ComponentModel.DefaultValue(typeof(Padding), "0,12,0,0")]
        public Padding PreAmtTitleMargin {
            get {
                return preAmtTitleMargin;
            }
            set {
                preAmtTitleMargin = value;
            }
        }

        /// <summary>
        /// Third title, drawn only when non-empty.
        /// </summary>
        String preAmtTitle = "优惠:";
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("优惠的标题"), System.ComponentModel.DefaultValue(typeof(string), "优惠:")]
        public string PreAmtTitle {
            get {
                return preAmtTitle;
            }
            set {
                preAmtTitle = value;
            }
        }

        Font preAmtTitleFont = new Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("优惠的标题的字体"), System.ComponentModel.DefaultValue(typeof(Font), "微软雅黑,12F,0,3,134")]
        public Font PreAmtTitleFont {
            get {
                return preAmtTitleFont;
            }
            set {
                // Same swap-then-dispose rule as the other font setters.
                if (value != null) {
                    Font tmp = preAmtTitleFont;
                    preAmtTitleFont = value;
                    if (tmp != null) {
                        try {
                            tmp.Dispose();
                        }
                        catch { }
                    }
                }
            }
        }

        Color preAmtTitleColor = Color.Black;
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("优惠的标题的颜色"), System.ComponentModel.DefaultValue(typeof(Color), "0,0,0")]
        public Color PreAmtTitleColor {
            get {
                return preAmtTitleColor;
            }
            set {
                preAmtTitleColor = value;
            }
        }

        /// <summary>
        /// Margin for the third value. Left sets the gap after the PreAmt title, and Top the step
        /// down from the RealAmt value.
        /// </summary>
        Padding preAmtMargin = new Padding(20, 12, 0, 0);
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("优惠的位置偏移量"), System.ComponentModel.DefaultValue(typeof(Padding), "20,12,0,0")]
        public Padding PreAmtMargin {
            get {
                return preAmtMargin;
            }
            set {
                preAmtMargin = value;
            }
        }

        String preAmt = string.Empty;
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("优惠"), System.ComponentModel.DefaultValue("")]
        public String PreAmt {
            get {
                return preAmt;
            }
            set {
                // Trims like the other value setters, and stores string.Empty for null or empty
                // input.
                if (!string.IsNullOrEmpty(value)) {
                    preAmt = value.Trim();
                }
                else {
                    preAmt = string.Empty;
                }
            }
        }

        Font preAmtFont = new Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("优惠的字体"), System.ComponentModel.DefaultValue(typeof(Font), "微软雅黑,12F,0,3,134")]
        public Font PreAmtFont {
            get {
                return preAmtFont;
            }
            set {
                // Ignores null and disposes the replaced font.
                if (value != null) {
                    Font tmp = preAmtFont;
                    preAmtFont = value;
                    if (tmp != null) {
                        try {
                            tmp.Dispose();
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Defaults to red, unlike the titles and the first two values. With no DefaultValue
        /// attribute, the designer has no default to compare against.
        /// </summary>
        Color preAmtColor = Color.Red;
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("优惠的颜色")]
        public Color PreAmtColor {
            get {
                return preAmtColor;
            }
            set {
                preAmtColor = value;
            }
        }

        /// <summary>
        /// Margin for the last title. Its Bottom is only used in the block height for centering,
        /// since nothing is drawn below this row.
        /// </summary>
        Padding oddAmtTitleMargin = new Padding(0, 12, 0, 0);
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("找零的标题的位置偏移量"), System.ComponentModel.DefaultValue(typeof(Padding), "0,12,0,0")]
        public Padding OddAmtTitleMargin {
            get {
                return oddAmtTitleMargin;
            }
            set {
                oddAmtTitleMargin = value;
            }
        }

        /// <summary>
        /// Fourth title, drawn only when non-empty.
        /// </summary>
        String oddAmtTitle = "找零:";
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("找零的标题"), System.ComponentModel.DefaultValue(typeof(string), "找零:")]
        public string OddAmtTitle {
            get {
                return oddAmtTitle;
            }
            set {
                oddAmtTitle = value;
            }
        }

        Font oddAmtTitleFont = new Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("找零的标题的字体"), System.ComponentModel.DefaultValue(typeof(Font), "微软雅黑,12F,0,3,134")]
        public Font OddAmtTitleFont {
            get {
                return oddAmtTitleFont;
            }
            set {
                // Takes ownership of the new font and disposes the previous one.
                if (value != null) {
                    Font tmp = oddAmtTitleFont;
                    oddAmtTitleFont = value;
                    if (tmp != null) {
                        try {
                            tmp.Dispose();
                        }
                        catch { }
                    }
                }
            }
        }

        Color oddAmtTitleColor = Color.Black;
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("找零的标题的颜色"), System.ComponentModel.DefaultValue(typeof(Color), "0,0,0")]
        public Color OddAmtTitleColor {
            get {
                return oddAmtTitleColor;
            }
            set {
                oddAmtTitleColor = value;
            }
        }

        /// <summary>
        /// Margin for the last value. As with the last title, its Bottom only adds to the height
        /// used for centering.
        /// </summary>
        Padding oddAmtMargin = new Padding(20, 12, 0, 0);
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("找零的位置偏移量"), System.ComponentModel.DefaultValue(typeof(Padding), "20,12,0,0")]
        public Padding OddAmtMargin {
            get {
                return oddAmtMargin;
            }
            set {
                oddAmtMargin = value;
            }
        }

        String oddAmt = string.Empty;
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("找零"), System.ComponentModel.DefaultValue("")]
        public String OddAmt {
            get {
                return oddAmt;
            }
            set {
                // Trims input, and stores string.Empty for null or empty input.
                if (!string.IsNullOrEmpty(value)) {
                    oddAmt = value.Trim();
                }
                else {
                    oddAmt = string.Empty;
                }
            }
        }

        Font oddAmtFont = new Font("微软雅黑", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("找零的字体"), System.ComponentModel.DefaultValue(typeof(Font), "微软雅黑,12F,0,3,134")]
        public Font OddAmtFont {
            get {
                return oddAmtFont;
            }
            set {
                // Null is ignored, and the replaced font is disposed after the field is switched.
                if (value != null) {
                    Font tmp = oddAmtFont;
                    oddAmtFont = value;
                    if (tmp != null) {
                        try {
                            tmp.Dispose();
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Red by default like PreAmtColor, and also without a DefaultValue attribute.
        /// </summary>
        Color oddAmtColor = Color.Red;
        [System.ComponentModel.Category("外观"), System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Always)]
        [System.ComponentModel.Browsable(true), System.ComponentModel.Description("找零的颜色")]
        public Color OddAmtColor {
            get {
                return oddAmtColor;
            }
            set {
                oddAmtColor = value;
            }
        }

        /// <summary>
        /// Lays out two vertical columns, titles and values, that start at the same y and each
        /// advance by their own heights and margins. A title and its value therefore line up only
        /// when their fonts and top and bottom margins match. Properties are read directly, so each
        /// paint shows whatever was set since the last one.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            // All of the layout and drawing is inside one try block. A failure at any step stops
            // the rest of this paint and is logged instead of leaving the paint handler.
            try {
                // The base call raises the Paint event first, so handlers attached to it draw
                // before this text, which lands on top.
                base.OnPaint(e);
                //测量应收的标题的宽高
                SizeF stTitle = e.Graphics.MeasureString(recAmtTitle, recAmtTitleFont);
                //测量实收的标题的宽高
                SizeF rtTitle = e.Graphics.MeasureString(realAmtTitle, realAmtTitleFont);
                //测量优惠的标题的宽高
                SizeF scTitle = e.Graphics.MeasureString(preAmtTitle, preAmtTitleFont);
                //测量找零的标题的宽高
                SizeF zlTitle = e.Graphics.MeasureString(oddAmtTitle, oddAmtTitleFont);
                //测量应收的标题,实收的标题,打折的标题,找零的标题的总高度
                float titleHeight = stTitle.Height + recAmtTitleMargin.Top + recAmtTitleMargin.Bottom + rtTitle.Height + realAmtTitleMargin.Top + realAmtTitleMargin.Bottom + scTitle.Height + preAmtTitleMargin.Top + preAmtTitleMargin.Bottom + zlTitle.Height + oddAmtTitleMargin.Top + oddAmtTitleMargin.Bottom;

                //测量应收,实收,打折,找零的宽高
                // An empty value is measured as a blank, as MeasureString gives an empty string no
                // height, so it still takes its row's height and the later values stay by their titles.
                SizeF stLabel = e.Graphics.MeasureString(string.IsNullOrEmpty(recAmt) ? " " : recAmt, recAmtFont);
                SizeF rtLabel = e.Graphics.MeasureString(string.IsNullOrEmpty(realAmt) ? " " : realAmt, realAmtFont);
                SizeF scLabel = e.Graphics.MeasureString(string.IsNullOrEmpty(preAmt) ? " " : preAmt, preAmtFont);
                SizeF zlLabel = e.Graphics.MeasureString(string.IsNullOrEmpty(oddAmt) ? " " : oddAmt, oddAmtFont);
                //的总高度
                float labelHeight = stLabel.Height + recAmtMargin.Top + recAmtMargin.Bottom + rtLabel.Height + realAmtMargin.Top + realAmtMargin.Bottom + scLabel.Height + preAmtMargin.Top + preAmtMargin.Bottom + zlLabel.Height + oddAmtMargin.Top + oddAmtMargin.Bottom;

                //标题和标签谁的高度大
                if (labelHeight < titleHeight) {
                    // The block height is the taller of the two column totals. Each total is four
                    // measured heights plus every top and bottom margin. With each row 20 high and
                    // default margins, titles give 80 + 0 + 12 × 3 = 116, values give the same, so
                    // the block is 116.
                    labelHeight = titleHeight;
                }
                //垂直找中间
                float start = (this.Height - labelHeight) / 2;
                //留空白
                if (start > maxLocationY) {
                    // Centering computes (Height − block) / 2. A 300-pixel panel with a 116 block
                    // gives 92, which is kept, while a 400-pixel panel gives 142, which is cut to
                    // MaxLocationY. A block taller than the panel gives a negative start, and the
                    // top rows are then clipped above the visible area.
                    start = maxLocationY;
                }

                //应收的标题的起点
                float startx_title = this.Padding.Left + recAmtTitleMargin.Left;
                // Title x is the panel's Padding.Left plus this row's title margin Left. Title y
                // is the block start plus the margin Top. The value column uses the same start, so
                // the two columns begin level.
                float starty_title = start + recAmtTitleMargin.Top;
                //应收标签的起点
                float startx_label = startx_title + recAmtTitleMargin.Right + stTitle.Width + recAmtMargin.Left;
                // The value's x follows its title: title x, then the title margin Right, the
                // measured title width and the value margin Left. With default margins, a title 40
                // wide and Padding.Left 0, the value starts at 0 + 0 + 40 + 20 = 60.
                float starty_label = start + recAmtMargin.Top;

                //绘制应收的标题
                if (!string.IsNullOrEmpty(recAmtTitle)) {
                    // A new brush is made and disposed for each string, so a color change takes
                    // effect on the next paint with no cached brush to refresh.
                    using (SolidBrush recTitleBrush = new SolidBrush(recAmtTitleColor)) {
                        e.Graphics.DrawString(recAmtTitle, recAmtTitleFont, recTitleBrush, startx_title, starty_title);
                    }
                }
                //绘制应收
                if (!string.IsNullOrEmpty(recAmt)) {
                    // An empty value is skipped here, though its row height was already reserved
                    // from a blank measurement.
                    using (SolidBrush recLabelBrush = new SolidBrush(recAmtColor)) {
                        e.Graphics.DrawString(recAmt, recAmtFont, recLabelBrush, startx_label, starty_label);
                    }
                }

                //实收的标题的起点
                startx_title = this.Padding.Left + realAmtTitleMargin.Left;
                // Each title y moves down from the previous one by that title's measured height,
                // its margin Bottom and this title's margin Top. X restarts from Padding.Left, so
                // rows never indent cumulatively.
                starty_title = starty_title + stTitle.Height + recAmtTitleMargin.Bottom + realAmtTitleMargin.Top;
                //实收标签的起点
                startx_label = startx_title + realAmtTitleMargin.Right + rtTitle.Width + realAmtMargin.Left;
                // The value column advances by the previous value's measured height and margins,
                // separately from the title column, so the two drift apart when their row heights
                // differ.
                starty_label = starty_label + stLabel.Height + recAmtMargin.Bottom + realAmtMargin.Top;

                //绘制实收的标题
                if (!string.IsNullOrEmpty(realAmtTitle)) {
                    using (SolidBrush realTitleBrush = new SolidBrush(realAmtTitleColor)) {
                        e.Graphics.DrawString(realAmtTitle, realAmtTitleFont, realTitleBrush, startx_title, starty_title);
                    }
                }
                //绘制实收
                if (!string.IsNullOrEmpty(realAmt)) {
                    using (SolidBrush realLabelBrush = new SolidBrush(realAmtColor)) {
                        e.Graphics.DrawString(realAmt, realAmtFont, realLabelBrush, startx_label, starty_label);
                    }
                }

                //打折的标题的起点
                startx_title = this.Padding.Left + preAmtTitleMargin.Left;
                // The third row repeats the same chain from the second row's positions. A change
                // to one row's font or margin shifts every later row in the same column.
                starty_title = starty_title + rtTitle.Height + realAmtTitleMargin.Bottom + preAmtTitleMargin.Top;
                //打折的标签的起点
                startx_label = startx_title + preAmtTitleMargin.Right + scTitle.Width + preAmtMargin.Left;
                // Uses the RealAmt value's height, which is a blank line's height when that value
                // is empty, so this value stays level with its title.
                starty_label = starty_label + rtLabel.Height + realAmtMargin.Bottom + preAmtMargin.Top;

                //绘制优惠的标题
                if (!string.IsNullOrEmpty(preAmtTitle)) {
                    using (SolidBrush saveTitleBrush = new SolidBrush(preAmtTitleColor)) {
                        e.Graphics.DrawString(preAmtTitle, preAmtTitleFont, saveTitleBrush, startx_title, starty_title);
                    }
                }
                //绘制优惠
                if (!string.IsNullOrEmpty(preAmt)) {
                    // This brush uses PreAmtColor, red by default, while the PreAmt title uses its
                    // own color.
                    using (SolidBrush saveLabelBrush = new SolidBrush(preAmtColor)) {
                        e.Graphics.DrawString(preAmt, preAmtFont, saveLabelBrush, startx_label, starty_label);
                    }
                }

                //找零的标题的起点
                startx_title = this.Padding.Left + oddAmtTitleMargin.Left;
                // Last row: its title y still depends on all three titles above, including their
                // margin Tops and Bottoms.
                starty_title = starty_title + scTitle.Height + preAmtTitleMargin.Bottom + oddAmtTitleMargin.Top;
                //找零的标签的起点
                startx_label = startx_title + oddAmtTitleMargin.Right + zlTitle.Width + oddAmtMargin.Left;
                // Last value y, built from the three value heights and margins above, the same way
                // as in the value column total.
                starty_label = starty_label + scLabel.Height + preAmtMargin.Bottom + oddAmtMargin.Top;

                //绘制找零的标题
                if (!string.IsNullOrEmpty(oddAmtTitle)) {
                    using (SolidBrush oddTitleBrush = new SolidBrush(oddAmtTitleColor)) {
                        e.Graphics.DrawString(oddAmtTitle, oddAmtTitleFont, oddTitleBrush, startx_title, starty_title);
                    }
                }
                //绘制找零
                if (!string.IsNullOrEmpty(oddAmt)) {
                    // Like the other values, an empty OddAmt draws nothing here.
                    using (SolidBrush oddLabelBrush = new SolidBrush(oddAmtColor)) {
                        e.Graphics.DrawString(oddAmt, oddAmtFont, oddLabelBrush, startx_label, starty_label);
                    }
                }

            }
            catch (Exception oe) {
                // The exception is handed to LogWriter.WriteErrLog and not rethrown, so the panel
                // stays on screen with whatever was drawn before the failure.
                LogWriter.WriteErrLog(oe);
            }
        }


    }
}
