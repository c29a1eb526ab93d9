// Stand-in for the Android platform (Mono.Android): android.app.Activity. StartActivity creates
// the intent's Activity class on the UI thread and runs its lifecycle; the activities form one
// back stack, Finish ends the top one and resumes the one below, handing it the result.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1 }

    public partial class Activity : ContextWrapper
    {
        enum State { New, Created, Resumed, Paused, Stopped, Destroyed }

        static readonly List<Activity> s_stack = new List<Activity>();
        State m_state;
        Activity m_caller;
        int m_requestCode = -1;
        Result m_resultCode = Result.Canceled;
        Intent m_resultData;

        public Activity() { }
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>The back stack, bottom first.</summary>
        public static Activity[] Stack { get { lock (s_stack) return s_stack.ToArray(); } }
        /// <summary>The activity on top, the one the user sees.</summary>
        public static Activity Top { get { lock (s_stack) return s_stack.LastOrDefault(); } }

        public Intent Intent { get; set; }
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed { get { return m_state == State.Destroyed; } }
        public virtual LayoutInflater LayoutInflater { get { return LayoutInflater.From(this); } }

        Window m_window;
        public Window Window { get { return m_window ?? (m_window = new Window(this)); } }
        public IWindowManager WindowManager { get { return Window.WindowManager; } }
        public bool RequestWindowFeature(WindowFeatures featureId) { return true; }

        /// <summary>The frame that holds the content view (Android.Resource.Id.Content): the window's decor view.</summary>
        public ViewGroup ContentFrame
        {
            get
            {
                var frame = (ViewGroup)Window.DecorView;
                frame.Id = Android.Resource.Id.Content;
                return frame;
            }
        }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnBackPressed() { Finish(); }
        public virtual bool OnCreateOptionsMenu(IMenu menu) { return false; }
        public virtual bool OnOptionsItemSelected(IMenuItem item) { return false; }

        public virtual void SetContentView(int layoutResID) { SetContentView(LayoutInflater.Inflate(layoutResID, null)); }

        public virtual void SetContentView(View view)
        {
            ContentFrame.RemoveAllViews();
            ContentFrame.AddView(view);
        }

        public View FindViewById(int id) { return ContentFrame.FindViewById(id); }
        public T FindViewById<T>(int id) where T : View { return (T)FindViewById(id); }

        public void RunOnUiThread(Action action)
        {
            if (MainThread.IsCurrent) action(); else MainThread.Post(action);
        }

        public virtual void StartActivityForResult(Intent intent, int requestCode) { Launch(this, intent, requestCode); }

        public void SetResult(Result resultCode) { SetResult(resultCode, null); }
        public void SetResult(Result resultCode, Intent data) { m_resultCode = resultCode; m_resultData = data; }

        /// <summary>Ends this activity on the UI thread: pause, resume the one below (with the result), stop, destroy.</summary>
        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            MainThread.Post(() =>
            {
                bool wasTop = Top == this;
                if (m_state == State.Resumed) { OnPause(); m_state = State.Paused; }
                lock (s_stack) s_stack.Remove(this);
                if (m_caller != null && m_requestCode >= 0 && !m_caller.IsDestroyed)
                    m_caller.OnActivityResult(m_requestCode, m_resultCode, m_resultData);
                if (wasTop && Top != null) Top.Bring();
                if (m_state == State.Paused) { OnStop(); m_state = State.Stopped; }
                OnDestroy();
                m_state = State.Destroyed;
                Dialog.RemoveWindowsOf(this);
            });
        }

        public void FinishAndRemoveTask() { Finish(); }
        public virtual void FinishFromChild(Activity child) { Finish(); }

        /// <summary>Brings this activity to the front again (restart if it was stopped, then resume).</summary>
        void Bring()
        {
            if (m_state == State.Stopped) { OnRestart(); OnStart(); }
            if (m_state != State.Resumed) { OnResume(); m_state = State.Resumed; }
        }

        /// <summary>Puts the one on top into the background (pause, stop).</summary>
        static void Leave(Activity top)
        {
            if (top == null) return;
            if (top.m_state == State.Resumed) { top.OnPause(); top.m_state = State.Paused; }
            var state = new Bundle();
            top.OnSaveInstanceState(state);
            top.OnStop();
            top.m_state = State.Stopped;
        }

        /// <summary>An intent for another app on the phone (camera, barcode scanner, maps ...), open on top until it answers.</summary>
        public static Intent ExternalIntent { get; private set; }
        static Activity s_externalCaller;
        static int s_externalRequest;

        /// <summary>The other app answers the external intent: the caller gets the result and comes back.</summary>
        public static void AnswerExternal(Result resultCode, Intent data)
        {
            var caller = s_externalCaller;
            int request = s_externalRequest;
            ExternalIntent = null;
            s_externalCaller = null;
            MainThread.Post(() =>
            {
                if (caller != null && request >= 0)
                    caller.OnActivityResult(request, resultCode, data);
                if (Top != null) Top.Bring();
            });
        }

        /// <summary>Starts the activity an intent names, on the UI thread, after the caller's code returns.</summary>
        internal static void Launch(Context from, Intent intent, int requestCode)
        {
            Type type = intent.ComponentType ?? FindByAction(intent.Action);
            if (type == null && intent.Action == "android.speech.tts.engine.CHECK_TTS_DATA")
            {
                // The phone's speech engine has its voice data: its check answers Ok at once.
                var caller = from as Activity;
                MainThread.Post(() => caller.OnActivityResult(requestCode, Result.Ok, new Intent()));
                return;
            }
            if (type == null)
            {
                // Another app: the phone has one for a named component (the barcode scanner), the camera,
                // and one that views or calls an address (maps, dialer, documents); nothing else.
                if (intent.Component == null && intent.Action != Android.Provider.MediaStore.ActionImageCapture && intent.Data == null)
                    throw new ActivityNotFoundException("No Activity found to handle " + intent.Action);
                ExternalIntent = intent;
                s_externalCaller = from as Activity;
                s_externalRequest = requestCode;
                MainThread.Post(() => Leave(Top));
                return;
            }
            MainThread.Post(() =>
            {
                if ((intent.Flags & ActivityFlags.ClearTop) != 0)
                    foreach (var above in Stack.SkipWhile(a => a.GetType() != type))
                        above.Finish();
                var activity = (Activity)Activator.CreateInstance(type, true);
                activity.Intent = intent;
                activity.m_caller = from as Activity;
                activity.m_requestCode = requestCode;
                var below = Top;
                if (below != null && below.m_state == State.Resumed) { below.OnPause(); below.m_state = State.Paused; }
                lock (s_stack) s_stack.Add(activity);
                activity.OnCreate(null);
                activity.m_state = State.Created;
                activity.OnStart();
                activity.OnResume();
                activity.m_state = State.Resumed;
                if (below != null && !below.IsFinishing) Leave(below);
            });
        }

        /// <summary>The app's Activity class whose [IntentFilter] names the action.</summary>
        static Type FindByAction(string action)
        {
            if (action == null) return null;
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && t.GetCustomAttributes(typeof(IntentFilterAttribute), false).Cast<IntentFilterAttribute>().Any(f => f.Actions.Contains(action)));
        }
    }
}
