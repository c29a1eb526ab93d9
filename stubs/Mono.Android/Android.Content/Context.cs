// Stand-in for the Android platform (Mono.Android): android.content.Context and its wrappers.
// Every context of the app (Application, Activity, Service) shares the one phone: its services,
// activities, broadcasts, preferences and resources.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Content
{
    public abstract partial class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string AlarmService = "alarm";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string LocationService = "location";
        public const string NotificationService = "notification";
        public const string PowerService = "power";
        public const string TelephonyService = "phone";
        public const string VibratorService = "vibrator";

        /// <summary>The system services by name: the class that stands in for each (created once).</summary>
        static readonly Dictionary<string, string> s_serviceTypes = new Dictionary<string, string>
        {
            { ActivityService, "Android.App.ActivityManager" },
            { AlarmService, "Android.App.AlarmManager" },
            { ConnectivityService, "Android.Net.ConnectivityManager" },
            { InputMethodService, "Android.Views.InputMethods.InputMethodManager" },
            { LocationService, "Android.Locations.LocationManager" },
            { NotificationService, "Android.App.NotificationManager" },
            { PowerService, "Android.OS.PowerManager" },
            { TelephonyService, "Android.Telephony.TelephonyManager" },
            { VibratorService, "Android.OS.Vibrator" },
        };
        static readonly Dictionary<string, Java.Lang.Object> s_services = new Dictionary<string, Java.Lang.Object>();

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The app's data folder: the one Mono gives for SpecialFolder.Personal.</summary>
        public static string DataFolder
        {
            get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal); }
        }

        /// <summary>The folder of the app's build output (its assembly, Resources/, AndroidManifest.xml); the launcher sets it.</summary>
        public static string AppFolder = AppDomain.CurrentDomain.BaseDirectory;

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            if (name == LayoutInflaterService)
                return Android.Views.LayoutInflater.From(this);
            string typeName;
            if (!s_serviceTypes.TryGetValue(name, out typeName))
                return null;
            lock (s_services)
            {
                Java.Lang.Object service;
                if (!s_services.TryGetValue(name, out service))
                    s_services[name] = service = (Java.Lang.Object)Activator.CreateInstance(typeof(Context).Assembly.GetType(typeName, true), true);
                return service;
            }
        }

        public virtual Context ApplicationContext { get { return (Context)Application.Current ?? this; } }
        public virtual string PackageName { get { return PackageManager.Manifest.PackageName; } }
        public virtual PackageManager PackageManager { get { return PackageManager.Instance; } }
        public virtual Resources Resources { get { return Resources.Instance; } }
        public virtual AssetManager Assets { get { return Resources.Instance.Assets; } }
        public virtual ContentResolver ContentResolver { get { return ContentResolver.Instance; } }

        public string GetString(int resId) { return Resources.GetString(resId); }

        public virtual void StartActivity(Intent intent) { Activity.Launch(this, intent, -1); }
        /// <summary>Starts the Service class the intent names (created once); null when it names none.</summary>
        public virtual ComponentName StartService(Intent service)
        {
            if (service.ComponentType == null || !typeof(Service).IsAssignableFrom(service.ComponentType))
                return null;
            lock (s_started)
                if (!s_started.Contains(service.ComponentType))
                {
                    s_started.Add(service.ComponentType);
                    ((Service)Activator.CreateInstance(service.ComponentType, true)).OnCreate();
                }
            return new ComponentName(PackageName, service.ComponentType.FullName);
        }
        static readonly List<Type> s_started = new List<Type>();

        public Android.Content.Res.TypedArray ObtainStyledAttributes(int[] attrs) { return new Android.Content.Res.TypedArray(); }

        public virtual void SendBroadcast(Intent intent) { BroadcastReceiver.Send(this, intent); }
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { return BroadcastReceiver.Register(receiver, filter); }
        public virtual void UnregisterReceiver(BroadcastReceiver receiver) { BroadcastReceiver.Unregister(receiver); }
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) { return SharedPreferences.Get(name); }
    }

    public partial class ContextWrapper : Context
    {
        public ContextWrapper() { }
        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The context this one wraps: on this phone every context is its own.</summary>
        public Context BaseContext { get { return this; } }
    }

    public enum FileCreationMode { Private = 0 }
}
