/*
 * Runs ViceDisplay in the test's own process through ViceRun, with edition HBPOSV10 and a written
 * ViceSetting.xml. It sends show_vice and then media commands, and checks FrmDisplay1706's
 * controls and private fields as well as the static ViceContext and SpecBll state. Show starts
 * every run, and Read, Showing and LowestRedRow reach the form through ViceRun.OnUi so controls
 * are read on the form's thread. Timed steps poll with ViceRun.WaitFor or sleep, measured against
 * play_pic_speed and the stub player's fixed 3 s play.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ViceController;
using Xunit;

namespace ViceDisplay.Tests
{
    /// <summary>
    /// The default screen FrmDisplay1706 and the media commands, from the program's start.
    /// </summary>
    public class DisplayTests
    {
        public DisplayTests()
        {
            TestFiles.Reset();
        }

        /// <summary>
        /// HBPOSV10 reads ViceSetting.xml alone; with show_item_list 0 it gets the default screen.
        /// </summary>
        private static ViceRun Show(params string[] xml)
        {
            // The two fixed entries come first and the caller's follow, so Show("use_sounds=1")
            // writes show_item_list=0, double_module=1 and use_sounds=1.
            string[] entries = new string[xml.Length + 2];
            entries[0] = "show_item_list=0";
            entries[1] = "double_module=1";
            xml.CopyTo(entries, 2);
            TestFiles.WriteXml(entries);
            ViceRun run = new ViceRun("HBPOSV10");
            run.Send("control show_vice");
            return run;
        }

        private static T Read<T>(Func<FrmDisplay1706, T> read)
        {
            return ViceRun.OnUi(ViceRun.Form<FrmDisplay1706>(), read);
        }

        /// <summary>
        /// The picture on show as "name|status|width", read at one moment.
        /// </summary>
        private static string Showing()
        {
            return Read(f =>
            {
                PicData pic = (PicData)ViceRun.Field(f, "_picData");
                // A null Pic gives width 0, so a video reads as name|PlayVideo|0.
                return pic.Name + "|" + pic.PlayStatus + "|" + (pic.Pic == null ? 0 : pic.Pic.Width);
            });
        }

        [Fact]
        public void ShowViceBuildsTheDefaultScreenOnTheSecondScreenOnly()
        {
            using (ViceRun run = Show())
            {
                Assert.Equal("channel=0 item_list=0 spec=1 vice_form=0", run.Pos.Flags());
                FrmDisplay1706 form = ViceRun.Form<FrmDisplay1706>();
                Assert.True(ViceRun.OnUi(form, f => f.Visible && f.IsLoaded));
                Assert.Equal(new Size(800, 600), form.Size);
            }
            // A second host with another edition and the screen given by VICE_ONE_SCREEN_DISPLAY
            // answers show_vice with vice_form 1, against 0 above.
            using (PosHostProcess pos = new PosHostProcess("HBPOSEV9", Environment.GetEnvironmentVariable("VICE_ONE_SCREEN_DISPLAY")))
            {
                pos.Line();
                Assert.Equal("channel=0 item_list=0 spec=1 vice_form=1", pos.Send("control show_vice"));
            }
        }

        /// <summary>
        /// Draws the panel to a bitmap on the UI thread and scans rows from the bottom up. It
        /// returns the first row holding a strong red pixel (R over 200, G and B under 100), or -1
        /// if there is none, so comparing it before and after a command tells whether the red line
        /// moved.
        /// </summary>
        private static int LowestRedRow(PayPanel pay)
        {
            return Read(f =>
            {
                using (Bitmap bitmap = new Bitmap(pay.Width, pay.Height))
                {
                    pay.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                    for (int y = bitmap.Height - 1; y >= 0; y--)
                    {
                        for (int x = 0; x < bitmap.Width; x++)
                        {
                            Color c = bitmap.GetPixel(x, y);
                            if (c.R > 200 && c.G < 100 && c.B < 100)
                            {
                                return y;
                            }
                        }
                    }
                    return -1;
                }
            });
        }

        [Fact]
        public void TotalAndPayShowAndClearEmptiesThem()
        {
            using (ViceRun run = Show())
            {
                // The source's \\1 is the text \1, which PosClient.Parse turns into the character
                // 1 as a field separator, so total=3\115.50 arrives as 3 and 15.50.
                run.Send("media total=3\\115.50", "media pay=15.50\\120.00\\11.00\\14.50");
                Assert.Equal("3|15.50", Read(f => ViceRun.Find<TitleValuePanel>(f, "tvpQty").MyText + "|" + ViceRun.Find<TitleValuePanel>(f, "tvpAmt").MyText));
                PayPanel pay = Read(f => ViceRun.Find<PayPanel>(f, "plPay"));
                // The \1 hides a field's first digit when read by eye: \120.00 is the separator
                // then 20.00, so pay gives 15.50, 20.00, 1.00 and 4.50.
                Assert.Equal("15.50|20.00|1.00|4.50|True", Read(f => pay.RecAmt + "|" + pay.RealAmt + "|" + pay.PreAmt + "|" + pay.OddAmt + "|" + pay.Visible));
                Assert.Equal(FuncStatus.Pay, ViceContext.FuncStatus);
                // An empty receivable keeps its row: the change (red) stays where it was.
                int change = LowestRedRow(pay);
                Assert.True(change > 0);
                // A leading \1 leaves the receivable empty while the other three values stay.
                run.Send("media pay=\\120.00\\11.00\\14.50");
                Assert.Equal(change, LowestRedRow(pay));
                run.Send("media clear");
                Assert.Equal("|", Read(f => ViceRun.Find<TitleValuePanel>(f, "tvpQty").MyText + "|" + ViceRun.Find<TitleValuePanel>(f, "tvpAmt").MyText));
                Assert.Equal("||||False", Read(f => pay.RecAmt + "|" + pay.RealAmt + "|" + pay.PreAmt + "|" + pay.OddAmt + "|" + pay.Visible));
                Assert.Equal(FuncStatus.Sell, ViceContext.FuncStatus);
            }
        }

        [Fact]
        public void QrCodeAndFaceHoldTheMediaAreaUntilClear()
        {
            string set = TestFiles.Picture("set-qr.png", 20);
            string given = TestFiles.Picture("given-qr.png", 24);
            string face = TestFiles.Picture("face.png", 28);
            using (ViceRun run = Show("play_pic_speed=1"))
            {
                // With no qr_code in the xml, an empty value still shows a 16-pixel-wide picture;
                // the second run, whose xml sets a 20-pixel picture, shows that one instead.
                run.Send("media qr_code=");
                Assert.Equal("|ShowPayQR|16", Showing());
                Assert.Equal(PlayStatus.ShowPayQR, ViceContext.LastPlayStatus);
                run.Send("media qr_code=" + given);
                Assert.Equal("given-qr.png|ShowPayQR|24", Showing());
                run.Send("media face_pic=" + face);
                System.Threading.Thread.Sleep(1500);
                Assert.Equal("face.png|PlayFacePic|28", Showing());
                Assert.Equal(PlayStatus.PlayFacePic, ViceContext.LastPlayStatus);
                Assert.True(Read(f => ViceRun.Find<PictureBox>(f, "picMedia").Visible));
                run.Send("media clear");
                // clear goes back to the advert status with no name or picture and hides picMedia.
                Assert.Equal("|PlayAdPic|0", Showing());
                Assert.Equal(PlayStatus.PlayAdPic, ViceContext.LastPlayStatus);
                Assert.False(Read(f => ViceRun.Find<PictureBox>(f, "picMedia").Visible));
            }
            using (ViceRun run = Show("qr_code=" + set))
            {
                run.Send("media qr_code=");
                Assert.Equal("|ShowPayQR|20", Showing());
            }
        }

        [Fact]
        public void RotationPlaysPicturesAndVideosInTurnAndTheItemPicture()
        {
            string first = TestFiles.Picture("first.png", 20);
            string video = TestFiles.Video("clip.mp4");
            string second = TestFiles.Picture("second.jpg", 24);
            TestFiles.Picture("1001.png", 30);
            using (ViceRun run = Show("play=" + first, "play=" + video, "play=" + second, "play_pic_speed=1",
                "display_item_pic=1", "path_item_pic=" + TestFiles.Media, "format_item_pic=.png"))
            {
                // With play_pic_speed=1 the rotation reaches the video within 3 s.
                Assert.True(ViceRun.WaitFor(() => Showing() == "clip.mp4|PlayVideo|0", 3000));
                Assert.True(Read(f => ViceRun.Find<AxWMPLib.AxWindowsMediaPlayer>(f, "wmpMedia").Visible));
                // Two seconds on, past the 1 s picture speed but short of the stub player's 3 s
                // end, the video must still be on; after it ends, the rotation moves to second.jpg
                // and wraps to first.png.
                System.Threading.Thread.Sleep(2000);
                Assert.Equal("clip.mp4|PlayVideo|0", Showing());
                Assert.True(ViceRun.WaitFor(() => Showing() == "second.jpg|PlayAdPic|24", 3000));
                Assert.True(ViceRun.WaitFor(() => Showing() == "first.png|PlayAdPic|20", 2000));

                // The fields are 1001, Apple, an empty one (\1\1), 5.00, 2 and 10.00. With
                // display_item_pic=1, the code 1001 with path_item_pic and format .png picks
                // 1001.png, which shows at once, and the rotation takes over again within 2 s.
                run.Send("media items=1001\\1Apple\\1\\15.00\\12\\110.00");
                Assert.Equal("1001.png|PlayItemPic|30", Showing());
                Assert.True(ViceRun.WaitFor(() => !Showing().Contains("PlayItemPic"), 2000));
            }
        }

        [Fact]
        public void TickerScrollsTheAdvertsInTurnOrTheWelcomeText()
        {
            using (ViceRun run = Show("advert=First sale", "advert=Second sale", "welcome=Welcome"))
            {
                AdvertPanel ticker = Read(f => ViceRun.Find<AdvertPanel>(f, "plAdvert"));
                Assert.True(ViceRun.WaitFor(() => (string)ViceRun.Field(ticker, "advertText") == "First sale", 3000));
                // GetNextAdvert runs on the form's thread and, after the first advert, gives the
                // second.
                Assert.Equal("Second sale", ViceRun.OnUi(ViceRun.Form<FrmDisplay1706>(), f => ticker.GetNextAdvert()));
            }
            using (ViceRun run = Show("welcome=Welcome"))
            {
                AdvertPanel ticker = Read(f => ViceRun.Find<AdvertPanel>(f, "plAdvert"));
                // With no adverts, the welcome text goes to defText instead of advertText.
                Assert.True(ViceRun.WaitFor(() => (string)ViceRun.Field(ticker, "defText") == "Welcome", 3000));
            }
        }

        /// <summary>
        /// Waits up to 3 s for the text, then returns all output either way, so when the text never
        /// came the caller's Assert shows what was written.
        /// </summary>
        private static string Spoken(StringWriter output, string text)
        {
            ViceRun.WaitFor(() => output.ToString().Contains("text=" + text), 3000);
            return output.ToString();
        }

        [Fact]
        public void SpecPagesTheOffersShowsTheirTextAndSpeaks()
        {
            // Parse gives two items, with fields 2001, Apple, empty, 5.00, 4.00 and 2002, Pear,
            // empty, 3.00, 2.50; the two \3 parts are the ticker text and the spoken text.
            const string spec = "media spec=2001\\1Apple\\1\\15.00\\14.00\\22002\\1Pear\\1\\13.00\\12.50\\3Fruit week\\3Offers on fruit";
            // The SpVoice stub prints to Console.Out, so output goes to a StringWriter here and
            // the finally block restores it even when an assert fails.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(output));
            try
            {
                TestFiles.Picture("2001.png", 20);
                TestFiles.Picture("2002.png", 24);
                using (ViceRun run = Show("use_spec=1", "use_sounds=1", "tts_type=1", "play_pic_speed=5",
                    "path_item_pic=" + TestFiles.Media, "format_item_pic=.png"))
                {
                    run.Send(spec);
                    TableLayoutPanel grid = Read(f => ViceRun.Find<TableLayoutPanel>(f, "plSpec"));
                    Assert.True(ViceRun.WaitFor(() => ViceRun.OnUi(ViceRun.Form<FrmDisplay1706>(), f => grid.Visible), 3000));
                    // The fifth field is the shown price; with two offers, the grid's third box
                    // stays empty and hidden.
                    Assert.Equal("Apple|4.00|True,Pear|2.50|True,||False", Read(f => string.Join(",", new[] { 0, 1, 2 }.Select(i =>
                    {
                        MyItemPicBox box = (MyItemPicBox)grid.Controls[i];
                        return box.ItemName + "|" + box.SpecPrice + "|" + box.Visible;
                    }))));
                    // The first page shows its pictures at once, not a pager's step (5 s) later.
                    Assert.True(ViceRun.WaitFor(() => Read(f => string.Join(",", grid.Controls.Cast<MyItemPicBox>().Take(2).Select(b => b.Image == null ? 0 : b.Image.Width))) == "20,24", 1500));
                    AdvertPanel ticker = Read(f => ViceRun.Find<AdvertPanel>(f, "plAdvert"));
                    Assert.Equal("Fruit week|True", ticker.SpecText + "|" + ticker.ShowSpec);
                    // With tts_type=1 the stub reports its second voice.
                    Assert.Contains("voice=zh-CN voice 1 rate=0 text=Offers on fruit", Spoken(output, "Offers on fruit"));

                    run.Send("media spec=");
                    // An empty spec hides the grid, empties the ticker text and leaves SpecBll
                    // with no offers.
                    Assert.False(Read(f => grid.Visible));
                    Assert.Equal("|False", ticker.SpecText + "|" + ticker.ShowSpec);
                    Assert.False(SpecBll.HasSpecItems);
                }
                using (ViceRun run = Show("use_spec=0", "use_sounds=1"))
                {
                    run.Send(spec);
                    System.Threading.Thread.Sleep(1000);
                    Assert.False(Read(f => ViceRun.Find<TableLayoutPanel>(f, "plSpec").Visible));
                    Assert.Equal("", Read(f => ViceRun.Find<AdvertPanel>(f, "plAdvert").SpecText));
                    // output still holds the first run's spoken line, so that line is cut out
                    // before checking that the use_spec=0 run said nothing more.
                    Assert.DoesNotContain("text=Offers on fruit", output.ToString().Replace("voice 1 rate=0 text=Offers on fruit", ""));
                }
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        [Fact]
        public void SoundsSpeakOnlyWithUseSounds()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(output));
            try
            {
                using (ViceRun run = Show("use_sounds=1", "tts_speed=3"))
                {
                    run.Send("media sounds=Thank you");
                    // tts_speed=3 reaches the voice as rate 3.
                    Assert.Contains("rate=3 text=Thank you", Spoken(output, "Thank you"));
                }
                using (ViceRun run = Show("use_sounds=0"))
                {
                    run.Send("media sounds=Goodbye");
                    // A 1 s wait comes before checking that nothing was said.
                    System.Threading.Thread.Sleep(1000);
                    Assert.DoesNotContain("Goodbye", output.ToString());
                }
            }
            finally
            {
                Console.SetOut(console);
            }
        }
    }
}
