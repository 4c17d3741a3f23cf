/*
 * Parses a delimited message into a list of SpecData items plus a text message and a speech text.
 * It speaks text through the SAPI SpVoice COM object and pages the item list on a background
 * thread. ShowSpecItems replaces any running pager thread, which repeatedly claims
 * ViceContext.LastPlayStatus, builds the next page and hands it to a callback; AbortSpecItems
 * stops it. All state is static, so there is one voice and one pager thread per process.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using SpeechLib;
using ViceController;

namespace ViceDisplay
{
    public class SpecBll
    {

        /// <summary>
        /// Set true when a pager thread is started and false when AbortSpecItems stops it; a pager
        /// that ends by error does not reset it.
        /// </summary>
        public static bool HasSpecItems { get; set; }


        /// <summary>
        /// The voice of the most recent PlaySounds call, kept so the next call can silence it; null
        /// after a failure.
        /// </summary>
        private static SpVoice voice;

        /// <summary>
        /// Serializes speech threads so only one at a time replaces and drives the shared voice.
        /// </summary>
        private static object voiceLock = new object();
        /// <summary>
        /// Current pager thread, or null before the first ShowSpecItems and after AbortSpecItems.
        /// </summary>
        private static Thread showSpecItemsThread = null;


        #region "AnalyzeData"
        public static bool AnalyzeData(string data, out List<SpecData> specList, out string textMsg, out string soundsText)
        {

            // Returns false only when parsing throws; every out value is set to an empty list or
            // empty string first, so callers get non-null results even for null or blank data.
            bool result = true;
            specList = new List<SpecData>();
            textMsg = string.Empty;
            soundsText = string.Empty;
            try
            {
                if (data != null && !string.IsNullOrEmpty(data.Trim()))
                {
                    // Three separator levels: char 3 splits sections, char 2 splits items within
                    // section 0, and char 1 splits fields within an item.
                    char valueSplit = (char)1;

                    char itemsSplit = (char)2;

                    char dataSplit = '\u0003';
                    string[] dataList = data.Split(dataSplit);
                    if (dataList.Length > 0 && dataList[0] != null && !string.IsNullOrEmpty(dataList[0].Trim()))
                    {

                        // Section 0 holds the items; sections 1 and 2 hold the text message and
                        // the speech text, each trimmed.
                        string[] itemsList = dataList[0].Split(itemsSplit);
                        foreach (string item in itemsList)
                        {
                            string[] itemValues = item.Split(valueSplit);
                            // Items need at least five fields, in the order number, name, picture
                            // path, price and special price. An item with only four fields, such
                            // as 001, Milk, m.jpg, 5.00, is dropped. Fields beyond the fifth are
                            // ignored.
                            if (itemValues.Length > 4)
                            {
                                SpecData sd = new SpecData();

                                sd.ItemNo = itemValues[0];

                                sd.ItemName = itemValues[1];

                                sd.ItemPicPath = itemValues[2];
                                // A picture found in the local picture folder replaces the path
                                // sent in the data.
                                string picPath = FindItemPic(sd.ItemNo);
                                if (!string.IsNullOrEmpty(picPath))
                                {
                                    sd.ItemPicPath = picPath;
                                }

                                sd.ItemPrice = itemValues[3];
                                sd.ItemSpecPrice = itemValues[4];


                                specList.Add(sd);
                            }
                        }

                    }

                    if (dataList.Length > 1 && dataList[1] != null && !string.IsNullOrEmpty(dataList[1].Trim()))
                    {
                        textMsg = dataList[1].Trim();
                    }

                    if (dataList.Length > 2 && dataList[2] != null && !string.IsNullOrEmpty(dataList[2].Trim()))
                    {
                        soundsText = dataList[2].Trim();
                    }

                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
                result = false;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// The item's local picture: the picture folder, the item number and the configured extension,
        /// or an empty string when there is no such file.
        /// </summary>
        public static string FindItemPic(string itemNo)
        {
            SettingManager sManager = SettingManager.GetSettingManager();
            // Setting must be non-null here. The format is appended directly, so it has to include
            // the dot: folder pics, item " 001 " and format .jpg give pics\001.jpg.
            if (!string.IsNullOrEmpty(sManager.Setting.ItemPicPath) && !string.IsNullOrEmpty(itemNo))
            {
                string picPath = Path.Combine(sManager.Setting.ItemPicPath, itemNo.Trim() + sManager.Setting.ItemPicFormat);
                if (File.Exists(picPath))
                {
                    return picPath;
                }
            }
            return string.Empty;
        }

        #region "PlaySounds"
        public static void PlaySounds(string soundsText, int speed, int type)
        {
            try
            {
                if (soundsText != null && !string.IsNullOrEmpty(soundsText.Trim()))
                {
                    // Each call speaks on its own new thread, so the caller never waits for the
                    // speech engine to be set up.
                    ParameterizedThreadStart paraStart = new ParameterizedThreadStart(
                        delegate(object obj)
                        {
                            string sText = obj as string;
                            if (!string.IsNullOrEmpty(sText))
                            {
                                // Each thread that takes the lock silences the previous voice
                                // before creating its own, so text already being spoken is cut
                                // off.
                                lock (voiceLock)
                                {
                                    try
                                    {
                                        #region Init Voice

                                        if (voice != null)
                                        {

                                            // Pause, zero volume and an empty Speak with the purge
                                            // flag discard the old voice's queued speech before it
                                            // is replaced.
                                            voice.Pause();
                                            voice.Volume = 0;
                                            voice.Speak(string.Empty, SpeechVoiceSpeakFlags.SVSFPurgeBeforeSpeak);
                                            voice.Resume();
                                        }
                                        voice = new SpVoice();
                                        voice.Rate = speed;
                                        // speed goes to Rate, and type selects a voice by index in
                                        // the installed voice list; any failure while creating or
                                        // configuring the voice lands in the catch below.
                                        voice.Voice = voice.GetVoices(string.Empty, string.Empty).Item(type);


                                        #endregion

                                        // Asynchronous speaking returns immediately, so the lock
                                        // is released while the text is still being spoken.
                                        voice.Speak(sText, SpeechVoiceSpeakFlags.SVSFDefault | SpeechVoiceSpeakFlags.SVSFlagsAsync);
                                    }
                                    catch (Exception ex)
                                    {
                                        // Clearing voice makes the next call skip silencing an
                                        // object that failed.
                                        voice = null;
                                        LogWriter.WriteErrLog(ex);
                                    }
                                }
                            }
                        });
                    Thread soundsThread = new Thread(paraStart);
                    soundsThread.Start(soundsText.Trim());
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
            }
        }
        #endregion


        #region ShowSpecItems

        public static bool ShowSpecItems(List<SpecData> specList, int pageSize, int speed, Action<SpecPageData> callBack)
        {
            try
            {
                #region 停止线程
                // Abort is requested on any previous pager so that only the newest list is paged;
                // errors from aborting are ignored.
                if (showSpecItemsThread != null)
                {
                    try
                    {
                        showSpecItemsThread.Abort();
                    }
                    catch
                    {
                    }
                }
                #endregion

                showSpecItemsThread = new Thread(ShowSpecItemsThreadRun);
                // A background thread does not keep the process alive after the main form closes.
                showSpecItemsThread.IsBackground = true;

                // Parameters are packed in this exact order; ShowSpecItemsThreadRun unpacks them by
                // index.
                object objPara = new object[] { specList, pageSize, speed, callBack };

                showSpecItemsThread.Start(objPara);
                HasSpecItems = true;
                return true;
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
                return false;
            }
        }

        private static void ShowSpecItemsThreadRun(object obj)
        {
            SpecPageData specData;
            Action<SpecPageData> callBack = null;
            try
            {
                object[] objs = obj as object[];
                List<SpecData> specList = objs[0] as List<SpecData>;
                int pageSize = (int)objs[1];
                int speed = (int)objs[2];
                callBack = objs[3] as Action<SpecPageData>;

                int pageIndex = 0;
                int startIndex;
                int endIndex;

                bool skip = false;
                while (true)
                {
                    // Check and claim happen under the same lock: while the status is ShowPayQR or
                    // PlayFacePic this loop waits, otherwise it sets PlaySpec itself.
                    lock (ViceContext.LastPlayStatusLock)
                    {
                        skip = ViceContext.LastPlayStatus == PlayStatus.ShowPayQR || ViceContext.LastPlayStatus == PlayStatus.PlayFacePic;
                        if (!skip)
                        {
                            ViceContext.LastPlayStatus = PlayStatus.PlaySpec;
                        }
                    }
                    if (skip)
                    {
                        Thread.Sleep(500);//如果是二维码播放被阻止了，等待0.5秒后，继续检测
                    }
                    else
                    {
                        specData = new SpecPageData();
                        specData.SpecList = new List<SpecData>();
                        // Paging example: 7 items with pageSize 3 give page 0 (items 0-2), page 1
                        // (items 3-5) and page 2 (item 6). On page 2 endIndex 9 reaches the count,
                        // so the next round starts at page 0 again.
                        startIndex = pageIndex * pageSize;
                        endIndex = startIndex + pageSize;
                        if (specList != null)
                        {
                            for (int j = startIndex; j < specList.Count && j < endIndex; j++)
                            {
                                specData.SpecList.Add(specList[j]);
                            }
                        }

                        specData.PageIndex = pageIndex;

                        pageIndex++;

                        if (endIndex >= specList.Count)//到了最后一页了
                        {
                            pageIndex = 0;//初始化
                        }

                        // The callback runs on this worker thread, so a callback that touches
                        // forms must marshal to the UI thread itself.
                        callBack(specData);

                        // speed is the pause in milliseconds before the next page is built.
                        Thread.Sleep(speed);
                    }

                }


            }
            catch (ThreadAbortException)
            {
            }
            catch (Exception ex)
            {
                // A ThreadAbortException from ShowSpecItems or AbortSpecItems ends the loop
                // quietly above. Any other error is logged and followed by one empty page with
                // IsClose set, so the callback learns the pager has stopped; errors from that last
                // callback are swallowed.
                LogWriter.WriteErrLog(ex);
                try
                {
                    if (callBack != null)
                    {
                        specData = new SpecPageData();
                        specData.SpecList = new List<SpecData>();
                        specData.IsClose = true;
                        specData.PageIndex = 0;
                        callBack(specData);
                    }
                }
                catch//最后一道闭上
                {

                }
            }
        }

        /// <summary>
        /// Stops the pager and resets HasSpecItems; does nothing when no pager was started or it
        /// was already cleared here.
        /// </summary>
        public static void AbortSpecItems()
        {
            if (showSpecItemsThread != null)
            {
                try
                {
                    showSpecItemsThread.Abort();
                }
                catch
                {
                }
                HasSpecItems = false;
                showSpecItemsThread = null;
            }
        }
        #endregion

    }
}
