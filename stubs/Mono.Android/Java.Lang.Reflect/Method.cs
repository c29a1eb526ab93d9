// Stand-in for the Android platform (Mono.Android): java.lang.reflect.Method, a method of a
// stand-in class called through .NET reflection.
using System.Linq;
using System.Reflection;

namespace Java.Lang.Reflect
{
    public sealed partial class Method : Java.Lang.Object
    {
        readonly MethodInfo m_method;

        internal Method(MethodInfo method) { m_method = method; }

        public bool Accessible { get; set; }

        public Java.Lang.Object Invoke(Java.Lang.Object receiver, params Java.Lang.Object[] args)
        {
            if (!m_method.IsPublic && !Accessible) throw new IllegalAccessException(m_method.Name);
            var result = m_method.Invoke(receiver, args.Cast<object>().ToArray());
            if (result is bool) return (bool)result;
            if (result is int) return (int)result;
            return (Java.Lang.Object)result;
        }
    }
}
