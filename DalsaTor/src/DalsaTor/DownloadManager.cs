/*
 * Downloads an app update file and optionally hands it to the Android package installer, as an
 * AsyncTask. OnPreExecute runs first: it marks the stored CAppInfo row as installed and no longer
 * pending, optionally backs up the database, and shows a progress dialog that cannot be cancelled.
 * RunInBackground starts the download with WebClient.DownloadFileAsync, which returns at once, so
 * OnPostExecute runs before the file is complete. The WebClient callbacks then update the dialog,
 * dismiss it and call install once the file is saved.
 */
using System;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Util;
using Java.IO;
using Java.Lang;
using Java.Net;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using System.Linq;

namespace DalsaTor
{
    public class DownloadManager : AsyncTask<string, int, string>
	{ 
        // Declare Variables...
        private ProgressDialog progressDialog;
        private bool downloaded = false;
        private bool downloadStarted = false;
        private Context mContext;
        public bool pbBackupDB  { get; set; }

        /// <summary>
        /// Package name handed to the database backup when pbBackupDB is set.
        /// </summary>
        private string strPackageName = "com.fennenix.MobileTrack";

        private string TAG = "MTUpdate";

        /// <summary>
        /// With false, the completion handler only sets downloaded, and install has to be called
        /// separately to open the installer.
        /// </summary>
        private bool installAfterDownload = true;
       

        public DownloadManager(Context context)
        {
            mContext = context;
        }

        public DownloadManager(Context context, bool installAfterDownload)
        {
            mContext = context;
            this.installAfterDownload = installAfterDownload;
        }

        private bool isOnline()
        {
            try
            {
                var cm = (ConnectivityManager)mContext.GetSystemService(Context.ConnectivityService);
                // ActiveNetworkInfo is null when there is no network, and the resulting exception
                // lands in the catch, which reports offline.
                return cm.ActiveNetworkInfo.IsConnectedOrConnecting;
            }
            catch (System.Exception ex)
            {
                return false;
            }
        }

        protected override string RunInBackground(params string[] @params)
        {
            try
            {
				
                if (isOnline())
                {
                	// @params[0] is the full download URL; the connection here is opened and
                	// connected before the download starts.
                	URL url = new URL(@params[0]);
					System.Uri oUri = new System.Uri(@params[0]);
                	URLConnection c = url.OpenConnection();
                	c.Connect();
					
                	int iTotalFileSize = c.ContentLength;
					 System.Net.WebClient oWebClient = new System.Net.WebClient();

					string strFileName = @params[0]; 
					 oWebClient.DownloadProgressChanged += (object sender, System.Net.DownloadProgressChangedEventArgs e) => 
					 {
						 PublishProgress(e.ProgressPercentage);
					 };
					 oWebClient.DownloadFileCompleted += (object sender, System.ComponentModel.AsyncCompletedEventArgs e) =>
					 {
						// Dismissed here on both success and failure, since OnPostExecute only
						// dismisses when the download never started.
						progressDialog.Dismiss();
						 if (e.Error != null || e.Cancelled)
						 {
							 Log.Error(TAG, "The update file could not be downloaded");
							 return;
						 }
						 downloaded = true;
						 if (installAfterDownload)
						 {
							 install();
						 }
					 };
					 // The file is always written as appupdate.apk in the external storage root;
					 // install reads the same path.
					 oWebClient.DownloadFileAsync(oUri, System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.Path, "appupdate.apk"));
					 // Set only after the asynchronous download has started, so OnPostExecute can
					 // tell whether a completion callback will close the dialog later.
					 downloadStarted = true;
				}
            }
            catch (System.IO.IOException e)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.eError, "Exception:" + e.StackTrace));
                    Log.Error(TAG, "There was an IOException when downloading the update file");
            }
            catch (Java.IO.IOException e)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.eError, "Exception:" + e.StackTrace));
                    Log.Error(TAG, "There was an IOException when downloading the update file");
            }
            return null;
		}

		protected override void OnProgressUpdate(params int[] values)
		{
			// Receives the percentage from the DownloadProgressChanged handler, 0 to 100, and
			// shows it in the horizontal dialog.
			progressDialog.Progress = values[0];
		}

		protected override void OnPreExecute()
		{
            BaseLib.SQLUpdateHelper.InitUpdater(mContext);

            this.progressDialog = new ProgressDialog(mContext);
            this.progressDialog.SetProgressStyle(ProgressDialogStyle.Horizontal);
            this.progressDialog.SetMessage("Downloading ...");
            this.progressDialog.SetCancelable(false);
            this.progressDialog.Show();



            using (CSQL.LockDb())
            {
                // Only the first CAppInfo row is changed; with no row, nothing is written.
                CAppInfo oCurrentAppInfo =CSQL.pDBLocked.Table<CAppInfo>().FirstOrDefault();
                if(oCurrentAppInfo!=null)
                {
                    oCurrentAppInfo.isUpdateInstalled = true;
                    oCurrentAppInfo.pbUpdateIsAvailable = false;
                    CSQL.pDBLocked.Update(oCurrentAppInfo);
                }
            }

            if (pbBackupDB)
            {
                BaseLib.SQLUpdateHelper.BackupDatabase(strPackageName);
            }
            base.OnPreExecute();
		}

		protected override void OnPostExecute(string result)
		{
			if (!downloadStarted)
			{
				// Reached when offline or after a caught IOException, when no completion callback
				// will dismiss the dialog.
				progressDialog.Dismiss();
			}
			base.OnPostExecute(result);
		}

		public void install()
		{
			// Does nothing until the completion handler has marked the file as fully downloaded.
			if(downloaded)
			{
                Logging.AddMessage(new LogMessage(Logging.LogLevel.eInformation, "Start installing new Version"));
                Android.Net.Uri uri = Android.Net.Uri.FromFile(new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory.Path + "/" + "appupdate.apk"));
                //So You can Install the Downloaded App
				Intent intent = new Intent(Intent.ActionView);
			    // The package-archive MIME type makes Android open the system installer for the
			    // file.
			    intent.SetDataAndType(uri, "application/vnd.android.package-archive");
                mContext.StartActivity(intent);
                Application.pbUpdateIsRunning = false;

            }
        }

	}
}
