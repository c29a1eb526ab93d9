// Stand-in for the Android platform (Mono.Android): Android.Runtime.JNINativeWrapper, which makes
// the delegate a Java native method calls. No Java code calls here, so the delegate is used as is.
using System;

namespace Android.Runtime
{
    public static partial class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg)
        {
            if (dlg == null)
                throw new ArgumentNullException("dlg");
            return dlg;
        }
    }
}
