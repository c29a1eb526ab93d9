// Stand-in for the Android platform (Mono.Android): the reflection of java.lang.Class that the app
// uses, over the stand-in's own classes (android.net.ConnectivityManager is
// Android.Net.ConnectivityManager); a Java method getX/isX is the class's GetX/IsX or property X.
using System;
using System.Linq;
using System.Reflection;

namespace Java.Lang
{
    public sealed partial class Class
    {
        Type m_type;

        internal Class(Type type) { m_type = type; }

        /// <summary>The Java name: the namespace in lower case, then the class name.</summary>
        public string Name { get { return m_type.Namespace.ToLowerInvariant() + "." + m_type.Name; } }

        public static Class ForName(string className)
        {
            var type = typeof(Class).Assembly.GetTypes().FirstOrDefault(t => t.Namespace != null && (t.Namespace.ToLowerInvariant() + "." + t.Name) == className);
            if (type == null) throw new ClassNotFoundException(className);
            return new Class(type);
        }

        public Reflect.Method GetDeclaredMethod(string name, params Class[] parameterTypes)
        {
            string pascal = char.ToUpperInvariant(name[0]) + name.Substring(1);
            var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodInfo method = m_type.GetMethods(flags).FirstOrDefault(m => m.Name == pascal && m.GetParameters().Length == parameterTypes.Length);
            if (method == null && parameterTypes.Length == 0)
            {
                string property = pascal.StartsWith("Get") ? pascal.Substring(3) : pascal.StartsWith("Is") ? pascal.Substring(2) : null;
                var p = property == null ? null : m_type.GetProperty(property, flags);
                method = p == null ? null : p.GetGetMethod(true);
            }
            if (method == null) throw new NoSuchMethodException(name + " []");
            return new Reflect.Method(method);
        }
    }
}
