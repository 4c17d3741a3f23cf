/*
 * Runs a hidden, disabled window that hosts an IPC remoting endpoint and turns commands received
 * through CmdShipper into actions on the secondary display. FrmMain_Load registers CmdShipper as a
 * singleton service, gives it _receiveRun as its callback, pushes startup flags to it and starts a
 * watcher thread. _receiveRun pulls commands until none remain, marshalling control commands to
 * the UI thread and passing media commands to DisplayManager. The watcher exits the application
 * when the process named in StartParam disappears, and the ApplicationExit handler then stops the
 * watcher and unregisters the channel.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Threading;
using System.Windows.Forms;
using ViceController;

namespace ViceDisplay {
	public partial class FrmMain : Form {
		public FrmMain() {
			InitializeComponent();
			Application.ApplicationExit += Application_ApplicationExit;
		}

		private object lockFlag = new object();
		private bool continueFlag = true;

		private IpcServerChannel channel;

		private Thread _watchThread;

		/// <summary>
		/// Callback given to CmdShipper; its argument is not read. The lock makes concurrent calls
		/// run one after another, and each call keeps pulling until GetViceCmd returns null.
		/// </summary>
		private void _receiveRun(string value) {
			lock (lockFlag) {
				do {
					try {
						ViceCmd cmd = CmdShipper.GetViceCmd();
						if (cmd != null) {
							continueFlag = true;
							if (cmd.CmdType == EnumViceCmdType.Control) {//控制类型
								// Execut may create and show forms, so it is run through Invoke on
								// the thread that owns label1, and this loop waits until it
								// returns.
								this.label1.Invoke(new ExecutCmd(Execut), cmd);
							} else if (cmd.CmdType == EnumViceCmdType.VideoAndImage) {//媒体类型
								DisplayManager dMan = DisplayManager.GetDisplayManager();
								// Media commands with a negative ScreenId are dropped.
								if (cmd.ScreenId > -1) {
									dMan.ExecutCmd(cmd);
								}
							}
						} else {
							// continueFlag is a shared field. If GetViceCmd throws, the flag keeps
							// its last value, so the loop retries only when the previous read
							// returned a command.
							continueFlag = false;
						}
					} catch (ThreadAbortException) {
					} catch (System.Exception ex) {
						LogWriter.WriteErrLog(ex);
					}
				} while (continueFlag);
			}
		}

		private SettingManager _sManager;
		private DisplayManager _dManager;

		private FrmSetting _frmSetting;

		/// <summary>
		/// Checks once a second for a process matching both StartParam.ProcessId and ProcessName.
		/// When none matches, it calls Application.Exit, whose handler aborts this thread.
		/// </summary>
		private void _watchRun() {
			while (true) {
				bool exitFlag = true;
				Thread.Sleep(1000);
				try {
					System.Diagnostics.Process[] pros = System.Diagnostics.Process.GetProcesses();
					foreach (var pro in pros) {
						if (pro.Id == StartParam.ProcessId && pro.ProcessName == StartParam.ProcessName) {
							exitFlag = false;
							break;
						}
					}
					if (exitFlag) {
						Application.Exit();
					}
				} catch (ThreadAbortException ) {
				} catch (System.Exception ex) {
					LogWriter.WriteErrLog(ex);
				}
			}
		}

		/// <summary>
		/// Each key in cmd.Cmds is handled on its own: show_vice, show_setting and exit are acted
		/// on, and other keys are ignored. A failing key is logged without stopping the remaining
		/// keys.
		/// </summary>
		protected void Execut(ViceCmd cmd) {
			if (cmd == null) {
				return;
			}
			foreach (var item in cmd.Cmds) {
				try {
					if (item.Key == "show_vice") {
						ShowVice(cmd.ScreenId);
					} else if (item.Key == "show_setting") {
						// An open settings form is reused and brought to the front rather than a
						// second one being created.
						if (this._frmSetting == null || this._frmSetting.IsDisposed) {
							if (!_dManager.IsInit) {
								this._frmSetting = new FrmSetting();
								this._frmSetting.FrmClosedEvent += frmSetting_FrmClosedEvent;
								this._frmSetting.Show();
							}
						}
						if (this._frmSetting != null && !this._frmSetting.IsDisposed) {
							this._frmSetting.BringToFront();
						}
					} else if (item.Key == "exit") {
						//关闭系统
						Application.Exit();
					}
				} catch (System.Exception ex) {
					LogWriter.WriteErrLog(ex);
				}
			}

		}

		/// <summary>
		/// Reloads settings on every call. When the secondary display is enabled, it closes any
		/// current screen, reinitialises, shows screen id and reports the Show result and the
		/// item-list flag back through CmdShipper; otherwise the application exits.
		/// </summary>
		private void ShowVice(int id) {
			this._sManager.LoadSetting();
			if (this._sManager.Setting.IsUseVice) {
				this._dManager.CloseVice();
				this._dManager.Init();
				int result = this._dManager.Show(id);
				CmdShipper.SetShowItemListFlag(_sManager.Setting.IsShowItemList ? 1 : 0);
				CmdShipper.SetViceFromStatus(result);
			} else {
				Application.Exit();
			}
		}

		/// <summary>
		/// Each cleanup step has its own try, so a failure to abort the watcher does not keep the
		/// channel registered.
		/// </summary>
		private void Application_ApplicationExit(object sender, EventArgs e) {
			try {
				_watchThread.Abort();
			} catch (System.Exception) {
			}
			try {
				if (channel != null) {
					channel.StopListening(null);
					ChannelServices.UnregisterChannel(channel);
				}
			} catch (System.Exception) {
			}
		}

		/// <summary>
		/// The field is cleared before the form is disposed, so a later show_setting builds a fresh
		/// form.
		/// </summary>
		private void frmSetting_FrmClosedEvent(string obj) {
			Form frm = this._frmSetting;
			this._frmSetting = null;
			try {
				frm.Dispose();
			} catch (System.Exception ex) {
				LogWriter.WriteErrLog(ex);
			}
		}

		private void FrmMain_Load(object sender, EventArgs e) {
			try {
				this.SetVisibleCore(false);
				CmdShipper.SetExecut(_receiveRun);

				channel = new IpcServerChannel(StartParam.IpcPortName);
				ChannelServices.RegisterChannel(channel, false);
				RemotingConfiguration.RegisterWellKnownServiceType(typeof(CmdShipper),
					StartParam.IpcServerUri, WellKnownObjectMode.Singleton);
				_sManager = SettingManager.GetSettingManager();

				SettingParam vp = _sManager.LoadVitalSettingFromXML();
				CmdShipper.SetShowItemListFlag(vp.IsShowItemList ? 1 : 0);
				CmdShipper.SetUseSpecFlag(vp.IsUseSpec ? 1 : 0);

				_dManager = DisplayManager.GetDisplayManager();

				_watchThread = new Thread(_watchRun);
				// As a background thread, the watcher does not keep the process alive after the UI
				// thread ends.
				_watchThread.IsBackground = true;
				_watchThread.Start();
				//id="0"代表在启动状态
				CmdShipper.SetChannelStatus(0);
			} catch (System.Exception ex) {
				LogWriter.WriteErrLog(ex);
				try {
					// channel is still null if the failure came before it was created; that
					// exception is swallowed and the application exits anyway.
					channel.StopListening(null);
					ChannelServices.UnregisterChannel(channel);
				} catch (System.Exception) {
				}
				Application.Exit();
			}
		}

	}
}
