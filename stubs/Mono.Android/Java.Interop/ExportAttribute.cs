// Stand-in for the Android platform (Mono.Android): Java.Interop.ExportAttribute, which exports a
// managed method to Java under a Java name.
using System;

namespace Java.Interop
{
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor)]
    public sealed partial class ExportAttribute : Attribute
    {
        public ExportAttribute(string name) { Name = name; }

        public string Name { get; private set; }
        public Type[] Throws { get; set; }
    }
}
