// Stand-in for the Android platform (Mono.Android): android.content.BroadcastReceiver. Broadcasts
// go on the UI thread to the receivers registered for their action, or to the receiver class an
// intent names.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
    public abstract partial class BroadcastReceiver : Java.Lang.Object
    {
        static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> s_registered = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();

        public abstract void OnReceive(Context context, Intent intent);

        internal static Intent Register(BroadcastReceiver receiver, IntentFilter filter)
        {
            if (receiver != null)
                lock (s_registered) s_registered.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
            // The one sticky broadcast the app asks for: the battery's state.
            return filter.HasAction(Intent.ActionBatteryChanged) ? BatteryManager.BatteryIntent() : null;
        }

        internal static void Unregister(BroadcastReceiver receiver)
        {
            lock (s_registered)
                if (s_registered.RemoveAll(r => r.Key == receiver) == 0)
                    throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
        }

        internal static void Send(Context context, Intent intent)
        {
            var receivers = new List<BroadcastReceiver>();
            if (intent.ComponentType != null && typeof(BroadcastReceiver).IsAssignableFrom(intent.ComponentType))
                receivers.Add((BroadcastReceiver)Activator.CreateInstance(intent.ComponentType, true));
            else
                lock (s_registered)
                    foreach (var r in s_registered)
                        if (intent.Action != null && r.Value.HasAction(intent.Action))
                            receivers.Add(r.Key);
            foreach (var receiver in receivers)
                MainThread.Post(() => receiver.OnReceive(context, intent));
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        public string Process { get; set; }
    }
}
