// Stand-in for the Android platform (Mono.Android): Android.Runtime.JNIEnv, the JNI calls of the
// binding libraries. There is no Java VM here: a handle is a number this table gives out for a
// class, a method or field id, a string, an array, a list or a new instance. Strings, arrays,
// lists and field values read back what was put in; calls into Java do nothing and return the
// default value (zero, false, a null handle), unless a stand-in gives the Java code of the method's
// class (JNIEnv.JavaCode.cs).
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    public static unsafe partial class JNIEnv
    {
        /// <summary>What a class handle stands for: the Java class of that name.</summary>
        sealed class JavaClass
        {
            public readonly string Name;
            public JavaClass(string name) { Name = name; }
        }

        /// <summary>What an instance handle stands for: an object of its Java class.</summary>
        sealed class JavaInstance
        {
            public readonly string ClassName;
            public JavaInstance(string className) { ClassName = className; }
        }

        static long s_lastHandle;
        static readonly Dictionary<IntPtr, object> s_values = new Dictionary<IntPtr, object>();
        static readonly Dictionary<string, IntPtr> s_ids = new Dictionary<string, IntPtr>();
        static readonly Dictionary<KeyValuePair<IntPtr, IntPtr>, object> s_fields = new Dictionary<KeyValuePair<IntPtr, IntPtr>, object>();

        /// <summary>Gives out a new handle for the value (which may be null).</summary>
        internal static IntPtr NewHandle(object value)
        {
            lock (s_values)
            {
                var handle = new IntPtr(++s_lastHandle);
                s_values[handle] = value;
                return handle;
            }
        }

        /// <summary>The value a handle was given out for, or null.</summary>
        internal static object GetValue(IntPtr handle)
        {
            object value;
            lock (s_values)
                return s_values.TryGetValue(handle, out value) ? value : null;
        }

        /// <summary>The one handle for a key (a class name, a method or field of a class).</summary>
        static IntPtr GetId(string key, object value)
        {
            IntPtr id;
            lock (s_ids)
                if (!s_ids.TryGetValue(key, out id))
                    s_ids[key] = id = NewHandle(value);
            return id;
        }

        static void Release(IntPtr handle, JniHandleOwnership transfer)
        {
            if (transfer != JniHandleOwnership.DoNotTransfer)
                DeleteRef(handle);
        }

        static void DeleteRef(IntPtr handle)
        {
            lock (s_values)
                s_values.Remove(handle);
        }

        // Classes, methods and fields

        public static IntPtr FindClass(string classname) { return GetId("class:" + classname, new JavaClass(classname)); }

        public static IntPtr FindClass(string className, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = FindClass(className);
            return cachedJniClassHandle;
        }

        public static IntPtr FindClass(Type type) { return FindClass(JniName(type)); }

        static string JniName(Type type)
        {
            var register = (RegisterAttribute)Attribute.GetCustomAttribute(type, typeof(RegisterAttribute), false);
            return register != null ? register.Name : type.FullName.Replace('.', '/');
        }

        /// <summary>Puts the managed peer of an instance under its handle (Java.Lang.Object.SetHandle).</summary>
        internal static void SetPeer(IntPtr handle, IJavaObject peer)
        {
            if (handle != IntPtr.Zero)
                lock (s_values)
                    s_values[handle] = peer;
        }

        static string ClassNameOf(IntPtr jobject)
        {
            var value = GetValue(jobject);
            var instance = value as JavaInstance;
            return instance != null ? instance.ClassName : value is IJavaObject ? JniName(value.GetType()) : value is string ? "java/lang/String" : null;
        }

        public static IntPtr GetObjectClass(IntPtr jobject)
        {
            var name = ClassNameOf(jobject);
            return name == null ? IntPtr.Zero : NewHandle(GetValue(FindClass(name)));
        }

        public static string GetClassNameFromInstance(IntPtr jobject)
        {
            var name = ClassNameOf(jobject);
            return name == null ? null : name.Replace('/', '.');
        }

        /// <summary>Only the object's own class is known here (no class hierarchy).</summary>
        public static bool IsInstanceOf(IntPtr jobject, IntPtr jclass)
        {
            var javaClass = GetValue(jclass) as JavaClass;
            return javaClass != null && ClassNameOf(jobject) == javaClass.Name;
        }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature) { return GetId("method:" + kls + "." + name + signature, new JavaMethod(kls, name, signature)); }
        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature) { return GetId("static:" + kls + "." + name + signature, new JavaMethod(kls, name, signature)); }
        public static IntPtr GetFieldID(IntPtr kls, string name, string signature) { return GetId("field:" + kls + "." + name, null); }
        public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature) { return GetId("field:" + kls + "." + name, null); }

        // References

        public static IntPtr NewGlobalRef(IntPtr jobject) { return jobject == IntPtr.Zero ? IntPtr.Zero : NewHandle(GetValue(jobject)); }
        public static void DeleteGlobalRef(IntPtr jobject) { DeleteRef(jobject); }
        public static void DeleteLocalRef(IntPtr jobject) { DeleteRef(jobject); }

        public static IntPtr ToLocalJniHandle(IJavaObject value) { return ToHandle(value); }

        // Instances: a new object of the class, whose constructor does nothing

        static IntPtr NewInstance(IntPtr jclass)
        {
            var javaClass = GetValue(jclass) as JavaClass;
            return NewHandle(new JavaInstance(javaClass == null ? null : javaClass.Name));
        }

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { return NewInstance(jclass); }
        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) { return NewInstance(jclass); }
        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters) { return NewInstance(FindClass(type)); }
        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, params JValue[] constructorParameters) { return NewInstance(FindClass(type)); }
        public static IntPtr StartCreateInstance(string jniClassName, string jniCtorSignature, params JValue[] constructorParameters) { return NewInstance(FindClass(jniClassName)); }

        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters) { }
        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, params JValue[] constructorParameters) { }
        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters) { }
        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, params JValue[] constructorParameters) { }

        // Strings, arrays and lists hold their value under their handle

        public static IntPtr NewString(string text) { return text == null ? IntPtr.Zero : NewHandle(text); }

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            var text = GetValue(value);
            Release(value, transfer);
            return text == null ? null : text.ToString();
        }

        public static IntPtr NewArray<T>(T[] array) { return array == null ? IntPtr.Zero : NewHandle(array.Clone()); }

        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            var array = GetValue(array_ptr) as Array;
            Release(array_ptr, transfer);
            if (array == null)
                return null;
            var copy = Array.CreateInstance(element_type, array.Length);
            Array.Copy(array, copy, array.Length);
            return copy;
        }

        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
            var array = GetValue(src) as Array;
            if (array != null && dest != null)
                Array.Copy(array, dest, Math.Min(array.Length, dest.Length));
        }

        public static void CopyArray<T>(T[] src, IntPtr dest)
        {
            var array = GetValue(dest) as Array;
            if (array != null && src != null)
                Array.Copy(src, array, Math.Min(array.Length, src.Length));
        }

        // Fields keep what is set in them (an object field keeps the object, not the handle)

        static void SetFieldValue(IntPtr target, IntPtr fieldId, object value)
        {
            lock (s_fields)
                s_fields[new KeyValuePair<IntPtr, IntPtr>(target, fieldId)] = value;
        }

        static T GetFieldValue<T>(IntPtr target, IntPtr fieldId)
        {
            object value;
            lock (s_fields)
                return s_fields.TryGetValue(new KeyValuePair<IntPtr, IntPtr>(target, fieldId), out value) && value is T ? (T)value : default(T);
        }

        /// <summary>A new (local) handle for the value; none for null.</summary>
        static IntPtr ToHandle(object value) { return value == null ? IntPtr.Zero : NewHandle(value); }

        public static void SetField(IntPtr jobject, IntPtr jfieldID, int val) { SetFieldValue(jobject, jfieldID, val); }
        public static void SetField(IntPtr jobject, IntPtr jfieldID, long val) { SetFieldValue(jobject, jfieldID, val); }
        public static void SetField(IntPtr jobject, IntPtr jfieldID, IntPtr val) { SetFieldValue(jobject, jfieldID, GetValue(val)); }
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, int val) { SetFieldValue(jclass, jfieldID, val); }
        public static void SetStaticField(IntPtr jclass, IntPtr jfieldID, IntPtr val) { SetFieldValue(jclass, jfieldID, GetValue(val)); }

        public static int GetIntField(IntPtr jobject, IntPtr jfieldID) { return GetFieldValue<int>(jobject, jfieldID); }
        public static long GetLongField(IntPtr jobject, IntPtr jfieldID) { return GetFieldValue<long>(jobject, jfieldID); }
        public static IntPtr GetObjectField(IntPtr jobject, IntPtr jfieldID) { return ToHandle(GetFieldValue<object>(jobject, jfieldID)); }
        public static int GetStaticIntField(IntPtr jclass, IntPtr jfieldID) { return GetFieldValue<int>(jclass, jfieldID); }
        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID) { return ToHandle(GetFieldValue<object>(jclass, jfieldID)); }

        // Calls into Java: the code a stand-in gives for the class runs, else each returns the default value

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod) { Call(jobject, false, jmethod, null); }
        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { Call(jobject, false, jmethod, parms); }
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod) { return CallObjectMethod(jobject, jmethod, null); }
        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { var value = Call(jobject, false, jmethod, parms); return value is IntPtr ? (IntPtr)value : ToHandle(value); }
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod) { return false; }
        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return false; }
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod) { return 0; }
        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }
        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod) { return 0; }
        public static long CallLongMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }
        public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod) { return 0; }
        public static float CallFloatMethod(IntPtr jobject, IntPtr jmethod, JValue* parms) { return 0; }

        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) { }
        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { }
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return IntPtr.Zero; }
        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return IntPtr.Zero; }
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return false; }
        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return false; }
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return 0; }
        public static int CallNonvirtualIntMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return 0; }
        public static long CallNonvirtualLongMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }
        public static float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod) { return 0; }
        public static float CallNonvirtualFloatMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms) { return 0; }

        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod) { Call(jclass, true, jmethod, null); }
        public static void CallStaticVoidMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { Call(jclass, true, jmethod, parms); }
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod) { return IntPtr.Zero; }
        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { return IntPtr.Zero; }
        public static bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod) { return false; }
        public static bool CallStaticBooleanMethod(IntPtr jclass, IntPtr jmethod, JValue* parms) { return false; }
    }
}
