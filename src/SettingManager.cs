/*
 * Loads and saves the settings for the second (customer-facing) screen as one SettingParam,
 * choosing a per-product loader or saver from StartParam.ProductVer. One shared SettingManager,
 * reached through GetSettingManager, holds the current SettingParam behind a lock. LoadSetting
 * fills it once by calling GetSetting, which sends the work to one private Load…Setting method.
 * Depending on the product, values come from a local or server database through an IDbHelper, from
 * lists read by XmlFile, or from INI entries when the XML read returns 1. SaveSetting dispatches
 * the same way and returns 0 on success, a sum of the failure flags 2, 3 and 4, or 1 when nothing
 * was saved.
 */
using System;
using System.Collections.Generic;

namespace ViceDisplay
{
    /// <summary>
    /// 副屏配置管理对象
    /// </summary>
    public class SettingManager
    {

        /// <summary>
        /// The single shared instance. It is created on the first GetSettingManager call and then
        /// kept for the life of the process. Because the constructor is private, that method is the
        /// only way outside code can get a manager, so every caller sees the same stored settings.
        /// </summary>
        private static SettingManager _settingManager = null;

        /// <summary>
        /// Current settings. This stays null until LoadSetting stores a non-null result or a caller
        /// assigns Setting. It holds the object itself, so a caller that edits fields on the
        /// returned SettingParam changes what every other reader of Setting sees.
        /// </summary>
        private SettingParam _settingParam = null;
        /// <summary>
        /// Guards only the reading and replacing of the _settingParam reference. It does not guard
        /// the fields inside the SettingParam, so changes made to those fields through a returned
        /// object are not serialized by this lock.
        /// </summary>
        private Object _settingParamLock = new Object();

        /// <summary>
        /// Private so that no second manager can be created. All state lives in the instance
        /// returned by GetSettingManager.
        /// </summary>
        private SettingManager()
        {
        }

        /// <summary>
        /// Returns the shared manager and creates it on first use. Every later call returns the
        /// same object, so a SettingParam stored through one caller's Setting is visible to all
        /// others.
        /// </summary>
        public static SettingManager GetSettingManager()
        {
            if (_settingManager == null)
            {
                _settingManager = new SettingManager();
            }
            return _settingManager;
        }

        /// <summary>
        /// Reads and replaces the stored SettingParam reference under _settingParamLock. Assigning
        /// null makes the next LoadSetting call read again from the product's storage, because
        /// LoadSetting only loads when this property is null.
        /// </summary>
        public SettingParam Setting
        {
            get
            {
                lock (_settingParamLock)
                {
                    return _settingParam;
                }
            }
            set
            {
                lock (_settingParamLock)
                {
                    _settingParam = value;
                }

            }

        }



        /// <summary>
        /// 读取设置
        /// </summary>
        public void LoadSetting()
        {
            // Loads only when nothing is stored yet. Once a SettingParam is in place, later calls
            // return at once without touching the database, XML or INI sources. To force a reload,
            // set Setting to null first.
            if (this.Setting == null)
            {
                // GetSetting runs outside the lock, so readers of Setting are not held up while it
                // reads from the database and files. Only the final assignment takes the lock.
                SettingParam setp = GetSetting();
                // GetSetting returns null for a ProductVer it has no branch for. In that case
                // nothing is stored and Setting stays null, so each later LoadSetting call tries
                // again and gets null again.
                if (setp != null)
                {
                    lock (_settingParamLock)
                    {
                        // Stores the freshly loaded object directly in the field under the same
                        // lock the Setting setter uses.
                        _settingParam = setp;
                    }
                }

            }
        }

        /// <summary>
        /// 加载外置屏设置表
        /// </summary>
        /// <returns></returns>
        public SettingParam LoadVitalSettingFromXML()
        {
            // Reads only two keys from the XML lists and returns a fresh SettingParam. Every other
            // property keeps its SettingParam default. The result is not stored in Setting, so it
            // reaches only the caller.
            SettingParam setting = new SettingParam();
            try
            {
                // Only the two keys listed here are requested, so the dictionary filled by
                // XmlFile.Read can hold nothing else.
                List<string> plist = new List<string>();
                plist.Add("show_item_list"); //是否显示商品列表窗口
                plist.Add("use_spec"); //使用外置屏的高级功能

                Dictionary<string, List<string>> dict = null;
                // XmlFile.Read fills dict with one list per requested key. Only a return value of
                // 0 is treated as a read to use; any other value leaves both options at their
                // defaults.
                int nRet = XmlFile.Read(plist, out dict);
                if (nRet == 0)
                {
                    List<string> templist = null;
                    if (dict.TryGetValue("show_item_list", out templist) && templist != null && templist.Count > 0)
                    {
                        // The last entry in the list wins. For example, if the stored list is
                        // ["0", "1"], the value checked is "1" and IsShowItemList becomes true.
                        // Only the exact string "1" turns it on.
                        setting.IsShowItemList = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("use_spec", out templist) && templist != null && templist.Count > 0)
                    {
                        // The test is inverted compared with the other flags. Any value except
                        // exactly "0" turns the feature on, so "1", "" or "2" all give true. A
                        // missing or empty list leaves the SettingParam default.
                        setting.IsUseSpec = templist[templist.Count - 1] != "0"; //使用外置屏的高级功能
                    }
                }

            }
            catch (Exception exp)
            {
                // Any exception during the read is logged and swallowed. The caller still gets the
                // SettingParam with whatever values were set before the failure.
                LogWriter.WriteErrLog(exp);
            }

            // Never null: the object created at the start is returned on every path.
            return setting;


        }



        /// <summary>
        /// 获取外置屏的配置
        /// </summary>
        /// <returns></returns>
        public SettingParam GetSetting()
        {
            // Stays null when ProductVer matches none of the branches below. LoadSetting treats a
            // null result as "nothing loaded".
            SettingParam setting = null;
            // Each product group maps to one loader. SaveSetting uses the same grouping, so a
            // product added here also needs a branch there; otherwise its settings load but
            // SaveSetting returns 1 without saving.
            if (StartParam.ProductVer == ProductVerType.ZM9
                || StartParam.ProductVer == ProductVerType.BALV3
                || StartParam.ProductVer == ProductVerType.FSV9
                || StartParam.ProductVer == ProductVerType.YYTV3
                || StartParam.ProductVer == ProductVerType.BAKEV9
                || StartParam.ProductVer == ProductVerType.BALV8)
            {
                // These six products keep their on/off switches in the database (local first, then
                // server) and their display, media and voice options in the XML lists, with an INI
                // fallback for the play and advert lists.
                setting = LoadZM9Setting();
            }
            else if (StartParam.ProductVer == ProductVerType.TDLS
                || StartParam.ProductVer == ProductVerType.TDCY)
            {
                // TDLS and TDCY read their switches through TDDbHelper's local store only, with no
                // server fallback, and the rest from the XML lists.
                setting = LoadTDSetting();
            }
            else if (StartParam.ProductVer == ProductVerType.HBPOSEV9)
            {
                // The switches for this product are read from the XML lists, not from a database.
                setting = LoadHBPOSEV9Setting();
                // Applied after loading, so it overrides any double_module value read from the
                // XML. The loader always returns a new SettingParam, never null, so this
                // assignment always has an object to set.
                setting.IsUseVice = true; //不管什么情况 都开启外置屏
            }
            else if (StartParam.ProductVer == ProductVerType.EBEAUTY5)
            {
                // Everything comes from the XML lists. When the XML read returns 1, it falls back
                // to the INI section "pos" for the screen switch and the play and advert lists.
                setting = LoadEBEAUTY5Setting();
            }
            else if (StartParam.ProductVer == ProductVerType.ISSYYTPROV3)
            {
                // XML lists only: there is no database step and no INI fallback.
                setting = LoadISSYYTPROV3Setting();
            }
            else if (StartParam.ProductVer == ProductVerType.STOREV8
                || StartParam.ProductVer == ProductVerType.SXPOS8
                )
            {
                // XML lists, with an INI fallback under section "device" that also forces
                // IsUseVice on when the XML read returns 1.
                setting = LoadSTOREV8Setting();
            }
            else if (StartParam.ProductVer == ProductVerType.ESHOP5)
            {
                // XML lists only, with the same keys and rules as the EBEAUTY5 loader but no INI
                // fallback.
                setting = LoadESHOP5Setting();
            }
            else if (StartParam.ProductVer == ProductVerType.ZM10)
            {
                // Same database-then-XML path as ZM9, but it reads no TTS, sound, replay or
                // use_spec keys and has no INI fallback.
                setting = LoadZM10Setting();
            }
            else if (StartParam.ProductVer == ProductVerType.STOREV9
                || StartParam.ProductVer == ProductVerType.EWEIGHT5
                || StartParam.ProductVer == ProductVerType.ESTORE10
                || StartParam.ProductVer == ProductVerType.FSV10
                || StartParam.ProductVer == ProductVerType.HBPOSV10)
            {
                // Shared XML-only loader for five products. Besides the display options, it also
                // reads the TTS, sound, replay and use_spec keys.
                setting = LoadCommonSetting();
                if (StartParam.ProductVer == ProductVerType.ESTORE10)
                {
                    // Forced after loading, so ESTORE10 always shows the item list whatever
                    // show_item_list held. The loader never returns null, so this assignment
                    // always has an object to set.
                    setting.IsShowItemList = true;
                }
            }

            // Null only when no branch matched; every loader returns an object.
            return setting;
        }




        #region 加载当前的配置参数

