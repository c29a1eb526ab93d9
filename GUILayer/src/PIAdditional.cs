using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Webkit;
using Android.Widget;
using Android.Provider;
using Android.Graphics;
using Android.Database;
using Java.IO;
using Android.Media;

namespace GUILayer
{
    public class PIAdditional
    {
        /// <summary>
        /// Despite the name, returns the file extension from the path, for example "pdf" for
        /// "doc/a.pdf".
        /// </summary>
        public static string GetMimeType(string adPath)
        {
            Android.Net.Uri file = Android.Net.Uri.Parse(adPath);
            return MimeTypeMap.GetFileExtensionFromUrl(file.ToString());
        }
        public static void AdditionalFile(string additionalFilePath)
        {
            Android.Net.Uri file = Android.Net.Uri.Parse(additionalFilePath);
            // The comparison is case sensitive, so an uppercase "PDF" extension takes the media
            // branch.
            if (MimeTypeMap.GetFileExtensionFromUrl(file.ToString()).Equals("pdf"))
            {
                // Only the last path segment is kept; the PDF is opened from the ELV folder on
                // external storage.
                Android.Net.Uri newFile = Android.Net.Uri.FromFile(new Java.IO.File(new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory, "ELV"), file.LastPathSegment));
                Intent intent = new Intent(Intent.ActionView);
                intent.SetDataAndType(newFile, "application/pdf");
                intent.SetFlags(ActivityFlags.ClearTop);
                try
                {
                    PIActivity.pLastCreatedForm.StartActivityForResult(intent, 1);
                }
                catch (ActivityNotFoundException e)
                {
                    // Shown when no installed app can handle viewing a PDF.
                    Android.Widget.Toast.MakeText(PIActivity.pLastCreatedForm.ApplicationContext, "No Application Available to View PDF", ToastLength.Short).Show();
                }
            }
            else
            {
                MediaPlayer mVideoPlayer = null;
                try
                {
                    // The flag is always 1, so only the branch that creates and starts a player
                    // runs.
                    int mediaPlayerFlag = 1;
                    if (mediaPlayerFlag != 0)
                    {
                        mVideoPlayer = new MediaPlayer();
                        mVideoPlayer.SetDataSource(PIActivity.pLastCreatedForm.ApplicationContext, file);
                        mVideoPlayer.Prepare();
                        // The player is released when playback completes; playback errors are
                        // only written to the console.
                        mVideoPlayer.Completion += (sender, args) => ((MediaPlayer)sender).Release();
                        mVideoPlayer.Start();
                    }
                    else
                    {
                        mVideoPlayer.Release();
                        mVideoPlayer = null;
                    }
                }
                catch (Exception e)
                {
                    if (mVideoPlayer != null)
                        mVideoPlayer.Release();
                    System.Console.WriteLine(e.Message);
                }
            }
        }
    }
}
