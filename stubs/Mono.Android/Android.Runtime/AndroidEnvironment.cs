// Stand-in for the Android platform (Mono.Android): Android.Runtime.AndroidEnvironment, whose
// UnhandledExceptionRaiser hears of an exception that nothing in the app caught.
using System;

namespace Android.Runtime
{
    public class RaiseThrowableEventArgs : EventArgs
    {
        public RaiseThrowableEventArgs(Exception exception) { Exception = exception; }
        public Exception Exception { get; private set; }
        public bool Handled { get; set; }
    }

    public static partial class AndroidEnvironment
    {
        public static event EventHandler<RaiseThrowableEventArgs> UnhandledExceptionRaiser;

        /// <summary>Tells the app of an uncaught exception; true when a handler marked it handled.</summary>
        public static bool RaiseUnhandled(Exception exception)
        {
            var handler = UnhandledExceptionRaiser;
            if (handler == null)
                return false;
            var args = new RaiseThrowableEventArgs(exception);
            handler(null, args);
            return args.Handled;
        }
    }
}
