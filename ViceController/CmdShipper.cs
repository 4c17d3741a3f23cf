using System;
using System.Collections.Generic;

namespace ViceController
{
    /// <summary>
    /// The well-known singleton between the POS and ViceDisplay. The POS calls the instance members
    /// through remoting; ViceDisplay sets the flags and drains the queue through the static ones.
    /// </summary>
    public class CmdShipper : MarshalByRefObject
    {
        private static object _lock = new object();
        private static Queue<ViceCmd> _cmdQueue = new Queue<ViceCmd>();
        private static Action<string> _execut;

        private static int _channelStatus = -1;
        private static int _showItemListFlag = -1;
        private static int _useSpecFlag = -1;
        private static int _viceFromStatus = -1;

        /// <summary>
        /// Lives as long as the process.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #region 副屏端
        public static void SetExecut(Action<string> execut)
        {
            lock (_lock)
            {
                _execut = execut;
            }
        }

        /// <summary>
        /// The next queued command, or null when none.
        /// </summary>
        public static ViceCmd GetViceCmd()
        {
            lock (_lock)
            {
                return _cmdQueue.Count > 0 ? _cmdQueue.Dequeue() : null;
            }
        }

        public static void SetChannelStatus(int status)
        {
            lock (_lock) { _channelStatus = status; }
        }

        public static void SetShowItemListFlag(int flag)
        {
            lock (_lock) { _showItemListFlag = flag; }
        }

        public static void SetUseSpecFlag(int flag)
        {
            lock (_lock) { _useSpecFlag = flag; }
        }

        public static void SetViceFromStatus(int status)
        {
            lock (_lock) { _viceFromStatus = status; }
        }
        #endregion

        #region POS端
        /// <summary>
        /// Queues the command and runs the execut callback, which drains the queue.
        /// </summary>
        public void SendCmd(ViceCmd cmd)
        {
            Action<string> execut;
            lock (_lock)
            {
                _cmdQueue.Enqueue(cmd);
                execut = _execut;
            }
            if (execut != null)
            {
                execut(string.Empty);
            }
        }

        public int GetChannelStatus()
        {
            lock (_lock) { return _channelStatus; }
        }

        public int GetShowItemListFlag()
        {
            lock (_lock) { return _showItemListFlag; }
        }

        public int GetUseSpecFlag()
        {
            lock (_lock) { return _useSpecFlag; }
        }

        public int GetViceFromStatus()
        {
            lock (_lock) { return _viceFromStatus; }
        }
        #endregion
    }
}
