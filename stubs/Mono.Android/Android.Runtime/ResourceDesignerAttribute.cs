// Stand-in for the Android platform (Mono.Android): the assembly attribute naming an app's or library's generated Resource class.
using System;

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public partial class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName)
        {
            FullName = fullName;
        }

        public string FullName { get; set; }

        public bool IsApplication { get; set; }
    }
}
