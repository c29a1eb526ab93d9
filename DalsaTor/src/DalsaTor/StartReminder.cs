/*
 * Logs an "Alarm went off!" info message whenever the broadcast arrives; the receiver runs in a
 * separate ":remote" process.
 */
using Android.App;
using Android.Content;
using Android.Util;

namespace DalsaTor
{
    [BroadcastReceiver(Enabled = true, Process = ":remote")]
    public class StartReminder : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            Log.Info("Storehouse Manager", "Alarm went off!");
        }
    }
}
