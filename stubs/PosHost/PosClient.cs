// Part of the POS host stand-in: the POS side of the IPC channel.
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using ViceController;

namespace PosHost
{
    public class PosClient
    {
        private static readonly object RegisterLock = new object();
        private static bool _registered;

        private readonly CmdShipper _shipper;

        public PosClient(string port, string uri)
        {
            lock (RegisterLock)
            {
                if (!_registered)
                {
                    ChannelServices.RegisterChannel(new IpcClientChannel(new System.Collections.Hashtable() { { "name", "PosHost" } }, null), false);
                    _registered = true;
                }
            }
            _shipper = (CmdShipper)Activator.GetObject(typeof(CmdShipper), "ipc://" + port + "/" + uri);
        }

        /// <summary>
        /// Built as ViceDisplay's Program builds IpcServerUri.
        /// </summary>
        public static string ServerUri(int processId, string processName, string branchNo, string posId)
        {
            return processId.ToString() + processName.Trim() + branchNo.Trim() + posId.Trim();
        }

        /// <summary>
        /// Waits until the channel answers with status 0.
        /// </summary>
        public bool WaitReady(int timeoutMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                try
                {
                    if (_shipper.GetChannelStatus() == 0)
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                }
                Thread.Sleep(200);
            }
            return false;
        }

        /// <summary>
        /// "control KEY" or "media KEY=VALUE"; in VALUE, \1 \2 \3 stand for the characters 1, 2 and 3.
        /// </summary>
        public static ViceCmd Parse(string line)
        {
            string text = line.Trim();
            int space = text.IndexOf(' ');
            string type = space < 0 ? text : text.Substring(0, space);
            string rest = space < 0 ? string.Empty : text.Substring(space + 1).Trim();
            ViceCmd cmd = new ViceCmd();
            if (type == "control")
            {
                cmd.CmdType = EnumViceCmdType.Control;
            }
            else if (type == "media")
            {
                cmd.CmdType = EnumViceCmdType.VideoAndImage;
            }
            else
            {
                throw new FormatException("a line is 'control KEY' or 'media KEY=VALUE'");
            }
            int eq = rest.IndexOf('=');
            string key = eq < 0 ? rest : rest.Substring(0, eq);
            string value = eq < 0 ? string.Empty : rest.Substring(eq + 1).Replace("\\1", "\u0001").Replace("\\2", "\u0002").Replace("\\3", "\u0003");
            cmd.Cmds.Add(new System.Collections.Generic.KeyValuePair<string, string>(key, value));
            return cmd;
        }

        public void Send(string line)
        {
            _shipper.SendCmd(Parse(line));
        }

        public string Flags()
        {
            return "channel=" + _shipper.GetChannelStatus() + " item_list=" + _shipper.GetShowItemListFlag()
                + " spec=" + _shipper.GetUseSpecFlag() + " vice_form=" + _shipper.GetViceFromStatus();
        }
    }
}
