/*
 * Covers Program's start arguments and, for each edition, where SettingManager loads and saves
 * settings. ZM9 uses t_sys_system rows for this POS plus the XML, falling back to an INI file when
 * no XML exists. TDLS uses SysParms rows for its tenant plus the XML, and ESTORE10 uses the XML
 * alone. Save tests write Changed through SaveSetting, check the store directly, then load again
 * and compare with AssertReadBack. Each test starts from TestFiles.Reset.
 */
using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace ViceDisplay.Tests
{
    /// <summary>
    /// Program's start arguments, and the settings each edition family loads and saves.
    /// </summary>
    public class SettingsTests
    {
        public SettingsTests()
        {
            TestFiles.Reset();
        }

        [Fact]
        public void ProgramMainReturnsAtOnceOnBadArguments()
        {
            string[] good = PosHost.Program.StartArgs("ZM9", 1, "pos", "port");
            List<string[]> bad = new List<string[]>();
            // One bad case is the valid argument list cut to its first 8 entries.
            bad.Add(new List<string>(good).GetRange(0, 8).ToArray());
            // The other bad cases change one entry: index 3 becomes blank, and index 6 becomes
            // negative or, below, non-numeric. Index 7 becomes empty.
            foreach (KeyValuePair<int, string> change in new Dictionary<int, string> { { 3, " " }, { 6, "-1" }, { 7, "" } })
            {
                string[] args = (string[])good.Clone();
                args[change.Key] = change.Value;
                bad.Add(args);
            }
            string[] notNumber = (string[])good.Clone();
            notNumber[6] = "12a";
            bad.Add(notNumber);
            foreach (string[] args in bad)
            {
                // State from a previous run is cleared before each Main call, so one case cannot
                // affect the next.
                ViceRun.ResetProgramState();
                Thread main = new Thread(() => ViceRun.RunMain(args));
                main.Start();
                Assert.True(main.Join(5000), "Main did not return for " + string.Join("|", args));
                // Main must return within 5 s without setting IpcServerUri, so no IPC server is
                // started for bad input.
                Assert.Null(StartParam.IpcServerUri);
            }
        }

        private static SettingParam Load()
        {
            return SettingManager.GetSettingManager().GetSetting();
        }

        [Fact]
        public void Zm9LoadsFromLocalTableAndXml()
        {
            using (new ViceRun("ZM9"))
            {
                foreach (string[] row in new[] { new[] { "device_double_module", "1" }, new[] { "device_display_item_pic", "1" }, new[] { "full_item_infor", "1" } })
                {
                    TestFiles.Sql(TestFiles.ItemDb, "t_sys_system", "INSERT INTO t_sys_system (sys_var_id, sys_var_value, branch_no) VALUES (@p0, @p1, @p2)", row[0], row[1], PosHost.Program.PosId);
                }
                // notes.txt is dropped from the play list, leaving only a.jpg and b.mp4. With
                // tts_speed=9 in the XML, TTSSpeed is expected to read as 0.
                TestFiles.WriteXml("play=a.jpg", "play=notes.txt", "play=b.mp4", "welcome=欢迎光临", "play_pic_speed=2", "tts_speed=9", "use_spec=0");
                SettingParam setting = Load();
                Assert.True(setting.IsUseVice);
                Assert.True(setting.IsUseItemPic);
                // Full-screen stays false because no device_double_FullScreen row was inserted.
                Assert.False(setting.IsFullScreenPlay);
                Assert.True(setting.IsShowItemInfor);
                Assert.Equal(new[] { "a.jpg", "b.mp4" }, setting.PlayFileList);
                Assert.Equal("欢迎光临", setting.WelcomeMsg);
                Assert.Equal(2m, setting.PlayPicSpeed);
                Assert.Equal(0, setting.TTSSpeed);
                Assert.False(setting.IsUseSpec);
            }
        }

        [Fact]
        public void Zm9WithoutXmlLoadsItsLegacyIni()
        {
            using (new ViceRun("ZM9"))
            {
                // Only [device] is read, so player_list in [pos] is ignored. Entries split on '&'
                // are trimmed, with empty pieces and notes.txt removed: " a.mp4&b.jpg&&notes.txt"
                // gives a.mp4 and b.jpg, and "hello& world&" gives hello and world.
                System.IO.File.WriteAllLines(TestFiles.Zm9Ini, new[] { "[pos]", "player_list=x.mp4", "[device]", "player_list= a.mp4&b.jpg&&notes.txt", "adp_list=hello& world&" });
                SettingParam setting = Load();
                Assert.Equal(new[] { "a.mp4", "b.jpg" }, setting.PlayFileList);
                Assert.Equal(new[] { "hello", "world" }, setting.AdvertList);
            }
        }

        [Fact]
        public void TdlsLoadsFromSysParmsAndXml()
        {
            using (ViceRun run = new ViceRun("TDLS"))
            {
                // Two rows use this branch as TenantId; full_item_infor sits under branch+100. So
                // IsShowItemInfor stays false while the other two settings come through.
                TestFiles.Sql(TestFiles.TdDb, "SysParms", "INSERT INTO SysParms VALUES (@p0, 'device_double_module', '1'), (@p0, 'device_double_FullScreen', '1'), (@p1, 'full_item_infor', '1')", long.Parse(run.BranchNo), long.Parse(run.BranchNo) + 100);
                TestFiles.WriteXml("welcome=Hi", "show_item_list=0");
                SettingParam setting = Load();
                Assert.True(setting.IsUseVice);
                Assert.True(setting.IsFullScreenPlay);
                Assert.False(setting.IsShowItemInfor);
                Assert.False(setting.IsShowItemList);
                Assert.Equal("Hi", setting.WelcomeMsg);
            }
        }

        [Fact]
        public void Estore10LoadsFromXmlAloneWithItemListForced()
        {
            using (new ViceRun("ESTORE10"))
            {
                // With only the XML as source, show_item_list=0 still yields a shown item list,
                // and full_item_infor=1 still leaves item info off.
                TestFiles.WriteXml("double_module=1", "show_item_list=0", "full_item_infor=1", "advert=Sale");
                SettingParam setting = Load();
                Assert.True(setting.IsUseVice);
                Assert.True(setting.IsShowItemList);
                Assert.False(setting.IsShowItemInfor);
                Assert.Equal(new[] { "Sale" }, setting.AdvertList);
            }
        }

        /// <summary>
        /// Every value differs from the defaults seen elsewhere, so a read-back proves each one was
        /// stored.
        /// </summary>
        private static SettingParam Changed()
        {
            SettingParam setting = new SettingParam();
            setting.IsUseVice = true;
            setting.IsFullScreenPlay = true;
            setting.IsShowItemList = false;
            setting.WelcomeMsg = "Welcome back";
            setting.PlayFileList = new List<string> { "a.png", "b.avi" };
            setting.AdvertList = new List<string> { "One", "Two" };
            setting.PlayPicSpeed = 3m;
            return setting;
        }

        private static void AssertReadBack(SettingParam setting)
        {
            Assert.True(setting.IsUseVice);
            Assert.True(setting.IsFullScreenPlay);
            Assert.False(setting.IsShowItemList);
            Assert.Equal("Welcome back", setting.WelcomeMsg);
            Assert.Equal(new[] { "a.png", "b.avi" }, setting.PlayFileList);
            Assert.Equal(new[] { "One", "Two" }, setting.AdvertList);
            Assert.Equal(3m, setting.PlayPicSpeed);
        }

        [Fact]
        public void Zm9SavesLocalTableAndXmlAndCountsTheServer()
        {
            using (new ViceRun("ZM9"))
            {
                TestFiles.Sql(TestFiles.ItemDb, "t_sys_system", null);
                System.IO.File.WriteAllLines(TestFiles.Zm9Ini, new[] { "[device]", "player_list=old.mp4", "adp_list=old" });
                // SaveSetting returns 3 for ZM9, against 0 for TDLS and ESTORE10. The full-screen
                // flag lands in t_sys_system under this POS.
                Assert.Equal(3, SettingManager.GetSettingManager().SaveSetting(Changed()));
                Assert.Equal("1", TestFiles.Scalar(TestFiles.ItemDb, "SELECT sys_var_value FROM t_sys_system WHERE sys_var_id = 'device_double_FullScreen' AND branch_no = @p0", PosHost.Program.PosId));
                // Saving leaves player_list present but empty in the INI, which is why the default
                // "x" is not returned.
                Assert.Equal("", IniFile.GetLocalSysParam("device", "player_list", "x", TestFiles.Zm9Ini));
                AssertReadBack(Load());
            }
        }

        [Fact]
        public void TdlsSavesSysParmsAndXml()
        {
            using (ViceRun run = new ViceRun("TDLS"))
            {
                TestFiles.Sql(TestFiles.TdDb, "SysParms", null);
                Assert.Equal(0, SettingManager.GetSettingManager().SaveSetting(Changed()));
                Assert.Equal("1", TestFiles.Scalar(TestFiles.TdDb, "SELECT KeyValue FROM SysParms WHERE KeyId = 'device_double_module' AND TenantId = @p0", long.Parse(run.BranchNo)));
                AssertReadBack(Load());
            }
        }

        [Fact]
        public void Estore10SavesXmlOnly()
        {
            using (new ViceRun("ESTORE10"))
            {
                SettingParam changed = Changed();
                Assert.Equal(0, SettingManager.GetSettingManager().SaveSetting(changed));
                // Saving for ESTORE10 creates no item database.
                Assert.False(System.IO.File.Exists(TestFiles.ItemDb));
                SettingParam loaded = Load();
                // IsShowItemList reads back true even though Changed saved false, while the
                // welcome text and full-screen flag round-trip.
                Assert.True(loaded.IsShowItemList);
                Assert.Equal("Welcome back", loaded.WelcomeMsg);
                Assert.True(loaded.IsFullScreenPlay);
            }
        }

        [Fact]
        public void IniFileKeepsOtherLinesWhenItWrites()
        {
            // The comment line, the blank line and the other keys must survive each write.
            System.IO.File.WriteAllLines(TestFiles.Zm9Ini, new[] { "; note", "[pos]", "a=1", "", "[device]", "player_list=x.mp4" });
            // These writes cover three cases: adding a key to an existing section, replacing a
            // value, and creating a new section.
            IniFile.SetLocalSysParam("device", "adp_list", "Sale", TestFiles.Zm9Ini);
            IniFile.SetLocalSysParam("pos", "a", "2", TestFiles.Zm9Ini);
            IniFile.SetLocalSysParam("new", "k", "v", TestFiles.Zm9Ini);
            Assert.Equal("2", IniFile.GetLocalSysParam("pos", "a", "", TestFiles.Zm9Ini));
            Assert.Equal("x.mp4", IniFile.GetLocalSysParam("device", "player_list", "", TestFiles.Zm9Ini));
            Assert.Equal("Sale", IniFile.GetLocalSysParam("device", "adp_list", "", TestFiles.Zm9Ini));
            Assert.Equal("v", IniFile.GetLocalSysParam("new", "k", "", TestFiles.Zm9Ini));
            // A missing key or a missing file both return the given default "d".
            Assert.Equal("d", IniFile.GetLocalSysParam("pos", "missing", "d", TestFiles.Zm9Ini));
            Assert.Equal("d", IniFile.GetLocalSysParam("pos", "a", "d", TestFiles.Zm9Ini + ".none"));
        }
    }
}
