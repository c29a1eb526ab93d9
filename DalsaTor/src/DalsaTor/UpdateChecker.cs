/*
 * Downloads an app update and hands the APK to the Android package installer, by one of two paths.
 * DownloadAndInstallFromService fetches the bytes through PIDevice.GetUpdate, with SaveUpdate as
 * the callback. SaveUpdate writes the bytes to a dated file under external storage and then calls
 * InstallAPK. DownloadAndInstall instead gives a URL to a DownloadManager and chooses whether the
 * database is backed up. InstallAPK clears Application.pbUpdateIsRunning, which
 * UpdateWorkerProcess checks before it announces another update.
 */
using System;
using Android.App;
using Android.Util;
using Android.Content;
using System.IO;
using Android.OS;
using GUILayer;
using Fennenix.Mobil.BaseLib;
using DatabaseLib;


namespace DalsaTor
{
    public class UpdateChecker
    {
        private const String APP_UPDATE_PATH = "MTUpdate";
        DownloadManager downloadManager;        
        ProgressDialog progressDialog;
        Context mContext;

        /// <summary>
        /// The context is kept in mContext because InstallAPK later needs it to start the installer
        /// from the callback.
        /// </summary>
        public void DownloadAndInstallFromService(Context m_Context)
        {
            mContext = m_Context;
            try
            {
                progressDialog = new ProgressDialog(m_Context);
                progressDialog.Indeterminate = true;
                progressDialog.SetProgressStyle(ProgressDialogStyle.Horizontal);
                progressDialog.SetMessage("Downloading Update ...");
                // The dialog cannot be dismissed by the user; it is closed only in SaveUpdate.
                progressDialog.SetCancelable(false);
                progressDialog.Show();
                // SaveUpdate is passed as the callback, so writing and installing happen whenever
                // GetUpdate delivers the bytes.
                PIDevice.GetUpdate(SaveUpdate);
            }
            catch (Exception ex)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Warning, "Exception Update Checker:" + ex.StackTrace));
            }
        }

        /// <summary>
        /// Writes the whole byte array to the APK file in one call and closes the stream before
        /// launching the installer, so the installer sees the complete file.
        /// </summary>
        public void SaveUpdate(Byte[] byteArray)
        {
            progressDialog.Dismiss();
            Java.IO.File path = new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory, APP_UPDATE_PATH);
            if (!path.Exists())
            {
                path.Mkdirs();
            }
            DateTime today = System.DateTime.Today;
            // One file name per day: a second download on the same date, for example two on one
            // day both named Update_ with that date, writes to the same path, and FileOutputStream
            // replaces the earlier contents.
            String apkPath = "" + Android.OS.Environment.ExternalStorageDirectory + Java.IO.File.Separator + APP_UPDATE_PATH + Java.IO.File.Separator + "Update_" + today.ToString("yyyy-MM-dd") + ".apk";
            Java.IO.FileOutputStream outputStream = new Java.IO.FileOutputStream(apkPath);
            outputStream.Write(byteArray);
            outputStream.Close();
            InstallAPK(apkPath);
        }

        private void InstallAPK(String fileName)
        {
            // Builds a file URI and a view intent typed as an Android package archive, which opens
            // the system installer for the APK.
            Android.Net.Uri fileUri = Android.Net.Uri.FromFile(new Java.IO.File(fileName));

            Android.Content.Intent intentInstaller = new Android.Content.Intent();
            intentInstaller.SetAction(Android.Content.Intent.ActionView);
            intentInstaller.SetDataAndType(fileUri, "application/vnd.android.package-archive");
            mContext.StartActivity(intentInstaller);
            // Cleared right after the installer activity is started, not after installation
            // finishes, so UpdateWorkerProcess may report an update again on a later pass.
            Application.pbUpdateIsRunning = false;
        }

        /// <summary>
        /// The parameter mContext shadows the field of the same name; this method uses only the
        /// context passed in.
        /// </summary>
        public void DownloadAndInstall(String apkUrl, Context mContext)
        {
            try
            {
                downloadManager = new DownloadManager(mContext, true);
                // On a downgrade the user must confirm first, because the warning says the
                // database is deleted; only OK starts the download, while any button closes the
                // box.
                if (CAppInfo.CheckForDowngrade())
                {
                    PIAlertBox.Show(mContext, "Downgrade", "Neues Update wird installiert. Datenbank wird beim Downgrade gelöscht!", GUILayer.PIAlertBox.EAlertBoxButtons.OKActionCancel, GUILayer.PIAlertBox.EDialogIcons.Warning, args =>
                    {
                        if (args.peButton == PIAlertBox.EAlertBoxButtons.OK)
                        {
                            // No database backup on the downgrade path, in line with the warning
                            // that the database is deleted.
                            downloadManager.pbBackupDB = false;
                            downloadManager.Execute(new string[] { apkUrl });
                        }
                        PIAlertBox.Close();
                    });
                }
                else
                {
                    // Ordinary update: the download runs immediately with the database backup
                    // enabled.
                    downloadManager.pbBackupDB = true;
                    downloadManager.Execute(new string[] { apkUrl });
                }
            }
            catch (Exception ex)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Warning, "Exception Update Checker:" + ex.StackTrace));
            }
        }
        
    }
}
