// Stand-in for the Android platform (Mono.Android): android.os.Process; the app's process is this
// Mono process.
namespace Android.OS
{
    public partial class Process : Java.Lang.Object
    {
        public static int MyPid() { return System.Diagnostics.Process.GetCurrentProcess().Id; }

        public static void KillProcess(int pid)
        {
            if (pid == MyPid())
                System.Environment.Exit(0);
            System.Diagnostics.Process.GetProcessById(pid).Kill();
        }
    }
}
