/*
 * Opens FrmSetting through the show_setting command and checks it with controls found by name on
 * its UI thread. Opened waits until the form is visible, and Shown reads five controls into one
 * string. The tests cover three things: values loaded per edition, a save whose result the next
 * show_vice uses, and a close that raises FrmClosedEvent and lets a new form open.
 */
using System.Windows.Forms;
using Xunit;

namespace ViceDisplay.Tests
{
    /// <summary>
    /// The settings form, opened by show_setting.
    /// </summary>
    public class SettingFormTests
    {
        public SettingFormTests()
        {
            TestFiles.Reset();
        }

        /// <summary>
        /// Polls for up to 3000 ms, assigning form inside the lambda. The form must both exist and
        /// be visible before it is returned.
        /// </summary>
        private static FrmSetting Opened()
        {
            FrmSetting form = null;
            Assert.True(ViceRun.WaitFor(() => (form = ViceRun.Form<FrmSetting>()) != null && ViceRun.OnUi(form, f => f.Visible), 3000));
            return form;
        }

        private static string Shown(FrmSetting form)
        {
            return ViceRun.OnUi(form, f => ViceRun.Find<CheckBox>(f, "chkIsUseVice").Checked + "|" + ViceRun.Find<CheckBox>(f, "chkIsShowItemList").Checked
                + "|" + ViceRun.Find<TextBox>(f, "txtWelcomeMsg").Text + "|" + ViceRun.Find<ListBox>(f, "lstPlayFileList").Items.Count
                + "|" + ViceRun.Find<NumericUpDown>(f, "numPlayPicSpeed").Value);
        }

        [Fact]
        public void ShowSettingOpensTheStoredSetting()
        {
            // The t_sys_system row for this POS makes chkIsUseVice true. The XML gives
            // show_item_list=0, two play files and speed 2.5, hence "True|False|Hello|2|2.5".
            TestFiles.Sql(TestFiles.ItemDb, "t_sys_system", "INSERT INTO t_sys_system (sys_var_id, sys_var_value, branch_no) VALUES ('device_double_module', '1', @p0)", PosHost.Program.PosId);
            TestFiles.WriteXml("welcome=Hello", "play=a.jpg", "play=b.mp4", "show_item_list=0", "play_pic_speed=2.5");
            using (ViceRun run = new ViceRun("ZM9"))
            {
                run.Send("control show_setting");
                Assert.Equal("True|False|Hello|2|2.5", Shown(Opened()));
            }
            // ESTORE10 shows the item list checked even with show_item_list=0, and 1.5 as the
            // speed when play_pic_speed is absent.
            TestFiles.WriteXml("double_module=1", "welcome=Store", "show_item_list=0");
            using (ViceRun run = new ViceRun("ESTORE10"))
            {
                run.Send("control show_setting");
                Assert.Equal("True|True|Store|0|1.5", Shown(Opened()));
            }
        }

        [Fact]
        public void SaveWritesTheStoresAndShowViceUsesIt()
        {
            TestFiles.Sql(TestFiles.ItemDb, "t_sys_system", null);
            using (ViceRun run = new ViceRun("ZM9"))
            {
                run.Send("control show_setting");
                FrmSetting form = Opened();
                string message = ViceRun.OnUi(form, f =>
                {
                    ViceRun.Find<CheckBox>(f, "chkIsUseVice").Checked = true;
                    ViceRun.Find<CheckBox>(f, "chkIsShowItemList").Checked = false;
                    ViceRun.Find<TextBox>(f, "txtWelcomeMsg").Text = "Saved welcome";
                    ViceRun.Find<Button>(f, "btnSave").PerformClick();
                    return ViceRun.Find<Label>(f, "lblMsg").Text;
                });
                // The save message mentions the server database and not the local one.
                Assert.Contains("服务器数据库", message);
                Assert.DoesNotContain("本地数据库", message);
                Assert.Equal("1", TestFiles.Scalar(TestFiles.ItemDb, "SELECT sys_var_value FROM t_sys_system WHERE sys_var_id = 'device_double_module'"));
                // OnUi needs a result, so the close returns a dummy 0.
                ViceRun.OnUi(form, f => { f.Close(); return 0; });

                run.Send("control show_vice");
                FrmDisplay1706 display = ViceRun.Form<FrmDisplay1706>();
                Assert.NotNull(display);
                // The welcome text saved from the form becomes the display's advert default text.
                Assert.Equal("Saved welcome", ViceRun.OnUi(display, f => ViceRun.Find<AdvertPanel>(f, "plAdvert").DefaultText));
            }
        }

        [Fact]
        public void ClosingRaisesTheEventAndShowSettingOpensItAgain()
        {
            TestFiles.WriteXml("double_module=1");
            using (ViceRun run = new ViceRun("ESTORE10"))
            {
                run.Send("control show_setting");
                FrmSetting first = Opened();
                string raised = null;
                ViceRun.OnUi(first, f =>
                {
                    f.FrmClosedEvent += name => raised = name;
                    ViceRun.Find<Button>(f, "btnClose").PerformClick();
                    return 0;
                });
                Assert.Equal("FrmSetting", raised);
                // Closing disposes the form, so the next show_setting must build a new instance
                // rather than reuse it.
                Assert.True(first.IsDisposed);
                run.Send("control show_setting");
                FrmSetting second = Opened();
                Assert.NotSame(first, second);
            }
        }
    }
}
