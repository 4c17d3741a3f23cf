/*
 * Drives the customer display through ViceRun and reads the opened forms on their UI thread. The
 * first three tests send the same three-item sale, and Rows turns the item grid and the form's
 * _qty and _amount fields into one string to compare. The list tests check the rows, the totals,
 * an added row and a clear. The item-info test checks the last item and its picture, then sends a
 * slow picture followed by a newer item. The last test paints three PaintModel items with
 * PaintFunc.RePaint and locates each colour by pixel column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ViceDisplay.Tests
{
    /// <summary>
    /// The screens that show the sale's items, from the program's start.
    /// </summary>
    public class ItemScreenTests
    {
        /// <summary>
        /// Three rows, fields split by \1 and rows by \2: code, name, a third field set only on
        /// Apple, price, quantity, amount. Quantities add to 2+1+3=6 and amounts to
        /// 10.00+3.00+6.00=19.00.
        /// </summary>
        private const string Items = "media items=1001\\1Apple\\1特\\15.00\\12\\110.00\\21002\\1Pear\\1\\13.00\\11\\13.00\\21003\\1Plum\\1\\12.00\\13\\16.00";

        public ItemScreenTests()
        {
            TestFiles.Reset();
        }

        /// <summary>
        /// Joins each row's Tag string array with '|' and the rows with commas, then adds '/' _qty
        /// '/' _amount. With no rows and empty totals the result is "//".
        /// </summary>
        private static string Rows(FrmDisplayItemList1706 form)
        {
            return ViceRun.OnUi(form, f =>
            {
                DataGridView grid = ViceRun.Find<DataGridView>(f, "dgvItems");
                grid.Refresh();
                return string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", (string[])r.Tag)))
                    + "/" + ViceRun.Field(f, "_qty") + "/" + ViceRun.Field(f, "_amount");
            });
        }

        [Fact]
        public void ItemList1706ShowsTheRowsAndTotalsAndClears()
        {
            using (ViceRun run = new ViceRun("HBPOSEV9"))
            {
                // The separate total message supplies the 6 and 19.00 that Rows reads from _qty
                // and _amount.
                run.Send("control show_vice", Items, "media total=6\\119.00");
                FrmDisplayItemList1706 form = ViceRun.Form<FrmDisplayItemList1706>();
                Assert.IsType<FrmDisplayItemList1706>(form);
                Assert.Equal("1001|Apple|特|5.00|2|10.00,1002|Pear||3.00|1|3.00,1003|Plum||2.00|3|6.00/6/19.00", Rows(form));
                Assert.IsType<PlStyle1607_800X600>(ViceRun.Field(form, "_style"));
                Assert.Equal(245, ViceRun.OnUi(form, f => ViceRun.Find<Panel>(f, "plLeft").Width));

                // Resends the three rows plus a fourth. StartsWith compares only the rows, not the
                // totals.
                run.Send(Items + "\\21004\\1Kiwi\\1\\11.00\\11\\11.00");
                Assert.StartsWith("1001|Apple|特|5.00|2|10.00,1002|Pear||3.00|1|3.00,1003|Plum||2.00|3|6.00,1004|Kiwi||1.00|1|1.00/", Rows(form));
                run.Send("media clear");
                Assert.Equal("//", Rows(form));
            }
        }

        [Fact]
        public void ItemList10ServesEstore10WithItsStyle()
        {
            // ESTORE10 takes its settings from the XML alone, so double_module=1 is what turns the
            // display on.
            TestFiles.WriteXml("double_module=1");
            using (ViceRun run = new ViceRun("ESTORE10"))
            {
                run.Send("control show_vice", Items);
                FrmDisplayItemList10 form = ViceRun.Form<FrmDisplayItemList10>();
                Assert.NotNull(form);
                Assert.IsType<PlStyle_eStore10_800X>(ViceRun.Field(form, "_style"));
                Assert.StartsWith("1001|Apple|特|5.00|2|10.00,1002|Pear", Rows(form));
            }
        }

        [Fact]
        public void ItemInfoShowsTheLastItemAndTheTotal()
        {
            string picture = TestFiles.Picture("1003.png", 30);
            // With full_item_infor set, the display opens FrmDisplayItemInfo. The folder and
            // extension settings map item 1003 to the 30-pixel 1003.png in TestFiles.Media.
            TestFiles.WriteXml("full_item_infor=1", "path_item_pic=" + TestFiles.Media, "format_item_pic=.png");
            using (ViceRun run = new ViceRun("HBPOSEV9"))
            {
                run.Send("control show_vice", Items, "media total=6\\119.00");
                FrmDisplayItemInfo form = ViceRun.Form<FrmDisplayItemInfo>();
                Assert.NotNull(form);
                // Expects the last item, Plum: name, price and picture path, then price 2.00,
                // quantity 3, amount 6.00 and the message total 19.00.
                Assert.Equal("Plum|2.00|" + picture + "|2.00|3|6.00|19.00", ViceRun.OnUi(form, f =>
                {
                    MyItemPicBox item = ViceRun.Find<MyItemPicBox>(f, "picItem");
                    return item.ItemName + "|" + item.Price + "|" + item.ItemPicPath + "|" + string.Join("|",
                        new[] { "tvpPrice", "tvpQty", "tvpAmt", "tvpTotal" }.Select(n => ViceRun.Find<TitleValuePanel>(f, n).MyText));
                }));

                // A large picture still loading when the next item's comes leaves that one shown.
                TestFiles.Picture("1004.png", 8000, 8000);
                run.Send("media items=1004\\1Big\\1\\11.00\\11\\11.00", Items);
                // Gives the 8000x8000 load time to run. A width of 30 means Plum's picture is
                // still the one shown.
                System.Threading.Thread.Sleep(2000);
                Assert.Equal(30, ViceRun.OnUi(form, f => ViceRun.Find<MyItemPicBox>(f, "picItem").Image.Width));
            }
        }

        [Fact]
        public void AnAffixKeepsToItsOwnItem()
        {
            // Each model draws one text in a fixed-width slot with a 9-point sans-serif font and a
            // solid brush of the given colour.
            Func<string, float, Color, PaintModel> model = (text, width, color) => new PaintModel() { Text = text, TextStyle = new TextStyle()
            {
                Width = width,
                TextFont = new Font(FontFamily.GenericSansSerif, 9),
                FontBrush = new SolidBrush(color),
                TextFormat = new StringFormat()
            } };
            PaintModel withAffix = model("B", 100, Color.Black);
            withAffix.AffixModel = model("X", 20, Color.Red);
            using (Bitmap bitmap = new Bitmap(300, 30))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.Clear(Color.White);
                    PaintFunc.RePaint(g, 0, new Rectangle(0, 0, 300, 30), new List<PaintModel>() { model("A", 100, Color.Black), withAffix, model("C", 100, Color.Blue) }, Color.Black);
                }
                // The second item spans 100 to 200, its affix the last 20 of it; the third starts at 200.
                Func<Func<Color, bool>, List<int>> columns = match => Enumerable.Range(0, 300).Where(x => Enumerable.Range(0, 30).Any(y => match(bitmap.GetPixel(x, y)))).ToList();
                // Lists the x columns that hold any clearly red pixel, and then any clearly blue
                // one. The loose thresholds let antialiased edge pixels count.
                List<int> red = columns(c => c.R > 200 && c.G < 100 && c.B < 100);
                List<int> blue = columns(c => c.B > 200 && c.R < 100 && c.G < 100);
                // Red only in 180 to 199 and blue only from 200 on show that the affix stays
                // inside its own item and does not spill into the next.
                Assert.True(red.Count > 0 && red.All(x => x >= 180 && x < 200), string.Join(",", red));
                Assert.True(blue.Count > 0 && blue.All(x => x >= 200), string.Join(",", blue));
            }
        }
    }
}
