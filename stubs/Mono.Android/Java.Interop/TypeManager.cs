// Stand-in for the Android platform (Mono.Android): Java.Interop.TypeManager, which maps Java class
// names to managed types through the lookups each binding library registers.
using System;
using System.Collections.Generic;

namespace Java.Interop
{
    public static partial class TypeManager
    {
        static readonly Dictionary<string, Converter<string, Type>> s_packages = new Dictionary<string, Converter<string, Type>>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            lock (s_packages)
                for (int i = 0; i < packages.Length; i++)
                    s_packages[packages[i]] = lookups[i];
        }

        /// <summary>The managed name in the entry "javaType:Managed.Name" of mappings; null if none.</summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            string prefix = javaType + ":";
            foreach (var mapping in mappings)
                if (mapping.StartsWith(prefix, StringComparison.Ordinal))
                    return mapping.Substring(prefix.Length);
            return null;
        }
    }
}
