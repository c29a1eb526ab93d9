// Stand-in for the Android platform (Mono.Android): the Java side of the binding libraries' JNI
// calls. There is no Java VM: a stand-in for a device SDK gives the Java code of the classes its
// binding calls as a static class named by the Java class (package as namespace, an inner class
// nested), with a static method per Java method taking what JNI passes (handles, numbers; an
// instance method takes its object's handle first). A call into a method of such a class runs that
// code; a call from it into a Java interface method of an object made in managed code (an app's
// callback) runs the managed method that the binding registers for it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    public static unsafe partial class JNIEnv
    {
        /// <summary>What a method id stands for: the method of that name and signature of a class.</summary>
        sealed class JavaMethod
        {
            public readonly IntPtr Class;
            public readonly string Name, Signature;
            public JavaMethod(IntPtr jclass, string name, string signature) { Class = jclass; Name = name; Signature = signature; }
        }

        static readonly Dictionary<string, Type> s_javaCode = new Dictionary<string, Type>();
        static readonly ConditionalWeakTable<IJavaObject, object> s_managedHandles = new ConditionalWeakTable<IJavaObject, object>();

        /// <summary>The Java code a stand-in gives for a class: the loaded type named by its Java name; null if none.</summary>
        static Type JavaCode(IntPtr jclass)
        {
            var javaClass = GetValue(jclass) as JavaClass;
            if (javaClass == null)
                return null;
            Type code;
            lock (s_javaCode)
                if (!s_javaCode.TryGetValue(javaClass.Name, out code))
                    s_javaCode[javaClass.Name] = code = AppDomain.CurrentDomain.GetAssemblies()
                        .Select(a => a.GetType(javaClass.Name.Replace('/', '.').Replace('$', '+'))).FirstOrDefault(t => t != null);
            return code;
        }

        /// <summary>Runs a Java method (target: the object, or the class of a static method) and gives what
        /// it returns; null when there is no code for it, as a call into Java does nothing here.</summary>
        static object Call(IntPtr target, bool isStatic, IntPtr jmethod, JValue* parms)
        {
            var method = GetValue(jmethod) as JavaMethod;
            if (method == null)
                return null;
            var code = JavaCode(method.Class);
            var run = code == null ? null : code.GetMethod(method.Name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            object self = null;
            if (run == null && !isStatic)
            {
                // An object made in managed code (not a binding's own type) runs its registered method.
                self = GetValue(target);
                run = self is IJavaObject && !Attribute.IsDefined(self.GetType(), typeof(RegisterAttribute), false)
                    ? self.GetType().GetInterfaces().SelectMany(i => i.GetMethods()).FirstOrDefault(m => Registers(m, method)) : null;
            }
            if (run == null)
                return null;
            var parameters = run.GetParameters();
            var arguments = new object[parameters.Length];
            int first = run.IsStatic && !isStatic ? 1 : 0;
            if (first == 1)
                arguments[0] = target;
            for (int i = first; i < parameters.Length; i++)
                arguments[i] = Argument(parameters[i].ParameterType, parms + i - first);
            try { return run.Invoke(self, arguments); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }

        static bool Registers(MethodInfo managed, JavaMethod method)
        {
            var register = (RegisterAttribute)Attribute.GetCustomAttribute(managed, typeof(RegisterAttribute));
            return register != null && register.Name == method.Name && register.Signature == method.Signature;
        }

        /// <summary>One JNI argument as the called method takes it: the handle, a string, a managed object, a number.</summary>
        static object Argument(Type type, JValue* value)
        {
            IntPtr handle = *(IntPtr*)value;
            return type == typeof(IntPtr) ? handle
                : type == typeof(string) ? GetValue(handle) as string
                : type.IsValueType ? Marshal.PtrToStructure((IntPtr)value, type)
                : Peer(handle, type);
        }

        /// <summary>The managed object for a handle: its peer; for a Java object that has none yet, a new
        /// instance of the bound type wrapping it (as Mono.Android's GetObject makes); null otherwise.</summary>
        internal static object Peer(IntPtr handle, Type type)
        {
            var value = GetValue(handle);
            if (value is JavaInstance && !type.IsAbstract && !type.IsInterface)
                return Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { handle, JniHandleOwnership.DoNotTransfer }, null);
            return type.IsInstanceOfType(value) ? value : null;
        }

        /// <summary>The handle Java gets for an object: its own; one given at its first passing for an
        /// object made in managed code (an app's listener or callback), which has no Java object here.</summary>
        internal static IntPtr HandleOf(IJavaObject value)
        {
            return value.Handle != IntPtr.Zero ? value.Handle : (IntPtr)s_managedHandles.GetValue(value, v => NewHandle(v));
        }
    }
}
