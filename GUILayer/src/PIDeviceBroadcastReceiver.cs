/*
 * Forwards screen power broadcasts to two callbacks: SCREEN_OFF runs EndAction, SCREEN_ON runs
 * StartAction, and any other action is ignored. Both callbacks must be set before a broadcast
 * arrives; if either one is null, neither runs and only an error line goes to the console.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace GUILayer
{
    public class PIDeviceBroadcastReceiver : Android.Content.BroadcastReceiver
    {
        public Action StartAction;

        public Action EndAction;

        public override void OnReceive(Context context, Intent intent)
        {
            if(StartAction != null && EndAction !=null)
            {
                string action = intent.Action;

                if (action.Equals("android.intent.action.SCREEN_OFF"))
                {
                    AppGoSleep();
                }
                else
                    if (action.Equals("android.intent.action.SCREEN_ON"))
                {
                    AppWakeOn();
                }
            }
            else
            {
                Console.WriteLine("Error Broadcastreceiver");
            }
        }

        private void AppGoSleep()
        {
            EndAction();
        }

        private void AppWakeOn()
        {
            StartAction();
        }
    }
}
