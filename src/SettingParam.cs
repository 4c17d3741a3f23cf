/*
 * Holds the vice display's runtime settings as properties with defaults, read and written from
 * several threads. Some fields sit behind a lock object of their own (vice use, full screen, item
 * pictures, background path, item info and the two lists), while the others are plain fields with
 * no lock. The play file and advert lists are copied on every get and set, so callers never hold
 * the live list, and GetNextPlayFile and GetNextAdvert walk them round-robin under those same
 * locks with a cursor that wraps by modulo. Most string setters ignore null or blank input and
 * keep the previous value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ViceDisplay
{
    /// <summary>
    /// 设置参数类
    /// </summary>
    public class SettingParam
    {
        /// <summary>
        /// 是否使用副屏
        /// </summary>
        private bool _isUseVice = false;      
        /// <summary>
        /// Each locked flag has a private lock object of its own, so reading one flag never waits
        /// on a writer of another.
        /// </summary>
        public bool IsUseVice
        {
            get
            {
                lock (_isUseViceLock)
                {
                    return _isUseVice;
                }
            }
            set
            {
                lock (_isUseViceLock)
                {
                    _isUseVice = value;
                }
            }
        }
        private object _isUseViceLock = new object();

        /// <summary>
        /// 是否全屏播放
        /// </summary>
        private bool _isFullScreenPlay = false;
        public bool IsFullScreenPlay
        {
            get
            {
                lock (_isFullScreenPlayLock)
                {
                    return _isFullScreenPlay;
                }
            }
            set
            {
                lock (_isFullScreenPlayLock)
                {
                    _isFullScreenPlay = value;
                }
            }
        }
        private object _isFullScreenPlayLock = new object();

        /// <summary>
        /// 是否使用商品图片播放
        /// </summary>
        private bool _isUseItemPic = false;
        public bool IsUseItemPic
        {
            get
            {
                lock (_isUseItemPicLock)
                {
                    return _isUseItemPic;
                }
            }
            set
            {
                lock (_isUseItemPicLock)
                {
                    _isUseItemPic = value;
                }
            }
        }
        private object _isUseItemPicLock = new object();

        /// <summary>
        /// 是否显示列表
        /// </summary>
        private bool _isShowItemList = true;
        /// <summary>
        /// Unlike the flags above, this one takes no lock; reads and writes go straight to the
        /// field.
        /// </summary>
        public bool IsShowItemList
        {
            get { return _isShowItemList; }
            set { _isShowItemList = value; }
        }

        /// <summary>
        /// 轮循时间,单位为秒
        /// </summary>
        private decimal _playPicSpeed = 1.5m;
        /// <summary>
        /// Speed in seconds, kept at a multiple of 0.5 above 0.5; out-of-range input leaves the
        /// current value unchanged.
        /// </summary>
        public decimal PlayPicSpeed
        {
            get { return _playPicSpeed; }
            set
            {
                // Values of 0.5 or less, including zero and negatives, are ignored, and the
                // previous speed stays.
                if (value > 0.5m)
                {               
                    try
                    { 
                        // Rounds the quotient to one decimal, then takes the ceiling. For example,
                        // 1.2 gives 2.4, ceiling 3, speed 1.5, and 1.02 gives 2.04, rounded to
                        // 2.0, speed 1.0. Decimal Math.Round rounds halves to even, so 1.025 gives
                        // 2.05, rounded to 2.0, speed 1.0.
                        var tmpVal = (int)Math.Ceiling(Math.Round(value / 0.5m , 1));
                        if (tmpVal > 0)
                        {
                            _playPicSpeed = tmpVal * 0.5m;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A quotient above int.MaxValue makes the decimal-to-int cast throw
                        // OverflowException; the speed then returns to the 1.5 default and the
                        // error is logged.
                        _playPicSpeed = 1.5m;
                        LogWriter.WriteErrLog(ex);
                    }
                   
                }
            }
        }

        /// <summary>
        /// 商品图片文件格式
        /// </summary>
        private string _itemPicFormat = ".JPG";
        public string ItemPicFormat
        {
            get { return _itemPicFormat; }
            // Non-null input is stored trimmed, even when empty; a null value throws
            // NullReferenceException from Trim.
            set { _itemPicFormat = value.Trim(); }
        }

        /// <summary>
        /// 商品图片路径
        /// </summary>
        private string _itemPicPath = string.Empty;        
        public string ItemPicPath
        {
            get { return _itemPicPath; }
            set 
            {
                // Null, empty or whitespace input is ignored, so once a path is set it cannot be
                // cleared back to empty through this setter.
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                {
                    _itemPicPath = value.Trim();
                }               
            }
        }

        /// <summary>
        /// 背景路径
        /// </summary>
        private object _bkgPicPathLock = new object();
        /// <summary>
        /// The default is resolved against the application's startup folder when the object is
        /// constructed.
        /// </summary>
        private string _bkgPicPath = Path.Combine(Application.StartupPath,"vice_bkg.jpg");
        public string BkgPicPath
        {
            get
            {
                lock (_bkgPicPathLock)
                {
                    return _bkgPicPath;
                }
            }
            set 
            {
                // Blank input is rejected before the lock is taken; only the assignment itself
                // runs under the lock.
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                {
                    lock (_bkgPicPathLock)
                    {
                        _bkgPicPath = value.Trim(); 
                    }
                }
            }
        }
        
        /// <summary>
        /// 二维码图片路径
        /// </summary>
        private string _qRCodePath = string.Empty;
        public string QRCodePath
        {
            get { return _qRCodePath; }
            set 
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                {
                    _qRCodePath = value.Trim();
                }                
            }
        }

        /// <summary>
        /// LOGO路径
        /// </summary>
        private string _logoPath = string.Empty;
        public string LogoPath
        {
            get { return _logoPath; }
            set 
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                {
                    _logoPath = value.Trim();
                }                
            }
        }

        /// <summary>
        /// 欢迎信息
        /// </summary>
        private string _welcomeMsg = string.Empty;
        public string WelcomeMsg
        {
            get { return _welcomeMsg; }
            set 
            {
                if (value != null && !string.IsNullOrEmpty(value.Trim()))
                {
                    _welcomeMsg = value.Trim();
                }                
            }
        }

        /// <summary>
        /// 销售时播放的文件列表
        /// </summary>
        private object _playFileListLock = new object();
        private List<string> _playFileList = null;
        public List<string> PlayFileList
        {
            get 
            {
                // The copy is built under the lock and returned after it, so callers get a
                // snapshot they can change without touching the stored list, and never null.
                List<string> retValList = new List<string>();
                lock (_playFileListLock)
                {
                    if(_playFileList != null && _playFileList.Count >0)
                    {
                        foreach (var item in _playFileList)
                        {
                            retValList.Add(item);
                        }
                    }
                }
               return retValList;
            }
            set 
            {
                // Input is copied before the lock is taken; null or empty input is stored as an
                // empty list, not null. The play cursor is not reset, because GetNextPlayFile
                // wraps it with modulo.
                List<string> tmpValList = new List<string>();
                if(value != null && value.Count > 0)
                {
                    foreach (var item in value)
                    {
                        tmpValList.Add(item);
                    }
                }
                lock (_playFileListLock)
                {
                    _playFileList = tmpValList;
                }
            }
        }
        /// <summary>
        /// 销售时播放的文件列表数
        /// </summary>
        public int PlayFileListCount
        {
            get
            {
                lock (_playFileListLock)
                {
                    // A null or empty stored list both report 0.
                    if(_playFileList != null && _playFileList.Count > 0)
                    {
                        return _playFileList.Count;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
        }

        /// <summary>
        /// 是否使用外置屏的高级功能
        /// </summary>
        private bool _isUseSpec = true;
        public bool IsUseSpec
        {
            get { return _isUseSpec; }
            set { _isUseSpec = value; }
        }

        /// <summary>
        /// 是否使用新声音
        /// </summary>
        private bool _isUseSounds = true;
        public bool IsUseSounds
        {
            get { return _isUseSounds; }
            set { _isUseSounds = value; }
        }

        /// <summary>
        /// 新声音对应的TTS Spe文件
        /// </summary>
        private string _ttsType = string.Empty;
        public string TTSType
        {
            get { return _ttsType; }
            set { _ttsType = value; }
        }

        /// <summary>
        /// 声音输出次数
        /// </summary>
        private int _retimes = 60;
        public int Retimes
        {
            get { return _retimes; }
            set { _retimes = value; }
        }

        /// <summary>
        /// 是否使用重复声音输出
        /// </summary>
        private bool _isUseReSounds = false;
        public bool IsUseReSounds
        {
            get { return _isUseReSounds; }
            set { _isUseReSounds = value; }
        }

        /// <summary>
        /// TTS声音速度
        /// </summary>
        private int _ttsSpeed = 0;
        public int TTSSpeed
        {
            get { return _ttsSpeed; }
            set { _ttsSpeed = value; }
        }

        /// <summary>
        /// 文件播放索引
        /// </summary>
        private int _playFileIndex = 0;
        /// <summary>
        /// 获取下一个播放文件
        /// </summary>
        /// <returns></returns>
        public string GetNextPlayFile()
        {
            string retVal = string.Empty;
            lock (_playFileListLock)
            {
                if (_playFileList != null && _playFileList.Count > 0)
                {
                    // Applies modulo before indexing so a list that shrank since the last call is
                    // still indexed in range. For example, with 3 files and the cursor at 5, 5 % 3
                    // = 2 returns the third file and leaves the cursor at 3. An empty list returns
                    // string.Empty and leaves the cursor unchanged.
                    _playFileIndex = _playFileIndex % _playFileList.Count;
                    retVal = _playFileList[_playFileIndex];
                    _playFileIndex++;
                }
            }
            return retVal;
        }
      
        /// <summary>
        /// 广告链表
        /// </summary>
        private object _advertListLock = new object();
        private List<string> _advertList = null;
        public List<string> AdvertList
        {
            get 
            {
                List<string> retValList = new List<string>();
                lock (_advertListLock)
                {
                       
                    if(_advertList != null && _advertList.Count > 0)
                    {
                        foreach (var item in _advertList)
                        {
                            retValList.Add(item);
                        }
                    }
                   
                }
                return retValList;
            }
            set 
            {
                List<string> tmpValList = new List<string>();
                if(value != null && value.Count > 0)
                {
                    foreach (var item in value)
                    {
                        tmpValList.Add(item);
                    }
                }
                lock (_advertListLock)
                {
                    _advertList = tmpValList;
                }
            }
        }

        /// <summary>
        /// 广告索引
        /// </summary>
        private int _advertIndex = 0;
        /// <summary>
        /// 获取下一个广告
        /// </summary>
        /// <returns></returns>
        public string GetNextAdvert()
        {
            string retVal = string.Empty;
            lock(_advertListLock)
            {
                // Builds a fresh rotation on every call, with the welcome message first when
                // present and then the adverts.
                List<string> tmpValList = new List<string>();
                // Reads the _welcomeMsg field directly; the WelcomeMsg setter does not take
                // _advertListLock.
                if (!string.IsNullOrEmpty(_welcomeMsg))
                {
                    tmpValList.Add(_welcomeMsg);
                }
                if(_advertList != null && _advertList.Count >0)
                {
                    tmpValList.AddRange(_advertList);
                }
                if(tmpValList.Count > 0)
                {
                    // With a welcome message and 2 adverts the rotation has 3 entries, and the
                    // cursor cycles 0, 1, 2. Setting or clearing the welcome message changes the
                    // count, so the modulo moves the cursor onto a different entry.
                    _advertIndex = _advertIndex % tmpValList.Count;
                    retVal = tmpValList[_advertIndex];
                    _advertIndex++;
                }
            }
            return retVal;
        }

        /// <summary>
        /// 是否显示商品信息
        /// </summary>
        private object _isShowItemInforLock = new object();
        private bool _isShowItemInfor = false;
        /// <summary>
        /// Locked with its own object, like the other shared flags.
        /// </summary>
        public bool IsShowItemInfor
        {
            get
            {
                lock (_isShowItemInforLock)
                {
                    return _isShowItemInfor;
                }
            }
            set
            {
                lock (_isShowItemInforLock)
                {
                    _isShowItemInfor = value;
                }
            }
        }
    }
}
