// POS host stand-in: the POS can't be had here. It starts ViceDisplay.exe with the nine arguments the POS
// gives, waits for its channel and sends it the commands read from standard input, one a line.
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace PosHost
{
    public static class Program
    {
        public const string ServerConnStr = "Data Source=localhost;Initial Catalog=pos;User ID=sa;Password=pos;Connect Timeout=2";
        public const string BranchNo = "1";
        public const string StockNo = "1";
        public const string PosId = "1";
        public const string OperId = "1001";

        /// <summary>
        /// PosHost.exe EDITION [PORT]
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: PosHost.exe EDITION [PORT]");
                return 2;
            }
            Process self = Process.GetCurrentProcess();
            string port = args.Length > 1 ? args[1] : "ViceDisplay" + self.Id;
            bool onMono = Type.GetType("Mono.Runtime") != null;
            string processName = onMono ? ListedName() : self.ProcessName;
            string[] viceArgs = StartArgs(args[0], self.Id, processName, port);

            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ViceDisplay.exe");
            string argLine = string.Join(" ", Array.ConvertAll(viceArgs, a => "\"" + a + "\""));
            Process vice = Process.Start(new ProcessStartInfo(onMono ? "mono" : exe, onMono ? "\"" + exe + "\" " + argLine : argLine) { UseShellExecute = false });
            Console.WriteLine("started ViceDisplay " + vice.Id);

            PosClient client = new PosClient(port, PosClient.ServerUri(self.Id, processName, BranchNo, PosId));
            if (!client.WaitReady(30000))
            {
                Console.WriteLine("error: ViceDisplay's channel did not open");
                return 1;
            }
            Console.WriteLine(client.Flags());

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                {
                    continue;
                }
                try
                {
                    client.Send(line);
                    Console.WriteLine(client.Flags());
                }
                catch (Exception ex)
                {
                    Console.WriteLine("error: " + ex.Message);
                }
            }
            return 0;
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int readlink(string path, byte[] buffer, int size);

        /// <summary>
        /// Under Mono another process lists this one by the runtime's file name (/proc/self/exe), not
        /// by PosHost, so that is the name the watchdog must look for.
        /// </summary>
        private static string ListedName()
        {
            byte[] buffer = new byte[4096];
            int length = readlink("/proc/self/exe", buffer, buffer.Length);
            return Path.GetFileName(Encoding.UTF8.GetString(buffer, 0, Math.Max(0, length)));
        }

        /// <summary>
        /// The nine arguments: edition, server connection, branch, stock, POS id, operator, process
        /// id, process name and IPC port.
        /// </summary>
        public static string[] StartArgs(string edition, int processId, string processName, string port)
        {
            return new[] { edition, ServerConnStr, BranchNo, StockNo, PosId, OperId, processId.ToString(), processName, port };
        }
    }
}
