using System;
using Android.Content;
using Android.OS;
using Android.Widget;

namespace GUILayer
{
    /// <summary>
    /// Shows the alarm_message extra of the alarm intent as a short toast.
    /// </summary>
    public class PIAlarmReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            try
            {           
                string alarMessage = intent.Extras.GetString("alarm_message");
                Toast.MakeText(context, alarMessage, ToastLength.Short).Show();
            }
            catch (Exception e)
            {
                Toast.MakeText(context, "There was an error somewhere, but we still received an alarm",
                               ToastLength.Short).Show();
                Console.WriteLine(e.StackTrace);
            }
        }
    }
}
