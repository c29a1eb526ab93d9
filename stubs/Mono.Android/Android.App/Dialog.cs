// Stand-in for the Android platform (Mono.Android): android.app.Dialog, a window over the
// activity. The dialogs showing are kept (top last) so the launcher can print and press them.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.App
{
    public partial class Dialog : Java.Lang.Object
    {
        static readonly List<Dialog> s_showing = new List<Dialog>();

        public Dialog(Context context) : this(context, 0) { }
        public Dialog(Context context, int themeResId) { Context = context; Window = new Window(context); Cancelable = true; }

        /// <summary>The dialogs showing, the top one last.</summary>
        public static Dialog[] Showing { get { lock (s_showing) return s_showing.ToArray(); } }

        public Context Context { get; private set; }
        public Window Window { get; private set; }
        public string Title { get; private set; }
        public bool Cancelable { get; private set; }
        public bool IsShowing { get { lock (s_showing) return s_showing.Contains(this); } }


        public void SetTitle(string title) { Title = title; }
        public void SetTitle(int titleId) { Title = Context.Resources.GetString(titleId); }
        public void SetCancelable(bool flag) { Cancelable = flag; }
        public void SetContentView(View view) { Window.SetContentView(view); }
        public void SetContentView(int layoutResID) { Window.SetContentView(LayoutInflater.From(Context).Inflate(layoutResID, null)); }
        public void AddContentView(View view, ViewGroup.LayoutParams lp) { ((ViewGroup)Window.DecorView).AddView(view, lp); }
        public View FindViewById(int id) { return Window.DecorView.FindViewById(id); }

        protected virtual void OnCreate() { }

        public virtual void Show()
        {
            lock (s_showing)
            {
                if (s_showing.Contains(this)) return;
                s_showing.Add(this);
            }
            OnCreate();
        }

        public virtual void Dismiss()
        {
            lock (s_showing) s_showing.Remove(this);
        }

        /// <summary>An activity is destroyed: its windows, the dialogs shown over it, go with it (Android logs them as leaked).</summary>
        internal static void RemoveWindowsOf(Context activity)
        {
            lock (s_showing) s_showing.RemoveAll(d => d.Context == activity);
        }

        /// <summary>The back key on a dialog: closes it when it is cancelable.</summary>
        public virtual void OnBackPressed() { if (Cancelable) Dismiss(); }
    }
}
