// Stand-in for the Android platform (Mono.Android): android.app.ActivityManager; the running task
// is the app's back stack, or the other app an external intent opened on top of it.
using System.Collections.Generic;
using Android.Content;

namespace Android.App
{
    public partial class ActivityManager : Java.Lang.Object
    {
        ActivityManager() { }

        public IList<RunningTaskInfo> GetRunningTasks(int maxNum)
        {
            var external = Activity.ExternalIntent;
            var top = Activity.Top;
            if (external != null)
                return new List<RunningTaskInfo> { new RunningTaskInfo { TopActivity = external.Component ?? new ComponentName(external.Action, external.Action) } };
            if (top == null)
                return new List<RunningTaskInfo>();
            return new List<RunningTaskInfo> { new RunningTaskInfo { TopActivity = new ComponentName(top.PackageName, top.GetType().FullName) } };
        }

        public partial class RunningTaskInfo : Java.Lang.Object
        {
            public ComponentName TopActivity { get; internal set; }
        }
    }
}