        /// <summary>
        /// 加载ZM9副屏设置
        /// </summary>
        /// <returns></returns>
        private SettingParam LoadZM9Setting()
        {
            // Starts from SettingParam defaults. Every key that is missing, fails a check or is
            // never read leaves its default in place.
            SettingParam setting = new SettingParam();
            try
            {
                // DbHelper supplies both the local and the server parameter stores used in the two
                // database reads below.
                IDbHelper dbHelper = new DbHelper();
                Dictionary<string, string> saveDict = null;

                List<string> pList = new List<string>();
                pList.Add("device_double_module"); //使用副屏(客显)
                pList.Add("device_display_item_pic"); //显示商品图片
                pList.Add("device_double_FullScreen"); //使用全屏显示          
                // BALV3 and BALV8 do not request full_item_infor, so IsShowItemInfor keeps its
                // default for them. SaveZM9Setting likewise skips writing that key for these two
                // products.
                if (StartParam.ProductVer != ProductVerType.BALV3 && StartParam.ProductVer != ProductVerType.BALV8)
                {
                    pList.Add("full_item_infor"); //是否整合商品信息
                }

                // The local store is read first. The server is asked only when the local store
                // returns no entries at all, not when just some keys are missing. For example, if
                // the local store holds only device_double_module, the other flags keep their
                // defaults and the server is not queried.
                saveDict = dbHelper.LoadParamFromLocalDb(pList); //读取本地配置
                // The Count check decides between local and server. A null dictionary here would
                // throw; the catch below would log it and return the defaults.
                if (saveDict.Count > 0)
                {
                    string pvalue = null;
                    if (saveDict.TryGetValue("device_double_module", out pvalue))
                    {
                        // The stored values are the "1"/"0" strings written by SaveZM9Setting.
                        // Anything other than exactly "1", including an empty string, means off.
                        setting.IsUseVice = pvalue == "1";
                    }
                    if (saveDict.TryGetValue("device_display_item_pic", out pvalue))
                    {
                        setting.IsUseItemPic = pvalue == "1";
                    }
                    if (saveDict.TryGetValue("device_double_FullScreen", out pvalue))
                    {
                        setting.IsFullScreenPlay = pvalue == "1";
                    }
                    if (saveDict.TryGetValue("full_item_infor", out pvalue))
                    {
                        setting.IsShowItemInfor = pvalue == "1";
                    }
                }
                else
                {
                    // Fallback used when the local store was empty. The server values go through
                    // the same four keys and the same exact-"1" test.
                    saveDict = dbHelper.LoadParamFromServerDb(pList);
                    // If the server also returns nothing, all four switches keep their
                    // SettingParam defaults.
                    if (saveDict.Count > 0)
                    {
                        string pvalue = null;
                        if (saveDict.TryGetValue("device_double_module", out pvalue))
                        {
                            setting.IsUseVice = pvalue == "1";
                        }
                        if (saveDict.TryGetValue("device_display_item_pic", out pvalue))
                        {
                            setting.IsUseItemPic = pvalue == "1";
                        }
                        if (saveDict.TryGetValue("device_double_FullScreen", out pvalue))
                        {
                            setting.IsFullScreenPlay = pvalue == "1";
                        }
                        if (saveDict.TryGetValue("full_item_infor", out pvalue))
                        {
                            setting.IsShowItemInfor = pvalue == "1";
                        }
                    }
                }

                // Second source: the display, media and voice options live in the XML lists. This
                // step runs whatever the database step found.
                List<string> plist = new List<string>();
                plist.Add("play"); //播放文件列表
                plist.Add("advert"); //广告文件列表
                plist.Add("bkgpic"); //背景图片
                plist.Add("qr_code"); //二维码
                plist.Add("logo"); //logo
                plist.Add("welcome"); //欢迎语
                plist.Add("show_item_list"); //是否显示商品列表窗口
                plist.Add("play_pic_speed"); //图片播放速度
                plist.Add("format_item_pic"); //商品图片格式
                plist.Add("path_item_pic"); //商品图片路径
                plist.Add("tts_type"); //TTS类型
                plist.Add("retimes"); //重播时间
                plist.Add("use_resounds"); //缺货重播语音
                plist.Add("use_spec"); //使用外置屏的高级功能
                plist.Add("tts_speed"); //TTS速度
                plist.Add("use_sounds"); //使用声效

                Dictionary<string, List<string>> dict = null;
                // The return value picks the source. 0 reads dict; 1 falls back to the INI player
                // and advert lists; any other value leaves all these options at their defaults.
                int nRet = XmlFile.Read(plist, out dict);
                // Each branch below reads the last entry of a key's list, so a repeated key
                // resolves to its latest value.
                if (nRet == 0)
                {
                    List<string> templist = null;
                    // TryGetValue alone guards the play list. A null list that is present is
                    // handed to CheckPlayFileFormat, which turns it into an empty list.
                    if (dict.TryGetValue("play", out templist))
                    {
                        // Play-list entries are filtered to video or picture files by
                        // CheckPlayFileFormat. The result is always a new list, never null.
                        setting.PlayFileList = CheckPlayFileFormat(templist); //播放文件列表
                    }
                    if (dict.TryGetValue("advert", out templist))
                    {
                        // The advert list is taken as stored, without the file-type filter applied
                        // to the play list.
                        setting.AdvertList = templist; //广告文件列表
                    }
                    // A picture path is accepted only when the last entry passes
                    // SISString.CheckPic; otherwise BkgPicPath keeps its default. The QR code and
                    // logo paths below follow the same rule.
                    if (dict.TryGetValue("bkgpic", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.BkgPicPath = templist[templist.Count - 1]; //背景图片路径
                    }
                    if (dict.TryGetValue("qr_code", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.QRCodePath = templist[templist.Count - 1]; //二维码图片
                    }
                    if (dict.TryGetValue("logo", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.LogoPath = templist[templist.Count - 1]; //logo图片路径
                    }
                    // The welcome text is taken as-is from the last entry; no check is applied, so
                    // an empty string is kept if that is what is stored.
                    if (dict.TryGetValue("welcome", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.WelcomeMsg = templist[templist.Count - 1];  //欢迎语
                    }
                    // Exact "1" turns the item-list window on; "0", "" or any other text turns it
                    // off.
                    if (dict.TryGetValue("show_item_list", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsShowItemList = templist[templist.Count - 1] == "1"; //是否显示商品列表窗口
                    }
                    // Key present with at least one entry: the last entry is converted.
                    if (dict.TryGetValue("play_pic_speed", out templist) && templist != null && templist.Count > 0)
                    {
                        // 1.5 is passed to SISString.TryToDecimal as the fallback value for an
                        // entry it cannot convert.
                        setting.PlayPicSpeed = SISString.TryToDecimal(templist[templist.Count - 1], 1.5m); //图片播放速度
                    }
                    if (dict.TryGetValue("format_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        // The picture format is stored without checks and is used as given.
                        setting.ItemPicFormat = templist[templist.Count - 1];//商品图片格式
                    }
                    if (dict.TryGetValue("path_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicPath = templist[templist.Count - 1]; //商品图片路径
                    }
                    // The TTS type string is copied as-is; SaveZM9Setting later writes it back
                    // with ToString.
                    if (dict.TryGetValue("tts_type", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.TTSType = templist[templist.Count - 1]; //TTS类型
                    }
                    // Exact "1" enables replaying the out-of-stock voice; anything else disables
                    // it.
                    if (dict.TryGetValue("use_resounds", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsUseReSounds = templist[templist.Count - 1] == "1"; //缺货重播语音
                    }
                    if (dict.TryGetValue("retimes", out templist) && templist != null && templist.Count > 0)
                    {
                        // 60 is the fallback for an entry that cannot be converted.
                        setting.Retimes = SISString.TryToInt(templist[templist.Count - 1], 60); //重播时间
                        // Only negative results are replaced, so 0 is kept. For example, "-5"
                        // becomes 60, "0" stays 0 and "90" stays 90.
                        if (setting.Retimes < 0)
                        {
                            setting.Retimes = 60;
                        }
                    }
                    // The last entry decides, with the inverted test used for use_spec everywhere
                    // in this class.
                    if (dict.TryGetValue("use_spec", out templist) && templist != null && templist.Count > 0)
                    {
                        // Anything but exactly "0" enables the advanced features, so an empty
                        // entry also counts as on.
                        setting.IsUseSpec = templist[templist.Count - 1] != "0"; //使用外置屏的高级功能
                    }
                    // Exact "1" enables sound effects.
                    if (dict.TryGetValue("use_sounds", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsUseSounds = templist[templist.Count - 1] == "1"; //使用声效
                    }
                    if (dict.TryGetValue("tts_speed", out templist) && templist != null && templist.Count > 0)
                    {
                        // 0 is the fallback for an entry that cannot be converted.
                        setting.TTSSpeed = SISString.TryToInt(templist[templist.Count - 1], 0); //TTS速度
                        // Values are kept only within -5..5; anything outside that range is reset
                        // to 0. For example, "7" becomes 0, "-5" stays -5 and "3" stays 3.
                        if (setting.TTSSpeed > 5 || setting.TTSSpeed < -5)
                        {
                            setting.TTSSpeed = 0;
                        }
                    }

                }
                else if (nRet == 1)
                {
                    // Fallback when XmlFile.Read returns 1. The play and advert lists come from
                    // INI section "device", keys player_list and adp_list, as '&'-separated
                    // strings. SaveZM9Setting empties both keys after a successful XML write, so
                    // after such a save this path finds empty strings and leaves both lists at
                    // their defaults.
                    string playfilestr = IniFile.GetLocalSysParam("device", "player_list", "", StartParam.IniFilePath);
                    // Trimmed first, so a value made only of spaces counts as empty and is
                    // skipped.
                    playfilestr = playfilestr.Trim();
                    if (!string.IsNullOrEmpty(playfilestr))
                    {
                        // For example, "a.mp4& b.jpg&&x" splits into four pieces. The empty piece
                        // is dropped, and the others are kept only if SISString.CheckVideoOrPic
                        // accepts them, stored trimmed.
                        string[] parr = playfilestr.Split('&');
                        List<string> filelist = new List<string>();
                        foreach (string psubs in parr)
                        {
                            // Pieces that are empty or only spaces are skipped before the
                            // file-type check.
                            if (psubs != null && !string.IsNullOrEmpty(psubs.Trim()))
                            {
                                // Only pieces accepted by SISString.CheckVideoOrPic make it into
                                // the play list.
                                if (SISString.CheckVideoOrPic(psubs)) //文件类型符合
                                {
                                    filelist.Add(psubs.Trim());
                                }
                            }
                        }
                        // Assigned only when the INI string was non-empty; otherwise PlayFileList
                        // keeps its default.
                        setting.PlayFileList = filelist; //播放列表
                    }

                    // The advert list is read from the same "device" section, key adp_list.
                    string adpfilestr = IniFile.GetLocalSysParam("device", "adp_list", "", StartParam.IniFilePath);
                    adpfilestr = adpfilestr.Trim();
                    if (!string.IsNullOrEmpty(adpfilestr))
                    {
                        // Advert pieces are trimmed and empty ones dropped, but no file-type check
                        // is applied.
                        string[] parr = adpfilestr.Split('&');
                        List<string> filelist = new List<string>();
                        foreach (string psubs in parr)
                        {
                            if (psubs != null && !string.IsNullOrEmpty(psubs.Trim()))
                            {
                                filelist.Add(psubs.Trim());
                            }
                        }
                        // Set only for a non-empty INI string; an empty adp_list leaves AdvertList
                        // at its default.
                        setting.AdvertList = filelist; //广告列表
                    }
                }
            }
            catch (Exception exp)
            {
                // Logged and swallowed. Values set before the exception are returned; the rest
                // keep their defaults.
                LogWriter.WriteErrLog(exp);
            }

            // Always a non-null SettingParam, even after an exception.
            return setting;
        }



        /// <summary>
        /// 加载ZM10副屏的设置
        /// </summary>
        /// <returns></returns>
        private SettingParam LoadZM10Setting()
        {
            // Same two-stage read as LoadZM9Setting: database switches first, then the XML lists.
            // Here full_item_infor is always requested, the XML step reads only the ten display
            // and media keys, and there is no INI fallback.
            SettingParam setting = new SettingParam();
            try
            {
                // DbHelper provides the local and server stores, as in the ZM9 loader.
                IDbHelper dbHelper = new DbHelper();
                Dictionary<string, string> saveDict = null;

                List<string> pList = new List<string>();
                pList.Add("device_double_module"); //使用副屏(客显)
                pList.Add("device_display_item_pic"); //显示商品图片
                pList.Add("device_double_FullScreen"); //使用全屏显示               
                pList.Add("full_item_infor"); //是否整合商品信息

                // Local store first; the result decides whether the server is asked.
                saveDict = dbHelper.LoadParamFromLocalDb(pList); //读取本地配置
                // The server store is used only when the local store returns an empty dictionary.
                if (saveDict.Count > 0)
                {
                    string pvalue = null;
                    if (saveDict.TryGetValue("device_double_module", out pvalue))
                    {
                        setting.IsUseVice = pvalue == "1";
                    }
                    if (saveDict.TryGetValue("device_display_item_pic", out pvalue))
                    {
                        setting.IsUseItemPic = pvalue == "1";
                    }
                    if (saveDict.TryGetValue("device_double_FullScreen", out pvalue))
                    {
                        setting.IsFullScreenPlay = pvalue == "1";
                    }
                    if (saveDict.TryGetValue("full_item_infor", out pvalue))
                    {
                        setting.IsShowItemInfor = pvalue == "1";
                    }
                }
                else
                {
                    // If the server also returns nothing, all four switches keep their defaults.
                    saveDict = dbHelper.LoadParamFromServerDb(pList);
                    if (saveDict.Count > 0)
                    {
                        string pvalue = null;
                        if (saveDict.TryGetValue("device_double_module", out pvalue))
                        {
                            setting.IsUseVice = pvalue == "1";
                        }
                        if (saveDict.TryGetValue("device_display_item_pic", out pvalue))
                        {
                            setting.IsUseItemPic = pvalue == "1";
                        }
                        if (saveDict.TryGetValue("device_double_FullScreen", out pvalue))
                        {
                            setting.IsFullScreenPlay = pvalue == "1";
                        }
                        if (saveDict.TryGetValue("full_item_infor", out pvalue))
                        {
                            setting.IsShowItemInfor = pvalue == "1";
                        }
                    }
                }

                // No TTS, sound, replay or use_spec keys are requested, so those SettingParam
                // properties keep their defaults for ZM10.
                List<string> plist = new List<string>();
                plist.Add("play"); //播放文件列表
                plist.Add("advert"); //广告文件列表
                plist.Add("bkgpic"); //背景图片
                plist.Add("qr_code"); //二维码
                plist.Add("logo"); //logo
                plist.Add("welcome"); //欢迎语
                plist.Add("show_item_list"); //是否显示商品列表窗口
                plist.Add("play_pic_speed"); //图片播放速度
                plist.Add("format_item_pic"); //商品图片格式
                plist.Add("path_item_pic"); //商品图片路径

                Dictionary<string, List<string>> dict = null;
                // Unlike ZM9, any non-zero result leaves all XML-backed options at their defaults;
                // no INI values are read.
                int nRet = XmlFile.Read(plist, out dict);
                if (nRet == 0)
                {
                    List<string> templist = null;
                    // The play list is taken when the key is present, even if its list is empty or
                    // null.
                    if (dict.TryGetValue("play", out templist))
                    {
                        setting.PlayFileList = CheckPlayFileFormat(templist); //播放文件列表
                    }
                    // The advert list is stored as read, without filtering.
                    if (dict.TryGetValue("advert", out templist))
                    {
                        setting.AdvertList = templist; //广告文件列表
                    }
                    // Kept only when SISString.CheckPic accepts the last entry; a rejected path
                    // leaves the default.
                    if (dict.TryGetValue("bkgpic", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.BkgPicPath = templist[templist.Count - 1]; //背景图片路径
                    }
                    if (dict.TryGetValue("qr_code", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.QRCodePath = templist[templist.Count - 1]; //二维码图片
                    }
                    if (dict.TryGetValue("logo", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.LogoPath = templist[templist.Count - 1]; //logo图片路径
                    }
                    // The welcome text is copied without checks.
                    if (dict.TryGetValue("welcome", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.WelcomeMsg = templist[templist.Count - 1];  //欢迎语
                    }
                    if (dict.TryGetValue("show_item_list", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsShowItemList = templist[templist.Count - 1] == "1"; //是否显示商品列表窗口
                    }
                    // 1.5 is the fallback passed for an entry that cannot be converted.
                    if (dict.TryGetValue("play_pic_speed", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.PlayPicSpeed = SISString.TryToDecimal(templist[templist.Count - 1], 1.5m); //图片播放速度
                    }
                    if (dict.TryGetValue("format_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicFormat = templist[templist.Count - 1];//商品图片格式
                    }
                    if (dict.TryGetValue("path_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicPath = templist[templist.Count - 1]; //商品图片路径
                    }

                }

            }
            catch (Exception exp)
            {
                // Logged; the partly filled setting is still returned.
                LogWriter.WriteErrLog(exp);
            }

            return setting;
        }



        /// <summary>
        /// 加载TD副屏设置
        /// </summary>
        /// <returns></returns>
        private SettingParam LoadTDSetting()
        {
            // Same shape as the ZM10 loader, but the database switches come from TDDbHelper's
            // local store only.
            SettingParam setting = new SettingParam();
            try
            {
                // TDDbHelper is used in place of DbHelper for this product family; SaveTDSetting
                // uses it as well.
                IDbHelper dbHelper = new TDDbHelper();
                Dictionary<string, string> saveDict = null;

                List<string> pList = new List<string>();
                pList.Add("device_double_module"); //使用副屏(客显)
                pList.Add("device_display_item_pic"); //显示商品图片
                pList.Add("device_double_FullScreen"); //使用全屏显示               
                pList.Add("full_item_infor"); //是否整合商品信息

                // Only the local store is read in this method.
                saveDict = dbHelper.LoadParamFromLocalDb(pList); //读取本地配置
                // There is no server fallback: if the local store returns nothing, all four
                // switches keep their defaults.
                if (saveDict.Count > 0)
                {
                    string pvalue = null;
                    if (saveDict.TryGetValue("device_double_module", out pvalue))
                    {
                        setting.IsUseVice = pvalue == "1";
                    }
                    if (saveDict.TryGetValue("device_display_item_pic", out pvalue))
                    {
                        setting.IsUseItemPic = pvalue == "1";
                    }
                    if (saveDict.TryGetValue("device_double_FullScreen", out pvalue))
                    {
                        setting.IsFullScreenPlay = pvalue == "1";
                    }
                    if (saveDict.TryGetValue("full_item_infor", out pvalue))
                    {
                        setting.IsShowItemInfor = pvalue == "1";
                    }
                }


                // The ten XML keys are the same ones the ZM10 loader requests.
                List<string> plist = new List<string>();
                plist.Add("play"); //播放文件列表
                plist.Add("advert"); //广告文件列表
                plist.Add("bkgpic"); //背景图片
                plist.Add("qr_code"); //二维码
                plist.Add("logo"); //logo
                plist.Add("welcome"); //欢迎语
                plist.Add("show_item_list"); //是否显示商品列表窗口
                plist.Add("play_pic_speed"); //图片播放速度
                plist.Add("format_item_pic"); //商品图片格式
                plist.Add("path_item_pic"); //商品图片路径

                Dictionary<string, List<string>> dict = null;
                // Only a return value of 0 is read; any other value leaves the display and media
                // options at their defaults.
                int nRet = XmlFile.Read(plist, out dict);
                if (nRet == 0)
                {
                    List<string> templist = null;
                    // The play list is taken when the key exists, and CheckPlayFileFormat handles
                    // a null list.
                    if (dict.TryGetValue("play", out templist))
                    {
                        setting.PlayFileList = CheckPlayFileFormat(templist); //播放文件列表
                    }
                    // The advert list is assigned unfiltered.
                    if (dict.TryGetValue("advert", out templist))
                    {
                        setting.AdvertList = templist; //广告文件列表
                    }
                    // The background picture must pass SISString.CheckPic to replace the default.
                    if (dict.TryGetValue("bkgpic", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.BkgPicPath = templist[templist.Count - 1]; //背景图片路径
                    }
                    if (dict.TryGetValue("qr_code", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.QRCodePath = templist[templist.Count - 1]; //二维码图片
                    }
                    if (dict.TryGetValue("logo", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.LogoPath = templist[templist.Count - 1]; //logo图片路径
                    }
                    // The welcome text is copied unchecked.
                    if (dict.TryGetValue("welcome", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.WelcomeMsg = templist[templist.Count - 1];  //欢迎语
                    }
                    // Exact "1" shows the item list.
                    if (dict.TryGetValue("show_item_list", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsShowItemList = templist[templist.Count - 1] == "1"; //是否显示商品列表窗口
                    }
                    // 1.5 is the fallback for an entry that cannot be converted.
                    if (dict.TryGetValue("play_pic_speed", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.PlayPicSpeed = SISString.TryToDecimal(templist[templist.Count - 1], 1.5m); //图片播放速度
                    }
                    if (dict.TryGetValue("format_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicFormat = templist[templist.Count - 1];//商品图片格式
                    }
                    if (dict.TryGetValue("path_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicPath = templist[templist.Count - 1]; //商品图片路径
                    }

                }

            }
            catch (Exception exp)
            {
                // Logged; the returned setting keeps defaults for anything not yet read.
                LogWriter.WriteErrLog(exp);
            }

            return setting;
        }


        /// <summary>
        /// 加载HBPOSEV9副屏设置
        /// </summary>
        /// <returns></returns>
        private SettingParam LoadHBPOSEV9Setting()
        {
            // Reads everything, including the three on/off switches, from the XML lists; no
            // database is involved.
            SettingParam setting = new SettingParam();
            try
            {
                // Fourteen keys: the three switches, ten display and media keys, and
                // full_item_infor.
                List<string> plist = new List<string>();
                // The switch keys here are double_module, double_fullscreen and display_item_pic,
                // not the device_-prefixed database names read by the ZM9 loader.
                plist.Add("double_module");
                plist.Add("double_fullscreen");
                plist.Add("display_item_pic");
                plist.Add("play");
                plist.Add("advert");
                plist.Add("bkgpic");
                plist.Add("qr_code");
                plist.Add("logo");
                plist.Add("welcome");
                plist.Add("show_item_list");
                plist.Add("play_pic_speed");
                plist.Add("format_item_pic");
                plist.Add("path_item_pic");
                plist.Add("full_item_infor");

                Dictionary<string, List<string>> dict = null;
                int nRet = XmlFile.Read(plist, out dict);
                // A non-zero read result leaves every option at its default; GetSetting then
                // forces IsUseVice on anyway.
                if (nRet == 0)
                {
                    List<string> templist = null;
                    // Play-list entries are filtered by CheckPlayFileFormat, giving an empty list
                    // for a null one.
                    if (dict.TryGetValue("play", out templist))
                    {
                        setting.PlayFileList = CheckPlayFileFormat(templist);
                    }
                    if (dict.TryGetValue("advert", out templist))
                    {
                        // The advert list is assigned unfiltered.
                        setting.AdvertList = templist;
                    }
                    // Picture paths must pass SISString.CheckPic; the QR code and logo entries
                    // follow the same rule.
                    if (dict.TryGetValue("bkgpic", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.BkgPicPath = templist[templist.Count - 1];
                    }
                    if (dict.TryGetValue("qr_code", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {

                        setting.QRCodePath = templist[templist.Count - 1];
                    }
                    if (dict.TryGetValue("logo", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.LogoPath = templist[templist.Count - 1];

                    }
                    // The welcome text is copied as stored.
                    if (dict.TryGetValue("welcome", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.WelcomeMsg = templist[templist.Count - 1];
                    }
                    // The last entry decides the switch.
                    if (dict.TryGetValue("double_module", out templist) && templist != null && templist.Count > 0)
                    {
                        // Only "1" enables the second screen here, but GetSetting overrides this
                        // to true for HBPOSEV9, so what is stored has no effect on the loaded
                        // value.
                        setting.IsUseVice = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("double_fullscreen", out templist) && templist != null && templist.Count > 0)
                    {
                        // Exact "1" enables full-screen play.
                        setting.IsFullScreenPlay = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("display_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsUseItemPic = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("show_item_list", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsShowItemList = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("play_pic_speed", out templist) && templist != null && templist.Count > 0)
                    {
                        // 1.5 is the fallback for an entry that cannot be converted.
                        setting.PlayPicSpeed = SISString.TryToDecimal(templist[templist.Count - 1], 1.5m);
                    }
                    if (dict.TryGetValue("format_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicFormat = templist[templist.Count - 1];
                    }
                    if (dict.TryGetValue("path_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicPath = templist[templist.Count - 1];
                    }
                    // Read the same way as the other flags: exact "1" means on.
                    if (dict.TryGetValue("full_item_infor", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsShowItemInfor = templist[templist.Count - 1] == "1";
                    }
                }

            }
            catch (Exception exp)
            {
                // Logged; GetSetting still receives a non-null object to set IsUseVice on.
                LogWriter.WriteErrLog(exp);
            }

            return setting;
        }



        /// <summary>
        /// EBEAUTY5外置副屏设置
        /// </summary>
        /// <returns></returns>
        private SettingParam LoadEBEAUTY5Setting()
        {
            // Reads the same fourteen keys as the HBPOSEV9 loader. When XmlFile.Read returns 1, it
            // falls back to INI section "pos" for the screen switch and both lists.
            SettingParam setting = new SettingParam();
            try
            {
                // Key list identical to the HBPOSEV9 loader's.
                List<string> plist = new List<string>();
                plist.Add("double_module");
                plist.Add("double_fullscreen");
                plist.Add("display_item_pic");
                plist.Add("play");
                plist.Add("advert");
                plist.Add("bkgpic");
                plist.Add("qr_code");
                plist.Add("logo");
                plist.Add("welcome");
                plist.Add("show_item_list");
                plist.Add("play_pic_speed");
                plist.Add("format_item_pic");
                plist.Add("path_item_pic");
                plist.Add("full_item_infor");

                // dict is filled by XmlFile.Read only.
                Dictionary<string, List<string>> dict = null;
                // 0 means read dict, 1 means use the INI fallback, and any other value keeps the
                // defaults.
                int nRet = XmlFile.Read(plist, out dict);
                // Reading uses the last entry of each key's list.
                if (nRet == 0)
                {
                    List<string> templist = null;
                    if (dict.TryGetValue("play", out templist))
                    {
                        // Filtered to video or picture files.
                        setting.PlayFileList = CheckPlayFileFormat(templist);
                    }
                    if (dict.TryGetValue("advert", out templist))
                    {
                        // Assigned as stored.
                        setting.AdvertList = templist;
                    }
                    // Picture paths are accepted only after SISString.CheckPic.
                    if (dict.TryGetValue("bkgpic", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.BkgPicPath = templist[templist.Count - 1];
                    }
                    if (dict.TryGetValue("qr_code", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {

                        setting.QRCodePath = templist[templist.Count - 1];
                    }
                    if (dict.TryGetValue("logo", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.LogoPath = templist[templist.Count - 1];

                    }
                    if (dict.TryGetValue("welcome", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.WelcomeMsg = templist[templist.Count - 1];
                    }
                    // double_module is read from the XML here, unlike the database-backed ZM9
                    // path.
                    if (dict.TryGetValue("double_module", out templist) && templist != null && templist.Count > 0)
                    {
                        // Exact "1" enables the second screen; no override follows for this
                        // product.
                        setting.IsUseVice = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("double_fullscreen", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsFullScreenPlay = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("display_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsUseItemPic = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("show_item_list", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsShowItemList = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("play_pic_speed", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.PlayPicSpeed = SISString.TryToDecimal(templist[templist.Count - 1], 1.5m);
                    }
                    if (dict.TryGetValue("format_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicFormat = templist[templist.Count - 1];
                    }
                    if (dict.TryGetValue("path_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicPath = templist[templist.Count - 1];
                    }
                    // Exact "1" enables IsShowItemInfor.
                    if (dict.TryGetValue("full_item_infor", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsShowItemInfor = templist[templist.Count - 1] == "1";
                    }

                }
                else if (nRet == 1)//当读取配置失败时
                {
                    // The INI fallback reads section "pos". IsUseVice is on only when
                    // double_module, trimmed, is exactly "1". SaveEBEAUTY5Setting writes "0" here
                    // after a successful XML save, so a later fallback reads the screen as off.
                    setting.IsUseVice = IniFile.GetLocalSysParam("pos", "double_module", "", StartParam.IniFilePath).Trim() == "1";
                    //播放文件列表
                    string playfilestr = IniFile.GetLocalSysParam("pos", "player_list", "", StartParam.IniFilePath);
                    // Trimmed before the marker removal and the emptiness test.
                    playfilestr = playfilestr.Trim();
                    // Removes a "[bd]" or "[hd]" marker that sits directly before a separator. For
                    // example, "a.mp4[hd]&b.jpg" becomes "a.mp4&b.jpg". A marker at the very end
                    // has no '&' after it and stays in place.
                    playfilestr = playfilestr.Replace("[bd]&", "&");
                    playfilestr = playfilestr.Replace("[hd]&", "&");
                    // An empty string after trimming leaves PlayFileList at its default.
                    if (!string.IsNullOrEmpty(playfilestr))
                    {
                        // Pieces are trimmed, empty ones dropped, and only those accepted by
                        // SISString.CheckVideoOrPic are kept.
                        string[] parr = playfilestr.Split('&');
                        List<string> filelist = new List<string>();
                        foreach (string psubs in parr)
                        {
                            // Empty or space-only pieces are skipped.
                            if (psubs != null && !string.IsNullOrEmpty(psubs.Trim()))
                            {
                                if (SISString.CheckVideoOrPic(psubs)) //文件类型符合
                                {
                                    filelist.Add(psubs.Trim());
                                }
                            }
                        }
                        // Replaces the default list only when the INI string had content.
                        setting.PlayFileList = filelist;
                    }

                    //广告列表
                    string advfilestr = IniFile.GetLocalSysParam("pos", "adp_list", "", StartParam.IniFilePath);
                    // Trimmed so that a value made only of spaces counts as empty.
                    advfilestr = advfilestr.Trim();
                    // The same "[bd]&" and "[hd]&" removal used for the play list is applied to
                    // the advert list.
                    advfilestr = advfilestr.Replace("[bd]&", "&");
                    advfilestr = advfilestr.Replace("[hd]&", "&");
                    if (!string.IsNullOrEmpty(advfilestr))
                    {
                        // Split on '&' after the markers are removed.
                        string[] parr = advfilestr.Split('&');
                        List<string> filelist = new List<string>();
                        foreach (string psubs in parr)
                        {
                            // Advert pieces get no file-type check, only trimming and dropping of
                            // empty pieces.
                            if (psubs != null && !string.IsNullOrEmpty(psubs.Trim()))
                            {
                                filelist.Add(psubs.Trim());
                            }
                        }
                        // Assigned only for a non-empty INI string.
                        setting.AdvertList = filelist;
                    }
                }

            }
            catch (Exception exp)
            {
                // Logged; the partly filled setting is still returned.
                LogWriter.WriteErrLog(exp);
            }

            return setting;
        }



        /// <summary>
        /// ESHOP5主副屏设置
        /// </summary>
        /// <returns></returns>
        private SettingParam LoadESHOP5Setting()
        {
            // XML-only loader with the same key set and the same exact-"1" rules as the EBEAUTY5
            // loader, but no INI fallback.
            SettingParam setting = new SettingParam();
            try
            {
                // Fourteen keys, identical to the EBEAUTY5 list.
                List<string> plist = new List<string>();
                plist.Add("double_module");
                plist.Add("double_fullscreen");
                plist.Add("display_item_pic");
                plist.Add("play");
                plist.Add("advert");
                plist.Add("bkgpic");
                plist.Add("qr_code");
                plist.Add("logo");
                plist.Add("welcome");
                plist.Add("show_item_list");
                plist.Add("play_pic_speed");
                plist.Add("format_item_pic");
                plist.Add("path_item_pic");
                plist.Add("full_item_infor");


                Dictionary<string, List<string>> dict = null;
                // Any non-zero result leaves every option at its SettingParam default.
                int nRet = XmlFile.Read(plist, out dict);
                // Only a result of 0 leads to reading dict.
                if (nRet == 0)
                {
                    List<string> templist = null;
                    if (dict.TryGetValue("play", out templist))
                    {
                        // Play list filtered by file type; a null list becomes empty.
                        setting.PlayFileList = CheckPlayFileFormat(templist);
                    }
                    if (dict.TryGetValue("advert", out templist))
                    {
                        // Advert list stored as read.
                        setting.AdvertList = templist;
                    }
                    // Background picture kept only if SISString.CheckPic accepts it.
                    if (dict.TryGetValue("bkgpic", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.BkgPicPath = templist[templist.Count - 1];
                    }
                    if (dict.TryGetValue("qr_code", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {

                        setting.QRCodePath = templist[templist.Count - 1];
                    }
                    if (dict.TryGetValue("logo", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.LogoPath = templist[templist.Count - 1];

                    }
                    if (dict.TryGetValue("welcome", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.WelcomeMsg = templist[templist.Count - 1];
                    }
                    // The screen switch comes from the XML; exact "1" means on.
                    if (dict.TryGetValue("double_module", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsUseVice = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("double_fullscreen", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsFullScreenPlay = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("display_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsUseItemPic = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("show_item_list", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsShowItemList = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("play_pic_speed", out templist) && templist != null && templist.Count > 0)
                    {
                        // 1.5 is the fallback for an entry that cannot be converted.
                        setting.PlayPicSpeed = SISString.TryToDecimal(templist[templist.Count - 1], 1.5m);
                    }
                    if (dict.TryGetValue("format_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicFormat = templist[templist.Count - 1];
                    }
                    if (dict.TryGetValue("path_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicPath = templist[templist.Count - 1];
                    }
                    if (dict.TryGetValue("full_item_infor", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsShowItemInfor = templist[templist.Count - 1] == "1";
                    }

                }


            }
            catch (Exception exp)
            {
                // Logged and swallowed.
                LogWriter.WriteErrLog(exp);
            }

            return setting;
        }


        /// <summary>
        /// ISSYYT PRO v3
        /// </summary>
        /// <returns></returns>
        private SettingParam LoadISSYYTPROV3Setting()
        {
            // XML-only loader, identical in keys and rules to the ESHOP5 loader.
            SettingParam setting = new SettingParam();
            try
            {
                // The same fourteen keys as the ESHOP5 loader.
                List<string> plist = new List<string>();
                plist.Add("double_module");
                plist.Add("double_fullscreen");
                plist.Add("display_item_pic");
                plist.Add("play");
                plist.Add("advert");
                plist.Add("bkgpic");
                plist.Add("qr_code");
                plist.Add("logo");
                plist.Add("welcome");
                plist.Add("show_item_list");
                plist.Add("play_pic_speed");
                plist.Add("format_item_pic");
                plist.Add("path_item_pic");
                plist.Add("full_item_infor");


                Dictionary<string, List<string>> dict = null;
                // No INI fallback: a non-zero result keeps the defaults.
                int nRet = XmlFile.Read(plist, out dict);
                // Only 0 is treated as a usable read.
                if (nRet == 0)
                {
                    List<string> templist = null;
                    if (dict.TryGetValue("play", out templist))
                    {
                        // Play-list entries are checked by CheckPlayFileFormat.
                        setting.PlayFileList = CheckPlayFileFormat(templist);
                    }
                    if (dict.TryGetValue("advert", out templist))
                    {
                        // Advert entries are not checked.
                        setting.AdvertList = templist;
                    }
                    // Picture paths must pass SISString.CheckPic.
                    if (dict.TryGetValue("bkgpic", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.BkgPicPath = templist[templist.Count - 1];
                    }
                    if (dict.TryGetValue("qr_code", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {

                        setting.QRCodePath = templist[templist.Count - 1];
                    }
                    if (dict.TryGetValue("logo", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.LogoPath = templist[templist.Count - 1];

                    }
                    if (dict.TryGetValue("welcome", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.WelcomeMsg = templist[templist.Count - 1];
                    }
                    // The last double_module entry decides the screen switch.
                    if (dict.TryGetValue("double_module", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsUseVice = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("double_fullscreen", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsFullScreenPlay = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("display_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsUseItemPic = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("show_item_list", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsShowItemList = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("play_pic_speed", out templist) && templist != null && templist.Count > 0)
                    {
                        // 1.5 is the fallback for an entry that cannot be converted.
                        setting.PlayPicSpeed = SISString.TryToDecimal(templist[templist.Count - 1], 1.5m);
                    }
                    if (dict.TryGetValue("format_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicFormat = templist[templist.Count - 1];
                    }
                    if (dict.TryGetValue("path_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicPath = templist[templist.Count - 1];
                    }
                    // Exact "1" sets IsShowItemInfor.
                    if (dict.TryGetValue("full_item_infor", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsShowItemInfor = templist[templist.Count - 1] == "1";
                    }

                }


            }
            catch (Exception exp)
            {
                // Logged; the caller still gets an object.
                LogWriter.WriteErrLog(exp);
            }

            return setting;
        }




        /// <summary>
        /// STORE V8 SXPOS8
        /// </summary>
        /// <returns></returns>
        private SettingParam LoadSTOREV8Setting()
        {
            // Reads from the XML lists. When XmlFile.Read returns 1, it turns the second screen on
            // and takes the lists from INI section "device".
            SettingParam setting = new SettingParam();
            try
            {
                // Thirteen keys: full_item_infor is not requested, so IsShowItemInfor keeps its
                // SettingParam default for STOREV8 and SXPOS8.
                List<string> plist = new List<string>();
                plist.Add("double_module");
                plist.Add("double_fullscreen");
                plist.Add("display_item_pic");
                plist.Add("play");
                plist.Add("advert");
                plist.Add("bkgpic");
                plist.Add("qr_code");
                plist.Add("logo");
                plist.Add("welcome");
                plist.Add("show_item_list");
                plist.Add("play_pic_speed");
                plist.Add("format_item_pic");
                plist.Add("path_item_pic");

                Dictionary<string, List<string>> dict = null;
                // 0 reads dict, 1 uses the INI fallback, and any other value keeps defaults.
                int nRet = XmlFile.Read(plist, out dict);
                // Each key reads the last entry of its list.
                if (nRet == 0)
                {
                    List<string> templist = null;
                    if (dict.TryGetValue("play", out templist))
                    {
                        // Play list filtered to video or picture files.
                        setting.PlayFileList = CheckPlayFileFormat(templist);
                    }
                    if (dict.TryGetValue("advert", out templist))
                    {
                        // Advert list assigned unfiltered.
                        setting.AdvertList = templist;
                    }
                    // Picture paths must pass SISString.CheckPic.
                    if (dict.TryGetValue("bkgpic", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.BkgPicPath = templist[templist.Count - 1];
                    }
                    if (dict.TryGetValue("qr_code", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {

                        setting.QRCodePath = templist[templist.Count - 1];
                    }
                    if (dict.TryGetValue("logo", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.LogoPath = templist[templist.Count - 1];

                    }
                    if (dict.TryGetValue("welcome", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.WelcomeMsg = templist[templist.Count - 1];
                    }
                    // In the XML path the switch follows the stored value: exact "1" means on.
                    if (dict.TryGetValue("double_module", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsUseVice = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("double_fullscreen", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsFullScreenPlay = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("display_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsUseItemPic = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("show_item_list", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsShowItemList = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("play_pic_speed", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.PlayPicSpeed = SISString.TryToDecimal(templist[templist.Count - 1], 1.5m);
                    }
                    if (dict.TryGetValue("format_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicFormat = templist[templist.Count - 1];
                    }
                    // The item picture path is copied without checks.
                    if (dict.TryGetValue("path_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicPath = templist[templist.Count - 1];
                    }
                }
                else if (nRet == 1)//当读取配置失败时
                {
                    // In the INI fallback the second screen is always on, whatever the INI holds.
                    // The lists come from section "device" as in the ZM9 loader, without the
                    // marker removal used by EBEAUTY5.
                    setting.IsUseVice = true;
                    //播放文件列表
                    string playfilestr = IniFile.GetLocalSysParam("device", "player_list", "", StartParam.IniFilePath);
                    // Trimmed so that a value made only of spaces is skipped.
                    playfilestr = playfilestr.Trim();
                    if (!string.IsNullOrEmpty(playfilestr))
                    {
                        // For example, "a.mp4&&b.jpg" yields two non-empty pieces, and each is
                        // kept only if SISString.CheckVideoOrPic accepts it.
                        string[] parr = playfilestr.Split('&');
                        List<string> filelist = new List<string>();
                        foreach (string psubs in parr)
                        {
                            // Empty or space-only pieces are skipped.
                            if (psubs != null && !string.IsNullOrEmpty(psubs.Trim()))
                            {
                                if (SISString.CheckVideoOrPic(psubs)) //文件类型符合
                                {
                                    filelist.Add(psubs.Trim());
                                }
                            }
                        }
                        // Replaces the default only when the INI string had content.
                        setting.PlayFileList = filelist;
                    }

                    //广告列表
                    string advfilestr = IniFile.GetLocalSysParam("device", "adp_list", "", StartParam.IniFilePath);
                    // adp_list is trimmed the same way.
                    advfilestr = advfilestr.Trim();
                    if (!string.IsNullOrEmpty(advfilestr))
                    {
                        // Advert pieces are trimmed and empty ones dropped, with no type check.
                        string[] parr = advfilestr.Split('&');
                        List<string> filelist = new List<string>();
                        foreach (string psubs in parr)
                        {
                            if (psubs != null && !string.IsNullOrEmpty(psubs.Trim()))
                            {
                                filelist.Add(psubs.Trim());
                            }
                        }
                        // Set only for a non-empty INI string.
                        setting.AdvertList = filelist;
                    }
                }

            }
            catch (Exception exp)
            {
                // Logged; the returned object keeps whatever was set before the failure.
                LogWriter.WriteErrLog(exp);
            }

            return setting;
        }







        /// <summary>
        /// 加载公共副屏设置
        /// </summary>
        /// <returns></returns>
        private SettingParam LoadCommonSetting()
        {
            // XML-only loader shared by STOREV9, EWEIGHT5, ESTORE10, FSV10 and HBPOSV10. It reads
            // the display keys plus the TTS, sound, replay and use_spec options.
            SettingParam setting = new SettingParam();
            try
            {
                // The first nine keys are switches and voice options; the rest are display and
                // media keys.
                List<string> plist = new List<string>();
                plist.Add("double_module"); //使用副屏(客显)
                plist.Add("double_fullscreen"); //使用全屏显示
                plist.Add("display_item_pic"); //显示商品图片
                plist.Add("use_spec"); //使用外置屏的高级功能
                plist.Add("use_sounds"); //使用声效
                plist.Add("tts_speed"); //TTS速度
                plist.Add("tts_type"); //TTS类型
                plist.Add("retimes"); //重播时间
                plist.Add("use_resounds"); //缺货重播语音

                // Display and media keys, the same ones the other loaders use.
                plist.Add("play"); //播放文件列表
                plist.Add("advert"); //广告文件列表
                plist.Add("bkgpic"); //背景图片
                plist.Add("qr_code"); //二维码
                plist.Add("logo"); //logo
                plist.Add("welcome"); //欢迎语
                plist.Add("show_item_list"); //是否显示商品列表窗口
                plist.Add("play_pic_speed"); //图片播放速度
                plist.Add("format_item_pic"); //商品图片格式
                plist.Add("path_item_pic"); //商品图片路径
                // STOREV9 and ESTORE10 do not request full_item_infor, so IsShowItemInfor stays at
                // its default for them. SaveCommonSetting skips writing it for the same two
                // products.
                if (StartParam.ProductVer != ProductVerType.STOREV9 && StartParam.ProductVer != ProductVerType.ESTORE10)
                {
                    plist.Add("full_item_infor"); //修改商品打折后显示原价
                }

                Dictionary<string, List<string>> dict = null;
                // There is no INI fallback in this loader.
                int nRet = XmlFile.Read(plist, out dict);
                // Only a result of 0 is read; any other value leaves every option at its default.
                if (nRet == 0)
                {
                    List<string> templist = null;
                    if (dict.TryGetValue("play", out templist))
                    {
                        // Play list filtered by CheckPlayFileFormat.
                        setting.PlayFileList = CheckPlayFileFormat(templist); //播放文件列表
                    }
                    if (dict.TryGetValue("advert", out templist))
                    {
                        // Advert list stored unfiltered.
                        setting.AdvertList = templist; //广告文件列表
                    }
                    // The background, QR code and logo paths each need SISString.CheckPic to
                    // accept the last entry.
                    if (dict.TryGetValue("bkgpic", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.BkgPicPath = templist[templist.Count - 1]; //背景图片路径
                    }
                    if (dict.TryGetValue("qr_code", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.QRCodePath = templist[templist.Count - 1]; //二维码图片
                    }
                    if (dict.TryGetValue("logo", out templist) && templist != null && templist.Count > 0 && SISString.CheckPic(templist[templist.Count - 1]))
                    {
                        setting.LogoPath = templist[templist.Count - 1]; //logo图片路径
                    }
                    if (dict.TryGetValue("welcome", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.WelcomeMsg = templist[templist.Count - 1];  //欢迎语
                    }
                    // Exact "1" enables the second screen.
                    if (dict.TryGetValue("double_module", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsUseVice = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("double_fullscreen", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsFullScreenPlay = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("display_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsUseItemPic = templist[templist.Count - 1] == "1";
                    }
                    if (dict.TryGetValue("show_item_list", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsShowItemList = templist[templist.Count - 1] == "1";
                    }
                    // use_spec uses the inverted test.
                    if (dict.TryGetValue("use_spec", out templist) && templist != null && templist.Count > 0)
                    {
                        // For example, an empty entry or "2" both give true; only "0" gives false.
                        setting.IsUseSpec = templist[templist.Count - 1] != "0"; //不为0则使用
                    }
                    if (dict.TryGetValue("use_sounds", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsUseSounds = templist[templist.Count - 1] == "1";
                    }
                    // tts_speed is converted with 0 as the fallback.
                    if (dict.TryGetValue("tts_speed", out templist) && templist != null && templist.Count > 0)
                    {
                        // An entry that cannot be converted becomes 0.
                        setting.TTSSpeed = SISString.TryToInt(templist[templist.Count - 1], 0);
                        // Values outside -5..5 reset to 0. For example, "-6" becomes 0 and "5"
                        // stays 5.
                        if (setting.TTSSpeed > 5 || setting.TTSSpeed < -5)
                        {
                            setting.TTSSpeed = 0;
                        }
                    }
                    if (dict.TryGetValue("tts_type", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.TTSType = templist[templist.Count - 1];
                    }
                    if (dict.TryGetValue("use_resounds", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsUseReSounds = templist[templist.Count - 1] == "1";
                    }
                    // retimes is converted with 60 as the fallback.
                    if (dict.TryGetValue("retimes", out templist) && templist != null && templist.Count > 0)
                    {
                        // An entry that cannot be converted becomes 60.
                        setting.Retimes = SISString.TryToInt(templist[templist.Count - 1], 60);
                        // Only negative values are replaced, so "0" stays 0 and "-1" becomes 60.
                        if (setting.Retimes < 0)
                        {
                            setting.Retimes = 60;
                        }
                    }
                    if (dict.TryGetValue("play_pic_speed", out templist) && templist != null && templist.Count > 0)
                    {
                        // 1.5 is the fallback for an entry that cannot be converted.
                        setting.PlayPicSpeed = SISString.TryToDecimal(templist[templist.Count - 1], 1.5m); //图片播放速度
                    }
                    if (dict.TryGetValue("format_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicFormat = templist[templist.Count - 1];//商品图片格式
                    }
                    if (dict.TryGetValue("path_item_pic", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.ItemPicPath = templist[templist.Count - 1]; //商品图片路径
                    }
                    // Never found for STOREV9 and ESTORE10, because the key was not requested for
                    // them.
                    if (dict.TryGetValue("full_item_infor", out templist) && templist != null && templist.Count > 0)
                    {
                        setting.IsShowItemInfor = templist[templist.Count - 1] == "1";
                    }
                }

            }
            catch (Exception exp)
            {
                // Logged; the partly filled setting is still returned, and GetSetting may still
                // force IsShowItemList on for ESTORE10.
                LogWriter.WriteErrLog(exp);
            }

            return setting;
        }


        /// <summary>
        /// 检查播放列表里文件格式
        /// </summary>
        /// <returns></returns>
        private List<string> CheckPlayFileFormat(List<string> paths)
        {
            // Builds a new list, so the list passed in is left unchanged.
            List<string> retlist = new List<string>();
            // Null input gives an empty list, so the XML loaders never set PlayFileList to null
            // through this method.
            if (paths != null)
            {
                // Entries keep their original order.
                foreach (string pstr in paths)
                {
                    // Entries are kept untrimmed, exactly as stored; SISString.CheckVideoOrPic
                    // decides which ones count as video or picture files.
                    if (SISString.CheckVideoOrPic(pstr))
                    {
                        retlist.Add(pstr);
                    }
                }
            }
            // An empty list when nothing passed or the input was null.
            return retlist;
        }

        #endregion 获取当前的配置参数




        #region 更改当前配置

        /// <summary>
        /// 保存副屏配置
        /// </summary>
        /// <param name="sParam"></param>
        /// <returns></returns>
        public int SaveSetting(SettingParam sParam)
        {
            // 1 is the result when sParam is null or ProductVer has no saver. The savers
            // themselves return 0 or a sum of 2, 3 and 4, so a result of 1 only ever comes from
            // here.
            int nRet = 1;
            // A null sParam skips every saver and returns 1.
            if (sParam != null)
            {
                // Same product grouping as GetSetting. Exceptions from the database helpers or
                // XmlFile.Write are not caught here or in the savers, so they reach the caller;
                // only the INI cleanup inside some savers swallows its exceptions.
                if (StartParam.ProductVer == ProductVerType.ZM9
                    || StartParam.ProductVer == ProductVerType.BALV3
                    || StartParam.ProductVer == ProductVerType.FSV9
                    || StartParam.ProductVer == ProductVerType.YYTV3
                    || StartParam.ProductVer == ProductVerType.BAKEV9
                    || StartParam.ProductVer == ProductVerType.BALV8)
                {
                    // Possible results: 0; 2 when the local database failed; 3 when the server
                    // failed; 5 when both failed, in which case the XML step is skipped; plus 4
                    // when the XML write fails, giving 4, 6 or 7.
                    nRet = SaveZM9Setting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.TDLS
                    || StartParam.ProductVer == ProductVerType.TDCY)
                {
                    // Possible results: 0; 2 when the local database failed and the XML step was
                    // skipped; or 4 when the XML write failed.
                    nRet = SaveTDSetting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.HBPOSEV9)
                {
                    // XML-only saver: returns 0 or 4.
                    nRet = SaveHBPOSEV9Setting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.EBEAUTY5)
                {
                    // XML-only saver that also resets its INI entries after a successful write;
                    // returns 0 or 4.
                    nRet = SaveEBEAUTY5Setting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.ISSYYTPROV3)
                {
                    // XML-only saver: returns 0 or 4.
                    nRet = SaveISSYYTPROV3Setting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.STOREV8
                    || StartParam.ProductVer == ProductVerType.SXPOS8)
                {
                    // XML-only saver that also clears the "device" INI lists after a successful
                    // write; returns 0 or 4.
                    nRet = SaveSTOREV8Setting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.ESHOP5)
                {
                    // XML-only saver: returns 0 or 4.
                    nRet = SaveESHOP5Setting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.ZM10)
                {
                    // Same result codes as the ZM9 saver, but no INI entries are cleared.
                    nRet = SaveZM10Setting(sParam);
                }
                else if (StartParam.ProductVer == ProductVerType.STOREV9
                    || StartParam.ProductVer == ProductVerType.EWEIGHT5
                    || StartParam.ProductVer == ProductVerType.ESTORE10
                    || StartParam.ProductVer == ProductVerType.FSV10
                    || StartParam.ProductVer == ProductVerType.HBPOSV10)
                {
                    // XML-only saver shared by five products: returns 0 or 4.
                    nRet = SaveCommonSetting(sParam);
                }
            }

            // 0 means every step succeeded; any other value identifies which parts failed.
            return nRet;
        }



        /// <summary>
        /// 保存ZM9的副屏设置
        /// </summary>
        /// <param name="sParam"></param>
        /// <returns></returns>
        private int SaveZM9Setting(SettingParam sParam)
        {
            // Failure flags add up: 2 for the local database, 3 for the server, 4 for the XML
            // lists. Every possible combination (2, 3, 4, 5, 6, 7) is a distinct sum, so the
            // caller can tell which writes failed.
            int nRet = 0; //0 成功

            #region  配置参数

            // Holds the four database switches; each key may be added only once, since
            // Dictionary.Add throws on a repeated key.
            Dictionary<string, string> zmDict = new Dictionary<string, string>();
            // Switches are stored as "1"/"0", the strings LoadZM9Setting compares against.
            zmDict.Add("device_double_module", sParam.IsUseVice ? "1" : "0");
            zmDict.Add("device_display_item_pic", sParam.IsUseItemPic ? "1" : "0");
            zmDict.Add("device_double_FullScreen", sParam.IsFullScreenPlay ? "1" : "0");
            // BALV3 and BALV8 skip full_item_infor here, just as LoadZM9Setting does not request
            // it for them.
            if (StartParam.ProductVer != ProductVerType.BALV8 && StartParam.ProductVer != ProductVerType.BALV3)
            {
                zmDict.Add("full_item_infor", sParam.IsShowItemInfor ? "1" : "0");
            }

            // The same helper type the ZM9 loader reads from.
            IDbHelper dbHelper = new DbHelper();
            // The local save runs first, and the server save runs whatever its result, so a local
            // failure alone does not stop the server write.
            if (!dbHelper.SaveParamToLocalDb(zmDict)) //保存到本地路径
            {
                nRet += 2;
            }

            // A server failure adds 3, whether or not the local save worked.
            if (!dbHelper.SaveParamToServerDb(zmDict)) //保存到服务器路径
            {
                // Together with a local failure this gives 5, the only value that reaches the
                // threshold below and skips the XML step.
                nRet += 3; //如果保存本地路径和服务器路径失败 直接退出
            }

            #endregion 配置参数


            #region 配置表参数保存
            // 0, 2 and 3 are all below 4, so the XML lists are written unless both database saves
            // failed. For example, local fails and server succeeds → 2 → XML still written; both
            // fail → 5 → XML skipped.
            if (nRet < 4)
            {
                // Each key maps to a list because XmlFile stores lists; single values are wrapped
                // in one-entry lists, which the loader reads back as the last entry.
                Dictionary<string, List<string>> nameValueDict = new Dictionary<string, List<string>>();
                // Dictionary.Add throws on a repeated key, so each key may be added only once in
                // this method.
                nameValueDict.Add("play", sParam.PlayFileList); //不为空 可以为空集合
                nameValueDict.Add("advert", sParam.AdvertList); //不为空 可以为空集合

                List<string> sublist;
                string pvalue;

                // Optional paths and texts are added only when they are non-empty.
                pvalue = sParam.BkgPicPath;
                // A null or empty value adds no entry for its key, so nothing is written for it.
                if (!string.IsNullOrEmpty(pvalue))
                {
                    sublist = new List<string>();
                    sublist.Add(pvalue);
                    nameValueDict.Add("bkgpic", sublist); //背景文件路径
                }

                pvalue = sParam.QRCodePath;
                if (!string.IsNullOrEmpty(pvalue))
                {
                    sublist = new List<string>();
                    sublist.Add(pvalue);
                    nameValueDict.Add("qr_code", sublist); //二维码文件路径
                }

                pvalue = sParam.LogoPath;
                if (!string.IsNullOrEmpty(pvalue))
                {
                    sublist = new List<string>();
                    sublist.Add(pvalue);
                    nameValueDict.Add("logo", sublist); //logo文件路径
                }

                pvalue = sParam.WelcomeMsg;
                if (!string.IsNullOrEmpty(pvalue))
                {
                    sublist = new List<string>();
                    sublist.Add(pvalue);
                    nameValueDict.Add("welcome", sublist); //欢迎语
                }
                // Boolean options are always written, as "1" or "0".
                sublist = new List<string>();
                sublist.Add(sParam.IsShowItemList ? "1" : "0");
                nameValueDict.Add("show_item_list", sublist); //是否显示商品列表窗口

                sublist = new List<string>();
                // The speed is written with ToString; LoadZM9Setting converts it back with 1.5 as
                // the fallback.
                sublist.Add(sParam.PlayPicSpeed.ToString());
                nameValueDict.Add("play_pic_speed", sublist); //图片播放速度                
                sublist = new List<string>();
                // Written even when ItemPicFormat is null or empty, unlike the path fields around
                // it.
                sublist.Add(sParam.ItemPicFormat);
                nameValueDict.Add("format_item_pic", sublist); //商品图片格式
                // The item picture path is optional like the other paths: blank means no entry.
                pvalue = sParam.ItemPicPath;
                if (!string.IsNullOrEmpty(pvalue))
                {
                    sublist = new List<string>();
                    sublist.Add(pvalue);
                    nameValueDict.Add("path_item_pic", sublist); //商品图片路径
                }

                sublist = new List<string>();
                // TTSType must be non-null here, or ToString throws. Nothing in this method
                // catches that.
                sublist.Add(sParam.TTSType.ToString());
                // The TTS type is written under the same key LoadZM9Setting reads.
                nameValueDict.Add("tts_type", sublist); //TTS类型

                sublist = new List<string>();
                // Saved as-is; the check that turns a negative value into 60 happens only when
                // loading.
                sublist.Add(sParam.Retimes.ToString());
                nameValueDict.Add("retimes", sublist); //重播时间

                sublist = new List<string>();
                // Written as "1"/"0" to match the exact-"1" test used when loading.
                sublist.Add(sParam.IsUseReSounds ? "1" : "0");
                nameValueDict.Add("use_resounds", sublist); //缺货重播语音

                sublist = new List<string>();
                // Written as "1"/"0". The loader treats anything but "0" as on, so both values
                // survive a save and reload.
                sublist.Add(sParam.IsUseSpec ? "1" : "0");
                nameValueDict.Add("use_spec", sublist); //使用外置屏的高级功能

                sublist = new List<string>();
                sublist.Add(sParam.IsUseSounds ? "1" : "0");
                nameValueDict.Add("use_sounds", sublist); //使用声效

                sublist = new List<string>();
                // Not range-checked here; LoadZM9Setting resets values outside -5..5 to 0 on the
                // next load.
                sublist.Add(sParam.TTSSpeed.ToString());
                nameValueDict.Add("tts_speed", sublist); //TTS速度


                // 4 is added when XmlFile.Write returns a non-zero value; the INI cleanup runs
                // only after a successful write.
                if (XmlFile.Write(nameValueDict) != 0)
                {
                    nRet += 4;
                }
                else
                {
                    //移除原先在Ini文件里的记录
                    try
                    {
                        // Empties the INI lists in section "device" that LoadZM9Setting falls back
                        // to when the XML read returns 1. Any exception from these INI writes is
                        // ignored and does not change the result.
                        IniFile.SetLocalSysParam("device", "player_list", "", StartParam.IniFilePath);
                        IniFile.SetLocalSysParam("device", "adp_list", "", StartParam.IniFilePath);
                    }
                    catch (Exception)
                    { }
                }
            }
            #endregion 配置表参数保存


            return nRet;
        }


        /// <summary>
        /// 保存ZM10副屏设置
        /// </summary>
        /// <param name="sParam"></param>
        /// <returns></returns>
        private int SaveZM10Setting(SettingParam sParam)
        {
            // Same three-store sequence as the ZM9 saver: local database, server database, then
            // the XML lists, with the same result flags.
            int nRet = 0; //0 成功

            #region  配置参数
            Dictionary<string, string> zmDict = new Dictionary<string, string>();
            zmDict.Add("device_double_module", sParam.IsUseVice ? "1" : "0");
            zmDict.Add("device_display_item_pic", sParam.IsUseItemPic ? "1" : "0");
            zmDict.Add("device_double_FullScreen", sParam.IsFullScreenPlay ? "1" : "0");
            // Unlike the ZM9 saver, full_item_infor is always written, since ZM10 has no product
            // exceptions.
            zmDict.Add("full_item_infor", sParam.IsShowItemInfor ? "1" : "0");

            IDbHelper dbHelper = new DbHelper();
            if (!dbHelper.SaveParamToLocalDb(zmDict)) //保存到本地路径
            {
                nRet += 2;
            }

            // A server failure adds 3, independent of the local result.
            if (!dbHelper.SaveParamToServerDb(zmDict)) //保存到服务器路径
            {
                nRet += 3; //如果保存本地路径和服务器路径失败 直接退出
            }

            #endregion 配置参数

            // Same threshold as ZM9: the XML step is skipped only when both database saves failed
            // (5).
            if (nRet < 4)
            {
                // Only the ten display and media keys are written, the same set LoadZM10Setting
                // reads; no TTS or sound keys.
                Dictionary<string, List<string>> nameValueDict = new Dictionary<string, List<string>>();
                nameValueDict.Add("play", sParam.PlayFileList); //不为空 可以为空集合
                nameValueDict.Add("advert", sParam.AdvertList); //不为空 可以为空集合

                List<string> sublist;
                string pvalue;

                pvalue = sParam.BkgPicPath;
                if (!string.IsNullOrEmpty(pvalue))
                {
                    sublist = new List<string>();
                    sublist.Add(pvalue);
                    nameValueDict.Add("bkgpic", sublist); //背景文件路径
                }

                pvalue = sParam.QRCodePath;
                if (!string.IsNullOrEmpty(pvalue))
                {
                    sublist = new List<string>();
                    sublist.Add(pvalue);
                    nameValueDict.Add("qr_code", sublist); //二维码文件路径
                }

                pvalue = sParam.LogoPath;
                if (!string.IsNullOrEmpty(pvalue))
                {
                    sublist = new List<string>();
                    sublist.Add(pvalue);
                    nameValueDict.Add("logo", sublist); //logo文件路径
                }

                pvalue = sParam.WelcomeMsg;
                if (!string.IsNullOrEmpty(pvalue))
                {
                    sublist = new List<string>();
                    sublist.Add(pvalue);
                    nameValueDict.Add("welcome", sublist); //欢迎语
                }

                sublist = new List<string>();
                sublist.Add(sParam.IsShowItemList ? "1" : "0");
                nameValueDict.Add("show_item_list", sublist); //是否显示商品列表窗口

                sublist = new List<string>();
                sublist.Add(sParam.PlayPicSpeed.ToString());
                nameValueDict.Add("play_pic_speed", sublist); //图片播放速度                
                sublist = new List<string>();
                sublist.Add(sParam.ItemPicFormat);
                nameValueDict.Add("format_item_pic", sublist); //商品图片格式
                pvalue = sParam.ItemPicPath;
                if (!string.IsNullOrEmpty(pvalue))
                {
                    sublist = new List<string>();
                    sublist.Add(pvalue);
                    nameValueDict.Add("path_item_pic", sublist); //商品图片路径
                }

                // No INI keys are cleared here; LoadZM10Setting reads no INI values either.
                if (XmlFile.Write(nameValueDict) != 0)
                {
                    nRet += 4;
                }

            }


            return nRet;
        }





        /// <summary>
        /// 保存TD的副屏设置
        /// </summary>
        /// <param name="sParam"></param>
        /// <returns></returns>
        private int SaveTDSetting(SettingParam sParam)
        {
            // Saves the switches through TDDbHelper's local store and the display options to the
            // XML lists.
            int nRet = 0; //0 成功

            #region  配置参数
            Dictionary<string, string> zmDict = new Dictionary<string, string>();
            zmDict.Add("device_double_module", sParam.IsUseVice ? "1" : "0");
            zmDict.Add("device_display_item_pic", sParam.IsUseItemPic ? "1" : "0");
            zmDict.Add("device_double_FullScreen", sParam.IsFullScreenPlay ? "1" : "0");
            zmDict.Add("full_item_infor", sParam.IsShowItemInfor ? "1" : "0");

            // TDDbHelper and only its local store: there is no server save, so 3 never appears in
            // the result.
            IDbHelper dbHelper = new TDDbHelper();
            // A local failure adds 2 and blocks the XML step below.
            if (!dbHelper.SaveParamToLocalDb(zmDict)) //保存到本地路径
            {
                nRet += 2;
            }

            #endregion 配置参数

            // Stricter than ZM9: the XML lists are written only when the local database save
            // succeeded, so the possible results are 0, 2 or 4.
            if (nRet < 2)
            {
                // The same ten display and media keys LoadTDSetting reads.
                Dictionary<string, List<string>> nameValueDict = new Dictionary<string, List<string>>();
                nameValueDict.Add("play", sParam.PlayFileList); //不为空 可以为空集合
                nameValueDict.Add("advert", sParam.AdvertList); //不为空 可以为空集合

                List<string> sublist;
                string pvalue;

                pvalue = sParam.BkgPicPath;
                if (!string.IsNullOrEmpty(pvalue))
                {
                    sublist = new List<string>();
                    sublist.Add(pvalue);
                    nameValueDict.Add("bkgpic", sublist); //背景文件路径
                }

                pvalue = sParam.QRCodePath;
                if (!string.IsNullOrEmpty(pvalue))
                {
                    sublist = new List<string>();
                    sublist.Add(pvalue);
                    nameValueDict.Add("qr_code", sublist); //二维码文件路径
                }

                pvalue = sParam.LogoPath;
                if (!string.IsNullOrEmpty(pvalue))
                {
                    sublist = new List<string>();
                    sublist.Add(pvalue);
                    nameValueDict.Add("logo", sublist); //logo文件路径
                }

                pvalue = sParam.WelcomeMsg;
                if (!string.IsNullOrEmpty(pvalue))
                {
                    sublist = new List<string>();
                    sublist.Add(pvalue);
                    nameValueDict.Add("welcome", sublist); //欢迎语
                }

                sublist = new List<string>();
                sublist.Add(sParam.IsShowItemList ? "1" : "0");
                nameValueDict.Add("show_item_list", sublist); //是否显示商品列表窗口

                sublist = new List<string>();
                sublist.Add(sParam.PlayPicSpeed.ToString());
                nameValueDict.Add("play_pic_speed", sublist); //图片播放速度                
                sublist = new List<string>();
                sublist.Add(sParam.ItemPicFormat);
                nameValueDict.Add("format_item_pic", sublist); //商品图片格式
                pvalue = sParam.ItemPicPath;
                if (!string.IsNullOrEmpty(pvalue))
                {
                    sublist = new List<string>();
                    sublist.Add(pvalue);
                    nameValueDict.Add("path_item_pic", sublist); //商品图片路径
                }

                // 4 marks a failed XML write; no INI cleanup follows for TD.
                if (XmlFile.Write(nameValueDict) != 0)
                {
                    nRet += 4;
                }

            }


            // 0, 2 or 4.
            return nRet;
        }







        /// <summary>
        /// 保存HBPOSEV9的副屏设置
        /// </summary>
        /// <param name="sParam"></param>
        /// <returns></returns>
        private int SaveHBPOSEV9Setting(SettingParam sParam)
        {
            // Writes everything, switches included, into the XML lists in a single XmlFile.Write
            // call; no database and no INI.
            int nRet = 0; //0 成功

            #region 配置表参数保存
            // Every key is added once; a repeated Add would throw.
            Dictionary<string, List<string>> nameValueDict = new Dictionary<string, List<string>>();

            List<string> sublist = new List<string>();

            // The screen switch is written as "1"/"0"; GetSetting still forces it on when loading
            // for this product.
            sublist.Add(sParam.IsUseVice ? "1" : "0");
            nameValueDict.Add("double_module", sublist); //使用副屏


            sublist = new List<string>();
            sublist.Add(sParam.IsFullScreenPlay ? "1" : "0");
            nameValueDict.Add("double_FullScreen", sublist); //使用副屏全屏显示

            sublist = new List<string>();
            sublist.Add(sParam.IsUseItemPic ? "1" : "0");
            nameValueDict.Add("display_item_pic", sublist); //在副屏显示商品图片

            nameValueDict.Add("play", sParam.PlayFileList); //不为空 可以为空集合
            nameValueDict.Add("advert", sParam.AdvertList); //不为空 可以为空集合
            sublist = new List<string>();
            // full_item_infor is always written for HBPOSEV9 and read back by its loader with the
            // exact-"1" test.
            sublist.Add(sParam.IsShowItemInfor ? "1" : "0");
            nameValueDict.Add("full_item_infor", sublist); //修改商品打折后显示原价

            // Optional paths and the welcome text add entries only when non-empty.
            string pvalue;

            pvalue = sParam.BkgPicPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("bkgpic", sublist); //背景文件路径
            }

            pvalue = sParam.QRCodePath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("qr_code", sublist); //二维码文件路径
            }

            pvalue = sParam.LogoPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("logo", sublist); //logo文件路径
            }

            pvalue = sParam.WelcomeMsg;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("welcome", sublist); //欢迎语
            }

            // Always written, as "1"/"0".
            sublist = new List<string>();
            sublist.Add(sParam.IsShowItemList ? "1" : "0");
            nameValueDict.Add("show_item_list", sublist); //是否显示商品列表窗口

            sublist = new List<string>();
            sublist.Add(sParam.PlayPicSpeed.ToString());
            nameValueDict.Add("play_pic_speed", sublist); //图片播放速度
            sublist = new List<string>();
            // Written even when ItemPicFormat is empty or null.
            sublist.Add(sParam.ItemPicFormat);
            nameValueDict.Add("format_item_pic", sublist); //商品图片格式
            pvalue = sParam.ItemPicPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("path_item_pic", sublist); //商品图片路径
            }

            // The only failure flag here is 4; a successful write returns 0.
            if (XmlFile.Write(nameValueDict) != 0)
            {
                nRet += 4;
            }


            #endregion 配置表参数保存


            // 0 or 4.
            return nRet;
        }





        /// <summary>
        /// 保存EBEAUTY5外置副屏的设置
        /// </summary>
        /// <param name="sParam"></param>
        /// <returns></returns>
        private int SaveEBEAUTY5Setting(SettingParam sParam)
        {
            // Writes everything to the XML lists; after a successful write it resets the old INI
            // entries in section "pos" that LoadEBEAUTY5Setting falls back to.
            int nRet = 0; //0 成功

            #region 配置表参数保存
            Dictionary<string, List<string>> nameValueDict = new Dictionary<string, List<string>>();

            List<string> sublist = new List<string>();

            sublist.Add(sParam.IsUseVice ? "1" : "0");
            nameValueDict.Add("double_module", sublist); //使用副屏


            sublist = new List<string>();
            sublist.Add(sParam.IsFullScreenPlay ? "1" : "0");
            nameValueDict.Add("double_FullScreen", sublist); //使用副屏全屏显示

            sublist = new List<string>();
            sublist.Add(sParam.IsUseItemPic ? "1" : "0");
            nameValueDict.Add("display_item_pic", sublist); //在副屏显示商品图片
            sublist = new List<string>();
            sublist.Add(sParam.IsShowItemInfor ? "1" : "0");
            // full_item_infor is always written for EBEAUTY5.
            nameValueDict.Add("full_item_infor", sublist); //修改商品打折后显示原价

            // The play and advert lists are passed on as they are; the play list's file-type
            // filtering happens only when loading.
            nameValueDict.Add("play", sParam.PlayFileList); //不为空 可以为空集合
            nameValueDict.Add("advert", sParam.AdvertList); //不为空 可以为空集合


            string pvalue;

            pvalue = sParam.BkgPicPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("bkgpic", sublist); //背景文件路径
            }

            pvalue = sParam.QRCodePath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("qr_code", sublist); //二维码文件路径
            }

            pvalue = sParam.LogoPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("logo", sublist); //logo文件路径
            }

            pvalue = sParam.WelcomeMsg;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("welcome", sublist); //欢迎语
            }

            sublist = new List<string>();
            sublist.Add(sParam.IsShowItemList ? "1" : "0");
            nameValueDict.Add("show_item_list", sublist); //是否显示商品列表窗口

            sublist = new List<string>();
            sublist.Add(sParam.PlayPicSpeed.ToString());
            nameValueDict.Add("play_pic_speed", sublist); //图片播放速度
            sublist = new List<string>();
            sublist.Add(sParam.ItemPicFormat);
            nameValueDict.Add("format_item_pic", sublist); //商品图片格式
            pvalue = sParam.ItemPicPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("path_item_pic", sublist); //商品图片路径
            }



            // The old INI entries are reset only after a successful XML write; a failed write
            // leaves them as they were.
            if (XmlFile.Write(nameValueDict) != 0)
            {
                nRet += 4;
            }
            else
            {
                //移除原先在Ini文件里的记录
                try
                {

                    // double_module is set to "0" rather than emptied, so if LoadEBEAUTY5Setting
                    // later falls back to the INI it reads the second screen as off. player_list
                    // and adp_list become empty, so that fallback then leaves both lists at their
                    // defaults.
                    IniFile.SetLocalSysParam("pos", "double_module", "0", StartParam.IniFilePath);
                    // Any exception from these INI writes is swallowed and nRet stays 0.
                    IniFile.SetLocalSysParam("pos", "player_list", "", StartParam.IniFilePath);
                    IniFile.SetLocalSysParam("pos", "adp_list", "", StartParam.IniFilePath);
                }
                catch (Exception)
                { }
            }

            #endregion 配置表参数保存


            return nRet;
        }

        /// <summary>
        /// 保存ISSYYT PRO v3的设置
        /// </summary>
        /// <param name="sParam"></param>
        /// <returns></returns>
        private int SaveISSYYTPROV3Setting(SettingParam sParam)
        {
            // XML-only saver with the same keys as the ESHOP5 saver and no INI cleanup; returns 0
            // or 4.
            int nRet = 0; //0 成功

            #region 配置表参数保存
            Dictionary<string, List<string>> nameValueDict = new Dictionary<string, List<string>>();

            List<string> sublist = new List<string>();

            // Switches are written as "1"/"0" to match the loader's exact-"1" test.
            sublist.Add(sParam.IsUseVice ? "1" : "0");
            nameValueDict.Add("double_module", sublist); //使用副屏


            sublist = new List<string>();
            sublist.Add(sParam.IsFullScreenPlay ? "1" : "0");
            nameValueDict.Add("double_FullScreen", sublist); //使用副屏全屏显示

            sublist = new List<string>();
            sublist.Add(sParam.IsUseItemPic ? "1" : "0");
            nameValueDict.Add("display_item_pic", sublist); //在副屏显示商品图片
            sublist = new List<string>();
            sublist.Add(sParam.IsShowItemInfor ? "1" : "0");
            nameValueDict.Add("full_item_infor", sublist); //修改商品打折后显示原价
            nameValueDict.Add("play", sParam.PlayFileList); //不为空 可以为空集合
            nameValueDict.Add("advert", sParam.AdvertList); //不为空 可以为空集合


            string pvalue;

            pvalue = sParam.BkgPicPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("bkgpic", sublist); //背景文件路径
            }

            pvalue = sParam.QRCodePath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("qr_code", sublist); //二维码文件路径
            }

            pvalue = sParam.LogoPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("logo", sublist); //logo文件路径
            }

            pvalue = sParam.WelcomeMsg;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("welcome", sublist); //欢迎语
            }

            sublist = new List<string>();
            sublist.Add(sParam.IsShowItemList ? "1" : "0");
            nameValueDict.Add("show_item_list", sublist); //是否显示商品列表窗口

            sublist = new List<string>();
            sublist.Add(sParam.PlayPicSpeed.ToString());
            nameValueDict.Add("play_pic_speed", sublist); //图片播放速度
            sublist = new List<string>();
            sublist.Add(sParam.ItemPicFormat);
            nameValueDict.Add("format_item_pic", sublist); //商品图片格式
            pvalue = sParam.ItemPicPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("path_item_pic", sublist); //商品图片路径
            }


            // 4 on a failed write, otherwise 0.
            if (XmlFile.Write(nameValueDict) != 0)
            {
                nRet += 4;
            }

            #endregion 配置表参数保存


            return nRet;
        }










        /// <summary>
        /// 保存SXPOS8/STORE V8的副屏设置
        /// </summary>
        /// <param name="sParam"></param>
        /// <returns></returns>
        private int SaveSTOREV8Setting(SettingParam sParam)
        {
            // Writes everything to the XML lists and, after success, empties the "device" INI
            // lists used by LoadSTOREV8Setting's fallback.
            int nRet = 0; //0 成功

            #region 配置表参数保存
            Dictionary<string, List<string>> nameValueDict = new Dictionary<string, List<string>>();

            List<string> sublist = new List<string>();
            // The screen switch is saved, but an INI fallback load still turns the screen on
            // regardless.
            sublist.Add(sParam.IsUseVice ? "1" : "0");
            nameValueDict.Add("double_module", sublist); //使用副屏


            sublist = new List<string>();
            sublist.Add(sParam.IsFullScreenPlay ? "1" : "0");
            nameValueDict.Add("double_FullScreen", sublist); //使用副屏全屏显示

            sublist = new List<string>();
            sublist.Add(sParam.IsUseItemPic ? "1" : "0");
            nameValueDict.Add("display_item_pic", sublist); //在副屏显示商品图片
            sublist = new List<string>();
            sublist.Add(sParam.IsShowItemInfor ? "1" : "0");
            nameValueDict.Add("full_item_infor", sublist); //修改商品打折后显示原价
            nameValueDict.Add("play", sParam.PlayFileList); //不为空 可以为空集合
            nameValueDict.Add("advert", sParam.AdvertList); //不为空 可以为空集合


            string pvalue;
            pvalue = sParam.BkgPicPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("bkgpic", sublist); //背景文件路径
            }

            pvalue = sParam.QRCodePath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("qr_code", sublist); //二维码文件路径
            }

            pvalue = sParam.LogoPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("logo", sublist); //logo文件路径
            }

            pvalue = sParam.WelcomeMsg;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("welcome", sublist); //欢迎语
            }

            sublist = new List<string>();
            sublist.Add(sParam.IsShowItemList ? "1" : "0");
            nameValueDict.Add("show_item_list", sublist); //是否显示商品列表窗口

            sublist = new List<string>();
            sublist.Add(sParam.PlayPicSpeed.ToString());
            nameValueDict.Add("play_pic_speed", sublist); //图片播放速度
            sublist = new List<string>();
            sublist.Add(sParam.ItemPicFormat);
            nameValueDict.Add("format_item_pic", sublist); //商品图片格式
            pvalue = sParam.ItemPicPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("path_item_pic", sublist); //商品图片路径
            }


            // The INI cleanup runs only when XmlFile.Write returns 0.
            if (XmlFile.Write(nameValueDict) != 0)
            {
                nRet += 4;
            }
            else
            {
                //移除原先在Ini文件里的记录
                try
                {
                    // Empties the same "device" keys LoadSTOREV8Setting reads. After that, a
                    // fallback load finds no lists but still turns the second screen on.
                    // Exceptions are swallowed and the result stays 0.
                    IniFile.SetLocalSysParam("device", "player_list", "", StartParam.IniFilePath);
                    IniFile.SetLocalSysParam("device", "adp_list", "", StartParam.IniFilePath);
                }
                catch (Exception)
                { }
            }

            #endregion 配置表参数保存


            return nRet;
        }





        /// <summary>
        /// 保存ESHOP5的副屏设置
        /// </summary>
        /// <param name="sParam"></param>
        /// <returns></returns>
        private int SaveESHOP5Setting(SettingParam sParam)
        {
            // XML-only saver; no database and no INI cleanup, so the result is 0 or 4.
            int nRet = 0; //0 成功

            #region 配置表参数保存
            Dictionary<string, List<string>> nameValueDict = new Dictionary<string, List<string>>();

            List<string> sublist = new List<string>();

            sublist.Add(sParam.IsUseVice ? "1" : "0");
            nameValueDict.Add("double_module", sublist); //使用副屏


            sublist = new List<string>();
            sublist.Add(sParam.IsFullScreenPlay ? "1" : "0");
            nameValueDict.Add("double_FullScreen", sublist); //使用副屏全屏显示

            sublist = new List<string>();
            sublist.Add(sParam.IsUseItemPic ? "1" : "0");
            nameValueDict.Add("display_item_pic", sublist); //在副屏显示商品图片
            sublist = new List<string>();
            sublist.Add(sParam.IsShowItemInfor ? "1" : "0");
            nameValueDict.Add("full_item_infor", sublist); //修改商品打折后显示原价
            nameValueDict.Add("play", sParam.PlayFileList); //不为空 可以为空集合
            nameValueDict.Add("advert", sParam.AdvertList); //不为空 可以为空集合


            string pvalue;

            pvalue = sParam.BkgPicPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("bkgpic", sublist); //背景文件路径
            }

            pvalue = sParam.QRCodePath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("qr_code", sublist); //二维码文件路径
            }

            pvalue = sParam.LogoPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("logo", sublist); //logo文件路径
            }

            pvalue = sParam.WelcomeMsg;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("welcome", sublist); //欢迎语
            }

            sublist = new List<string>();
            sublist.Add(sParam.IsShowItemList ? "1" : "0");
            nameValueDict.Add("show_item_list", sublist); //是否显示商品列表窗口

            sublist = new List<string>();
            sublist.Add(sParam.PlayPicSpeed.ToString());
            nameValueDict.Add("play_pic_speed", sublist); //图片播放速度
            sublist = new List<string>();
            sublist.Add(sParam.ItemPicFormat);
            nameValueDict.Add("format_item_pic", sublist); //商品图片格式
            pvalue = sParam.ItemPicPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("path_item_pic", sublist); //商品图片路径
            }




            // A non-zero result from XmlFile.Write is reported as 4.
            if (XmlFile.Write(nameValueDict) != 0)
            {
                nRet += 4;
            }

            #endregion 配置表参数保存


            return nRet;
        }




        /// <summary>
        /// 保存公共的副屏设置
        /// </summary>
        /// <param name="sParam"></param>
        /// <returns></returns>
        private int SaveCommonSetting(SettingParam sParam)
        {
            // XML-only saver shared by STOREV9, EWEIGHT5, ESTORE10, FSV10 and HBPOSV10. It writes
            // the TTS, sound and replay options besides the display ones and returns 0 or 4.
            int nRet = 0; //0 成功

            #region 配置表参数保存
            Dictionary<string, List<string>> nameValueDict = new Dictionary<string, List<string>>();

            List<string> sublist = new List<string>();

            // Switches are written as "1"/"0".
            sublist.Add(sParam.IsUseVice ? "1" : "0");
            nameValueDict.Add("double_module", sublist); //使用副屏


            sublist = new List<string>();
            sublist.Add(sParam.IsFullScreenPlay ? "1" : "0");
            nameValueDict.Add("double_FullScreen", sublist); //使用副屏全屏显示

            sublist = new List<string>();
            // use_spec is written as "1"/"0"; LoadCommonSetting reads any value other than "0" as
            // on, so both values survive a reload.
            sublist.Add(sParam.IsUseSpec ? "1" : "0");
            nameValueDict.Add("use_spec", sublist);

            sublist = new List<string>();
            // Exact "1" is what the loader checks for sound effects.
            sublist.Add(sParam.IsUseSounds ? "1" : "0");
            nameValueDict.Add("use_sounds", sublist);
            // Skipped for STOREV9 and ESTORE10, matching the keys LoadCommonSetting requests.
            if (StartParam.ProductVer != ProductVerType.STOREV9 && StartParam.ProductVer != ProductVerType.ESTORE10)
            {
                sublist = new List<string>();
                sublist.Add(sParam.IsShowItemInfor ? "1" : "0");
                nameValueDict.Add("full_item_infor", sublist); //修改商品打折后显示原价
            }


            sublist = new List<string>();
            // As in the ZM9 save, TTSType must be non-null here.
            sublist.Add(sParam.TTSType.ToString());
            // The TTS type goes under the same key LoadCommonSetting reads.
            nameValueDict.Add("tts_type", sublist); //TTS类型

            sublist = new List<string>();
            // Saved unchecked; a negative value becomes 60 only when it is loaded again.
            sublist.Add(sParam.Retimes.ToString());
            nameValueDict.Add("retimes", sublist); //重播时间

            sublist = new List<string>();
            sublist.Add(sParam.IsUseReSounds ? "1" : "0");
            nameValueDict.Add("use_resounds", sublist); //缺货重播语音

            sublist = new List<string>();
            // Saved unchecked; LoadCommonSetting resets values outside -5..5 to 0.
            sublist.Add(sParam.TTSSpeed.ToString());
            nameValueDict.Add("tts_speed", sublist); //TTS速度

            sublist = new List<string>();
            // Written as "1"/"0" like the other switches.
            sublist.Add(sParam.IsUseItemPic ? "1" : "0");
            nameValueDict.Add("display_item_pic", sublist); //在副屏显示商品图片


            // Lists are passed on as they are; play-list filtering happens on load.
            nameValueDict.Add("play", sParam.PlayFileList); //不为空 可以为空集合
            nameValueDict.Add("advert", sParam.AdvertList); //不为空 可以为空集合

            string pvalue;

            // Blank optional values add no entry, as in the other savers.
            pvalue = sParam.BkgPicPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("bkgpic", sublist); //背景文件路径
            }

            pvalue = sParam.QRCodePath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("qr_code", sublist); //二维码文件路径
            }

            pvalue = sParam.LogoPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("logo", sublist); //logo文件路径
            }

            pvalue = sParam.WelcomeMsg;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("welcome", sublist); //欢迎语
            }

            sublist = new List<string>();
            sublist.Add(sParam.IsShowItemList ? "1" : "0");
            nameValueDict.Add("show_item_list", sublist); //是否显示商品列表窗口

            sublist = new List<string>();
            sublist.Add(sParam.PlayPicSpeed.ToString());
            nameValueDict.Add("play_pic_speed", sublist); //图片播放速度
            sublist = new List<string>();
            // Written even when ItemPicFormat is empty or null.
            sublist.Add(sParam.ItemPicFormat);
            nameValueDict.Add("format_item_pic", sublist); //商品图片格式
            pvalue = sParam.ItemPicPath;
            if (!string.IsNullOrEmpty(pvalue))
            {
                sublist = new List<string>();
                sublist.Add(pvalue);
                nameValueDict.Add("path_item_pic", sublist); //商品图片路径
            }



            // The only failure flag here is 4.
            if (XmlFile.Write(nameValueDict) != 0)
            {
                nRet += 4;
            }

            #endregion 配置表参数保存


            // 0 on success, 4 when the XML write failed.
            return nRet;
        }


        #endregion 更改当前配置



    }
}
