/*
 * Shows a non-cancelable progress dialog and starts the worker thread handed to it. The dialog,
 * progress bar and label sit in static fields, so there is one box at a time, each Show replaces
 * the previous references, and the worker reaches them through pProgress, pProgressLabel and
 * Close. pProgressLabel throws if set before the first Show.
 */
using System;
using System.Threading;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace GUILayer
{
	public class PIWaitingBox
	{
		private PIWaitingBox instance;
		public static PIWaitingBox pInstance { get; set;}
		static SortedDictionary<int, string> statusDict;

		private static ProgressBar _progressBar;
		public static ProgressBar pProgress
		{
			get { return _progressBar ; }
		}
		public static CustomAlertDialog alertDialog;
		static TextView tv;
		static TextView  tv_waiting;
		public static string pProgressLabel
		{
			set {
				tv.Text =value;
			}
		}
		/// <summary>
		/// Does nothing before the first Show; the field is not cleared afterwards.
		/// </summary>
		public static void Close()
		{
			if (alertDialog != null) {
				alertDialog.Dismiss ();
			} 
		}

		/// <summary>
		/// False until a dialog has been created, then the dialog's own showing state.
		/// </summary>
		public static bool pbIsShowing()
		{
			if (alertDialog != null) {
				if (alertDialog.pbShowing) {	
					return true;
				} else {
					return false;
				}
			} else {
				return false;
			}
		}


		/// <summary>
		/// With a null form context nothing is built and the thread is not started.
		/// </summary>
		public static void Show ( PIForm form, Thread delegaterThread)
		{
			var ctx = form.m_form;

			if (ctx != null) {
				LayoutInflater li = (LayoutInflater)ctx.GetSystemService (Android.Content.Context.LayoutInflaterService);
				View view = li.Inflate (PIResources.GetLayoutResource("waiting_layout"), null);
				view.SetPadding (0, 0, 0, 0);
				ProgressBar progress = view.FindViewById<ProgressBar> (PIResources.GetIdResource("progressBarToday"));
				PIWaitingBox._progressBar = progress;
				tv = view.FindViewById<TextView> (PIResources.GetIdResource("tv_progress_circle"));
				tv.Text = "";
				tv_waiting = view.FindViewById<TextView> (PIResources.GetIdResource ("tv_waiting"));
				tv_waiting.Text = PIResources.GetStringResource ("Msg_PleaseWait");

				alertDialog = new CustomAlertDialog (ctx);
				// Progress runs over 0 to 100 and starts at 1.
				progress.Progress = 1;
				int test = 100;
				progress.Max = test;

				// The dialog and bar fields are assigned before the thread starts, so the worker
				// can reach them at once, even before the dialog appears.
				delegaterThread.Start ();

				alertDialog.SetView (view);
				alertDialog.SetCancelable (false);
				alertDialog.Show ();
			}
		}
			
		/// <summary>
		/// One-based position of ikey in ascending key order, or -1 if absent; keys {3, 7, 9} give
		/// 2 for 7 and -1 for 5.
		/// </summary>
		public static int GetIndex(SortedDictionary<int, string> dictionary, int ikey)
		{
			int index=1;
			foreach (KeyValuePair<int, string> kvp in dictionary)
			{
				if (kvp.Key == ikey)
				{
					return index;
				}
				index += 1;
			}
			return -1;
		}
	}
}
