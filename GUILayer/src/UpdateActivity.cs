using Android.App;
using Android.Content;
using Android.OS;
using Java.Lang;
using System;
using Android.Media;
using Firebase.Iid;
using Android.Content.PM;
using Android.Graphics;
using Firebase.Messaging;
using FirebaseLib;

namespace GUILayer
{
    /// <summary>
    /// Opened from a push notification; acts on the payload extra.
    /// </summary>
    [Activity(Label = "MessageActivity", Theme = "@android:style/Theme.NoTitleBar")]
    public class UpdateActivity : Activity
    {
        /// <summary>
        /// Must be assigned before a notification with another non-empty payload arrives, or
        /// invoking it throws.
        /// </summary>
        public static Action StartUpdate;

        private static ProgressDialog _progressDialog;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(FirebaseLib.Resource.Layout.MessageActivity);

            NotificationManager notificationManager = (NotificationManager)GetSystemService(NotificationService);
            // Reads extras before the null check, so an intent without extras throws here.
            int getnotifID = (int)Intent.Extras.GetInt("NotifID");
            // All notifications of the app are cleared, not only the one with this id.
            notificationManager.CancelAll();

            Bundle extras = Intent.Extras;
            if (extras != null)
            {
                //Get the content here
                string test = extras.GetString("payload");
                if("call".Equals(test))
                {
                    Intent iPhoneCallIntent;
                    iPhoneCallIntent = new Intent(Intent.ActionCall);
                    iPhoneCallIntent.SetData(Android.Net.Uri.Parse("tel:5550100100"));
                    StartActivity(iPhoneCallIntent);   
                }
                else if ("camera".Equals(test))
                {
                    Intent cameraIntent = new Intent(Android.Provider.MediaStore.ActionImageCapture);
                    StartActivity(cameraIntent);
                }
                else if (test != null && test.Length > 0)
                {
                    System.Console.WriteLine(test);
                    StartUpdate();
                    this.FinishFromChild(PIActivity.pLastCreatedForm);
                }
            }
        }
    }
}
