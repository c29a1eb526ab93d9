/*
 * Shows a dialog whose only action is the OK button wired in InitForm, which logs and closes it;
 * the thread lists it hands out are the application-wide ones kept on Application.
 */
using GUILayer;
using System;
using System.Collections.Generic;
using System.Threading;
using ThreadInterface;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor {
	public class frmInfo : PIForm {
		public override void InitForm() {
			PIButton btnOk = GetControl<PIButton>("btnOk");
			btnOk.Click += new EventHandler(btnOk_Click);
		}

		public override int FormTag { get {return 122;}}

		private void btnOk_Click(object sender, EventArgs e) {
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Close info view"));
			this.Close(true);
		}

		public override List<IWorkerThread> AllApplicationWorkerThreads() {
			return Application.allWorkerThreads;
		}

		public override List<Thread> AllApplicationThreads() {
			return Application.allThreads;
		}
		
		/// <summary>
		/// Closes the form the same way as the OK button, but without writing a log entry.
		/// </summary>
		public void SaveAndBack() {
			this.Close(true);
		}
	}
}
