// Stand-in for the Android platform (Mono.Android): android.view.Window: the decor view that holds
// an Activity's or a dialog's content, its soft input mode and its window manager.
using Android.Content;
using Android.Runtime;
using Android.Widget;

namespace Android.Views
{
    public partial class Window : Java.Lang.Object
    {
        View m_decor;

        public Window(Context context) { Context = context; }

        public Context Context { get; private set; }
        /// <summary>The root view, measured to the stand-in screen, so that content put in it is measured too.</summary>
        public View DecorView
        {
            get
            {
                if (m_decor == null)
                {
                    var d = WindowManager.DefaultDisplay;
                    m_decor = new FrameLayout(Context);
                    m_decor.Measure(View.MeasureSpec.MakeMeasureSpec(d.Width, MeasureSpecMode.Exactly), View.MeasureSpec.MakeMeasureSpec(d.Height, MeasureSpecMode.Exactly));
                    m_decor.Layout(0, 0, d.Width, d.Height);
                }
                return m_decor;
            }
        }
        public IWindowManager WindowManager { get; } = new WindowManagerImpl();
        public SoftInput SoftInputMode { get; private set; }

        public void SetSoftInputMode(SoftInput mode) { SoftInputMode = mode; }

        /// <summary>Puts the view as the only content of the decor view.</summary>
        public void SetContentView(View view)
        {
            var decor = (ViewGroup)DecorView;
            decor.RemoveAllViews();
            decor.AddView(view);
        }

        sealed class WindowManagerImpl : Java.Lang.Object, IWindowManager
        {
            public Display DefaultDisplay { get; } = new Display();
        }
    }
}
