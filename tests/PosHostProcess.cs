using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace ViceDisplay.Tests
{
    /// <summary>
    /// Runs the POS host stand-in as the README does: mono PosHost.exe EDITION PORT, commands on its
    /// standard input, the flags it prints on its standard output.
    /// </summary>
    public sealed class PosHostProcess : IDisposable
    {
        private static int _runNo;
        private readonly Process _host;
        private readonly BlockingCollection<string> _lines = new BlockingCollection<string>();
        public readonly int ViceId;

        public PosHostProcess(string edition, string display = null)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(ViceRun.Dir, "PosHost.exe") + "\" " + edition + " PosHostTest" + Process.GetCurrentProcess().Id + "_" + (++_runNo));
            info.UseShellExecute = false;
            info.RedirectStandardInput = true;
            info.RedirectStandardOutput = true;
            if (display != null)
            {
                info.EnvironmentVariables["DISPLAY"] = display;
            }
            _host = Process.Start(info);
            _host.OutputDataReceived += (sender, e) => { if (e.Data != null) _lines.Add(e.Data); };
            _host.BeginOutputReadLine();
            string started = Line();
            Assert.StartsWith("started ViceDisplay ", started);
            ViceId = int.Parse(started.Substring("started ViceDisplay ".Length));
        }

        /// <summary>
        /// The next line PosHost prints that is not the speech stand-in's.
        /// </summary>
        public string Line()
        {
            string line;
            do
            {
                Assert.True(_lines.TryTake(out line, 30000), "PosHost printed nothing");
            } while (line.StartsWith("[SpVoice]"));
            return line;
        }

        /// <summary>
        /// Sends one command line and returns what PosHost prints after it.
        /// </summary>
        public string Send(string line)
        {
            _host.StandardInput.WriteLine(line);
            _host.StandardInput.Flush();
            return Line();
        }

        /// <summary>
        /// ViceDisplay is PosHost's child, not this process's, so its end is read from /proc.
        /// </summary>
        public bool ViceEnds(int timeoutMs)
        {
            string stat = "/proc/" + ViceId + "/stat";
            return ViceRun.WaitFor(() => !File.Exists(stat) || File.ReadAllText(stat).Split(' ')[2] == "Z", timeoutMs);
        }

        /// <summary>
        /// Ends PosHost's input, as the POS ends.
        /// </summary>
        public void EndInput()
        {
            _host.StandardInput.Close();
            Assert.True(_host.WaitForExit(10000), "PosHost did not end");
        }

        public void Dispose()
        {
            try
            {
                if (!_host.HasExited)
                {
                    _host.StandardInput.Close();
                    _host.WaitForExit(10000);
                }
                if (!ViceEnds(10000))
                {
                    Process.GetProcessById(ViceId).Kill();
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
