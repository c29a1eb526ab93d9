// Stand-in for the Android platform (Mono.Android): android.app.Application, the app's one
// context; the launcher creates the class marked [Application] and calls OnCreate.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    public partial class Application : ContextWrapper
    {
        public Application() { Current = this; }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Current = this; }

        /// <summary>The app's Application object (the last one created).</summary>
        public static Application Current { get; private set; }
        /// <summary>The application context.</summary>
        public static Context Context { get { return Current; } }

        public virtual void OnCreate() { }
        public virtual void OnTerminate() { }
    }
}
