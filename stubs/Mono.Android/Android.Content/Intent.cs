// Stand-in for the Android platform (Mono.Android): android.content.Intent, an action or an
// Activity class with its extras.
using System;
using Android.OS;

namespace Android.Content
{
    public partial class Intent : Java.Lang.Object
    {
        Bundle m_extras;

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { Context = packageContext; ComponentType = type; }
        public Intent(Intent other)
        {
            if (other == null) return;
            Action = other.Action; ComponentType = other.ComponentType; Context = other.Context; Flags = other.Flags;
            Component = other.Component; Data = other.Data; Type = other.Type; Categories = other.Categories;
            if (other.m_extras != null) m_extras = new Bundle(other.m_extras);
        }

        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionCall = "android.intent.action.CALL";
        public const string ActionScreenOn = "android.intent.action.SCREEN_ON";
        public const string ActionScreenOff = "android.intent.action.SCREEN_OFF";
        public const string ActionBatteryChanged = "android.intent.action.BATTERY_CHANGED";
        public const string ActionMediaScannerScanFile = "android.intent.action.MEDIA_SCANNER_SCAN_FILE";

        public string Action { get; set; }
        /// <summary>The component of another app this intent names (SetComponent).</summary>
        public ComponentName Component { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string Type { get; set; }
        public System.Collections.Generic.List<string> Categories { get; private set; }
        /// <summary>The Activity or Service class this intent starts (set by the Type constructor).</summary>
        public Type ComponentType { get; set; }
        public Context Context { get; private set; }
        public ActivityFlags Flags { get; set; }

        public Bundle Extras { get { return m_extras; } }

        Bundle EnsureExtras() { return m_extras ?? (m_extras = new Bundle()); }

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetComponent(ComponentName component) { Component = component; return this; }
        public Intent AddCategory(string category) { (Categories ?? (Categories = new System.Collections.Generic.List<string>())).Add(category); return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetDataAndType(Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }
        public bool HasExtra(string name) { return m_extras != null && m_extras.ContainsKey(name); }
        public void RemoveExtra(string name) { if (m_extras != null) m_extras.Remove(name); }
        public Intent PutExtras(Bundle extras) { if (extras != null) foreach (var k in extras.KeySet()) EnsureExtras().Put(k, extras.Get(k)); return this; }

        public Intent PutExtra(string name, string value) { EnsureExtras().Put(name, value); return this; }
        public Intent PutExtra(string name, int value) { EnsureExtras().Put(name, value); return this; }
        public Intent PutExtra(string name, long value) { EnsureExtras().Put(name, value); return this; }
        public Intent PutExtra(string name, bool value) { EnsureExtras().Put(name, value); return this; }
        public Intent PutExtra(string name, double value) { EnsureExtras().Put(name, value); return this; }
        public Intent PutExtra(string name, float value) { EnsureExtras().Put(name, value); return this; }
        public Intent PutExtra(string name, string[] value) { EnsureExtras().Put(name, value); return this; }
        public Intent PutExtra(string name, Bundle value) { EnsureExtras().Put(name, value); return this; }
        public Intent PutExtra(string name, Java.Lang.Object value) { EnsureExtras().Put(name, value); return this; }

        public string GetStringExtra(string name) { return m_extras == null ? null : m_extras.GetString(name); }
        public int GetIntExtra(string name, int defaultValue) { return m_extras == null ? defaultValue : m_extras.GetInt(name, defaultValue); }
        public long GetLongExtra(string name, long defaultValue) { return m_extras == null ? defaultValue : m_extras.GetLong(name, defaultValue); }
        public bool GetBooleanExtra(string name, bool defaultValue) { return m_extras == null ? defaultValue : m_extras.GetBoolean(name, defaultValue); }
        public double GetDoubleExtra(string name, double defaultValue) { return m_extras == null || !m_extras.ContainsKey(name) ? defaultValue : m_extras.GetDouble(name); }
        public string[] GetStringArrayExtra(string name) { return m_extras == null ? null : m_extras.GetStringArray(name); }
        public Bundle GetBundleExtra(string name) { return m_extras == null ? null : m_extras.GetBundle(name); }
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 0x10000000,
        ClearTop = 0x04000000,
        SingleTop = 0x20000000,
        NoHistory = 0x40000000,
        ClearTask = 0x00008000,
        ReorderToFront = 0x00020000,
        NoAnimation = 0x00010000,
        ExcludeFromRecents = 0x00800000,
        BroughtToFront = 0x00400000,
        ClearWhenTaskReset = 0x00080000,
    }
}
