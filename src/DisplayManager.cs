/*
 * Keeps the display form for a secondary monitor in a single shared instance of this class. Init
 * picks the first non-primary screen and chooses a form type from the product version and
 * settings. It places that form at the screen's top-left corner and stores it under key 0. Show
 * then displays the form, ExecutCmd hands commands to it on its own UI thread, and CloseVice
 * closes it and empties the map so Init can build it again. Every access to the form map goes
 * through one lock object, while the form's own work is marshalled with Invoke outside that lock.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ViceController;

namespace ViceDisplay
{
    public class DisplayManager
    {
        /// <summary>
        /// Guards _dicFrmDisplay; every read and write of the map in this class happens inside a
        /// lock on this object.
        /// </summary>
        private object _dicFrmDisplayLock = new object();

        /// <summary>
        /// Forms keyed by screen id; Init only ever adds key 0 and at most one entry, so lookups
        /// with any other id find nothing.
        /// </summary>
        private Dictionary<int, FrmDisplayBase> _dicFrmDisplay = new Dictionary<int, FrmDisplayBase>();

        private static DisplayManager _manager;

        /// <summary>
        /// 是否初始化
        /// </summary>
        public bool IsInit
        {
            get
            {
                // True once Init has stored a form; CloseVice clears the map and makes this false
                // again.
                lock (this._dicFrmDisplayLock)
                {
                    return _dicFrmDisplay.Count > 0;
                }
            }
        }

        /// <summary>
        /// 是否为大于1个屏幕
        /// </summary>
        public bool IsMoreScreen
        {
            get
            {
                // Any screen that is not primary makes this true; if enumerating screens throws,
                // the exception is swallowed and false is returned.
                bool result = false;
                try
                {
                    foreach (Screen srn in Screen.AllScreens)
                    {
                        if (!srn.Primary)
                        {
                            result = true;
                        }
                    }
                }
                catch (Exception)
                {
                }
                return result;
            }
        }

        #region 初始化

        private DisplayManager()
        {
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same instance on later calls.
        /// </summary>
        public static DisplayManager GetDisplayManager()
        {
            if (_manager == null)
            {
                _manager = new DisplayManager();
            }
            return _manager;
        }

        public void Init()
        {
            try
            {
                // Skips all work when a form is already stored, so repeated calls do not create
                // extra forms.
                if (!this.IsInit)
                {
                    FrmDisplayBase pFrm = null;

                    SettingManager sManager = SettingManager.GetSettingManager();
                    SettingParam sParam = null;


                    foreach (Screen screen in Screen.AllScreens)
                    {
                        if (!screen.Primary)//当不是主屏幕
                        {
                            // A missing manager or setting is only logged; with sParam null the
                            // settings-based branches below are skipped, and the plain
                            // FrmDisplay1706 is used unless the product version picks
                            // FrmDisplayItemList10.
                            if (sManager != null)
                            {
                                sParam = sManager.Setting;
                            }
                            else
                            {
                                LogWriter.WriteErrLog(new Exception("sManager为null了"));
                            }
                            if (sParam == null)
                            {
                                LogWriter.WriteErrLog(new Exception("setting为null了"));
                            }

                            // Product version takes priority over settings: ESTORE10, BALV3 and
                            // BALV8 always get the item-list form; otherwise item info wins over
                            // item list, and the default form is used when neither is enabled.
                            if (StartParam.ProductVer == ProductVerType.ESTORE10 || StartParam.ProductVer == ProductVerType.BALV3 || StartParam.ProductVer == ProductVerType.BALV8)
                            {
                                pFrm = new FrmDisplayItemList10(screen);
                            }
                            else if (sParam != null && sParam.IsShowItemInfor)
                            {
                                pFrm = new FrmDisplayItemInfo(screen);
                            }
                            else if (sParam != null && sParam.IsShowItemList)
                            {
                                pFrm = new FrmDisplayItemList1706(screen);
                            }
                            else
                            {
                                pFrm = new FrmDisplay1706(screen);
                            }



                            // Manual start position makes the form honour Location, which is set
                            // to the chosen screen's top-left corner in virtual-desktop
                            // coordinates.
                            pFrm.StartPosition = FormStartPosition.Manual;
                            pFrm.Location = new System.Drawing.Point(screen.Bounds.Left, screen.Bounds.Top);
                            lock (this._dicFrmDisplayLock)
                            {
                                // Rechecked under the lock in case another caller filled the map
                                // after the IsInit check; the form built here is then simply not
                                // stored.
                                if (this._dicFrmDisplay.Count < 1)
                                {
                                    _dicFrmDisplay.Add(0, pFrm);
                                }
                            }
                            // Only the first non-primary screen gets a form; if no secondary
                            // screen exists, nothing is stored and IsInit stays false.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriter.WriteErrLog(ex);
            }
        }

        #endregion

        #region 展示副屏内容

        public int Show(int id)
        {
            // Returns 0 when the form for id exists and reports IsLoaded after Show, and 1 when it
            // is missing, not yet loaded or Show throws.
            int result = 1;
            lock (this._dicFrmDisplayLock)
            {
                try
                {
                    FrmDisplayBase pFrm;
                    if (_dicFrmDisplay.Count > 0 && _dicFrmDisplay.TryGetValue(id, out pFrm))
                    {
                        pFrm.Show();
                        if (pFrm.IsLoaded)
                        {
                            result = 0;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
            }
            return result;
        }

        #endregion

        #region 展示内容
        public void ExecutCmd(ViceCmd cmd)
        {
            FrmDisplayBase pFrm = null;
            lock (this._dicFrmDisplayLock)
            {
                try
                {
                    // Only the lookup is done under the lock; holding it across Invoke would block
                    // the UI thread if it needed the lock while this thread waited for it.
                    _dicFrmDisplay.TryGetValue(cmd.ScreenId, out pFrm);
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
            }
            // Commands are dropped silently when no form exists for cmd.ScreenId or the form is
            // disposed or not yet loaded.
            if (pFrm != null && !pFrm.IsDisposed && pFrm.IsLoaded)
            {
                try
                {
                    // Invoke runs Execut on the thread that owns the form and waits for it to
                    // finish; exceptions thrown there come back here and are logged.
                    pFrm.Invoke(new ExecutCmd(pFrm.Execut), new object[] { cmd });
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
            }
        }

        #endregion

        #region 关闭

        public void CloseVice()
        {
            lock (this._dicFrmDisplayLock)
            {
                try
                {
                    foreach (KeyValuePair<int, FrmDisplayBase> item in _dicFrmDisplay)
                    {
                        try
                        {
                            // Forms that never loaded are not closed but are still removed from
                            // the map below.
                            if (item.Value.IsLoaded)
                            {
                                item.Value.Close();
                            }
                        }
                        catch (Exception ex)
                        {
                            LogWriter.WriteErrLog(ex);
                        }
                    }
                    // Emptying the map resets IsInit so a later Init builds a new form.
                    _dicFrmDisplay.Clear();
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
            }
        }
        #endregion

    }
}
