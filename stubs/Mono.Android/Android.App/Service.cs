// Stand-in for the Android platform (Mono.Android): services and their manifest attributes.
using System;
using Android.Content;

namespace Android.App
{
    public partial class Service : ContextWrapper
    {
        public virtual void OnCreate() { }
        public virtual void OnDestroy() { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
        public string Name { get; set; }
        public string Label { get; set; }
        public string Process { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; private set; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataMimeType { get; set; }
        public int Priority { get; set; }
    }
}
