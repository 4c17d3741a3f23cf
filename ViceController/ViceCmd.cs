using System;
using System.Collections.Generic;

namespace ViceController
{
    /// <summary>
    /// One command from the POS: its type, the display form it is for and its key/value pairs in the
    /// order the POS adds them.
    /// </summary>
    [Serializable]
    public class ViceCmd
    {
        public EnumViceCmdType CmdType { get; set; }

        /// <summary>
        /// 副屏窗体的id, 0 for the one DisplayManager builds.
        /// </summary>
        public int ScreenId { get; set; }

        private List<KeyValuePair<string, string>> _cmds = new List<KeyValuePair<string, string>>();
        public List<KeyValuePair<string, string>> Cmds
        {
            get { return _cmds; }
            set { _cmds = value; }
        }
    }
}
