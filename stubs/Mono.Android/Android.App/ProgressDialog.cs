// Stand-in for the Android platform (Mono.Android): android.app.ProgressDialog, a dialog with a
// message and a progress value.
using Android.Content;

namespace Android.App
{
    public enum ProgressDialogStyle { Spinner = 0, Horizontal = 1 }

    public partial class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context) : base(context) { Max = 100; }

        public bool Indeterminate { get; set; }
        public int Progress { get; set; }
        public int Max { get; set; }
        public ProgressDialogStyle Style { get; private set; }
        public void IncrementProgressBy(int diff) { Progress += diff; }
        public void SetProgressStyle(ProgressDialogStyle style) { Style = style; }
    }
}
