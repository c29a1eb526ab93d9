// Stand-in for the Android platform (Mono.Android): android.content.Context and its wrappers.
using System;

namespace Android.Content
{
    public abstract partial class Context : Java.Lang.Object
    {
        /// <summary>The app's data folder: the one Mono gives for SpecialFolder.Personal.</summary>
        public static string DataFolder
        {
            get { return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal); }
        }
    }

    public partial class ContextWrapper : Context
    {
    }
}
