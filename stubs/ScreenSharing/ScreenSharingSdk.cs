// Stand-in for the screen-sharing SDK's Java classes (com.teamviewer.sdk.screensharing.api), the
// Java side of the calls that its binding (ComFenneto) makes through JNI; the binding carries
// it, as a binding carries its Java library, and Android.Runtime.JNIEnv runs it. The configuration
// builder returns itself and builds a configuration. No session is created: this stand-in can check
// no token, so it refuses every one, handing TOKEN_INVALID to the creation callback as the SDK does
// for a token it does not know (then the launcher prints "screen sharing: session refused").
using System;
using Android.Runtime;

namespace com.teamviewer.sdk.screensharing.api
{
    static class TVSessionConfiguration
    {
        static class Builder
        {
            static IntPtr setServiceCaseName(IntPtr self, IntPtr name) { return self; }

            static IntPtr setServiceCaseDescription(IntPtr self, IntPtr description) { return self; }

            static IntPtr build(IntPtr self)
            {
                return JNIEnv.StartCreateInstance(JNIEnv.FindClass("com/teamviewer/sdk/screensharing/api/TVSessionConfiguration"), IntPtr.Zero);
            }
        }
    }

    static class TVCreationError
    {
        internal static readonly IntPtr TOKEN_INVALID = JNIEnv.StartCreateInstance(JNIEnv.FindClass("com/teamviewer/sdk/screensharing/api/TVCreationError"), IntPtr.Zero);
    }

    static class TVSessionFactory
    {
        static unsafe void createTVSession(IntPtr activity, IntPtr token, IntPtr callback)
        {
            IntPtr callbackClass = JNIEnv.FindClass("com/teamviewer/sdk/screensharing/api/TVSessionCreationCallback");
            JValue* args = stackalloc JValue[1];
            args[0] = new JValue(TVCreationError.TOKEN_INVALID);
            JNIEnv.CallVoidMethod(callback, JNIEnv.GetMethodID(callbackClass, "onTVSessionCreationFailed", "(Lcom/teamviewer/sdk/screensharing/api/TVCreationError;)V"), args);
            DeviceFeeds.Record("screen sharing", "session refused: TOKEN_INVALID");
        }
    }
}
