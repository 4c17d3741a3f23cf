/*
 * Runs ViceDisplay's Program.Main on a background STA thread inside the test process and drives it
 * through a PosClient. The client connects over a port named from the process id and a run number.
 * The constructor clears the program's static state by reflection, starts Main, and blocks until
 * the client reports ready. Dispose sends "control exit" and waits for Main's thread to end.
 * Static helpers find forms, controls and private fields, read form state on the UI thread, and
 * poll conditions until a timeout.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PosHost;
using ViceController;
using Xunit;

namespace ViceDisplay.Tests
{
    /// <summary>
    /// Starts ViceDisplay in this process through Program.Main with the nine arguments, as the POS
    /// does, and plays the POS's part through PosHost's client. Each run starts from a fresh
    /// program state, as a new process would.
    /// </summary>
    public sealed class ViceRun : IDisposable
    {
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Process-wide counter, incremented atomically so parallel runs get distinct branch
        /// numbers "1", "2", and so on.
        /// </summary>
        private static int _runNo;

        public readonly PosClient Pos;
        /// <summary>
        /// A branch of its own for each run, as the server URI, built from it, may be registered
        /// once a process.
        /// </summary>
        public readonly string BranchNo;
        private readonly Thread _thread;

        public ViceRun(string edition)
        {
            // Must precede starting Main; otherwise the new Main sees the managers, queue and
            // flags of the previous run.
            ResetProgramState();
            Process self = Process.GetCurrentProcess();
            BranchNo = Interlocked.Increment(ref _runNo).ToString();
            // Example: process id 4200 on its third run gives the port "ViceTest4200_3".
            string port = "ViceTest" + self.Id + "_" + BranchNo;
            string[] args = PosHost.Program.StartArgs(edition, self.Id, self.ProcessName, port);
            // The branch number overwrites args[2], so Main's arguments and the client's server
            // URI below are built from the same branch.
            args[2] = BranchNo;
            _thread = new Thread(() => RunMain(args));
            // Windows Forms needs an STA thread. IsBackground lets the test process exit even if
            // Main never returns.
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.IsBackground = true;
            _thread.Start();
            Pos = new PosClient(port, PosClient.ServerUri(self.Id, self.ProcessName, BranchNo, PosHost.Program.PosId));
            // Fails the test if the client is not ready within 20 seconds.
            Assert.True(Pos.WaitReady(20000), "ViceDisplay's channel did not open");
        }

        public static void RunMain(string[] args)
        {
            // Main is static and non-public, so reflection finds it on FrmMain's assembly. Invoke
            // blocks until Main returns, which ends the thread, and exceptions from Main arrive
            // wrapped in TargetInvocationException.
            typeof(FrmMain).Assembly.GetType("ViceDisplay.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { args });
        }

        private static void SetStatic(Type type, string field, object value)
        {
            type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).SetValue(null, value);
        }

        /// <summary>
        /// What a new process starts with: no managers yet and an empty channel.
        /// </summary>
        public static void ResetProgramState()
        {
            SetStatic(typeof(SettingManager), "_settingManager", null);
            SetStatic(typeof(DisplayManager), "_manager", null);
            // The managers are nulled, while the queue gets a fresh empty instance, so nothing
            // queued by an earlier run remains.
            SetStatic(typeof(CmdShipper), "_cmdQueue", new System.Collections.Generic.Queue<ViceCmd>());
            SetStatic(typeof(CmdShipper), "_execut", null);
            foreach (string flag in new[] { "_channelStatus", "_showItemListFlag", "_useSpecFlag", "_viceFromStatus" })
            {
                SetStatic(typeof(CmdShipper), flag, -1);
            }
            ViceContext.FuncStatus = FuncStatus.Sell;
            ViceContext.LastPlayStatus = PlayStatus.None;
            SpecBll.AbortSpecItems();
            StartParam.IpcServerUri = null;
        }

        public bool Ended
        {
            // Join(0) returns at once and is true only when Main's thread has finished.
            get { return _thread.Join(0); }
        }

        public bool WaitEnd(int timeoutMs)
        {
            return _thread.Join(timeoutMs);
        }

        public void Send(params string[] lines)
        {
            foreach (string line in lines)
            {
                Pos.Send(line);
            }
        }

        public static T Form<T>() where T : Form
        {
            // Searches every open form of the application, not only this run's, and returns null
            // when no form of type T is open.
            return System.Windows.Forms.Application.OpenForms.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Reads a form's state on its own thread.
        /// </summary>
        public static TResult OnUi<TForm, TResult>(TForm form, Func<TForm, TResult> read) where TForm : Form
        {
            // Invoke runs read on the thread that owns the form's handle and waits for it, so
            // controls are never read from the test thread. The boxed result is then cast back.
            return (TResult)form.Invoke(new Func<TResult>(() => read(form)));
        }

        public static TControl Find<TControl>(Form form, string name) where TControl : Control
        {
            // Searches child controls recursively. Single throws when the name matches no control
            // or more than one.
            return (TControl)form.Controls.Find(name, true).Single();
        }

        public static object Field(object obj, string name)
        {
            Type type = obj.GetType();
            // Walks up the base types until one declares the field, because GetField with
            // NonPublic skips private fields of base classes. A name found in no type ends in an
            // exception.
            while (type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic) == null)
            {
                type = type.BaseType;
            }
            return type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        /// <summary>
        /// Waits until the condition holds, reading it every 100 ms.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs)
        {
            // Example: a 1000 ms timeout checks about ten times. The final call after the deadline
            // gives the condition one last chance.
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                if (condition())
                {
                    return true;
                }
                Thread.Sleep(100);
            }
            return condition();
        }

        public void Dispose()
        {
            // Skipped when Main has already ended, for instance after a test sent its own exit. A
            // failed send is ignored, so the 15-second wait alone decides the outcome.
            if (!Ended)
            {
                try
                {
                    Pos.Send("control exit");
                }
                catch (Exception)
                {
                }
                Assert.True(WaitEnd(15000), "ViceDisplay did not end");
            }
        }
    }
}
