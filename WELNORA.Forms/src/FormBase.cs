using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using WELNORA.BLL;
using WELNORA.Common;
using WELNORA.Dialogs;
using WELNORA.Module;
using WELNORA.Models;

namespace WELNORA.Forms {
	/// <summary>
	/// Requires mediator to be assigned before ProgressDialog is called.
	/// </summary>
	public class FormBase : Form {
		public AbstractMediator mediator = null;

		public Dictionary<string, string[]> DriveTypes;
		public EventHandler Callback = null;
		public Dictionary<string, ModuleBase> Modules = new Dictionary<string, ModuleBase>();
		public Dictionary<string, Controls.ControlBase> Switchs = new Dictionary<string, Controls.ControlBase>();
		

		public void ExecuteAction(Action action, string message) {
				ActionMessage param = new ActionMessage();
				param.Action = action;
				param.Message = message;
				new Thread(new System.Threading.ParameterizedThreadStart(ExecuteActionThread)) { IsBackground = true }.Start(param);
			}

		/// <summary>
		/// Runs on a background thread, so the message box has no owner window and does not block
		/// the form. If the action throws, its error is shown instead of the message.
		/// </summary>
		private void ExecuteActionThread(object obj) {
				var p = obj as ActionMessage;
				try {
					p.Action.Invoke();
				} catch (Exception ex) {
					MessageBox.Show(ex.Message);
					return;
				}
				MessageBox.Show(p.Message);
			}

		/// <summary>
		/// 帮助 → 操作说明 of both window families: opens the HelpFileName file of the program folder
		/// with the system's viewer (nothing in a custom build); throws where it cannot.
		/// </summary>
		protected void OpenOperationExplain() {
			if (PublicInfo.Custom)
			{
				return;
			}
			Process process = new Process();
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			string fileName = dir + GlobalHelper.ReadSettings("HelpFileName");
			process.StartInfo.FileName = fileName;
			process.StartInfo.Verb = "Open";
			process.StartInfo.CreateNoWindow = true;
			process.Start();
		}

		/// <summary>
		/// Search work type holds only while the modal dialog is open; ShowDialog blocks until it
		/// closes, then resets to None.
		/// </summary>
		protected virtual void ProgressDialog(int milliSecond) {
			mediator.SetWorkType(WELNORA.BLL.WorkType.Search);
			var progress = new WELNORA.Dialogs.ProgressDialog(milliSecond);
			progress.ShowDialog();
			progress.Dispose();
			mediator.SetWorkType(WELNORA.BLL.WorkType.None);
		}
	}
}
