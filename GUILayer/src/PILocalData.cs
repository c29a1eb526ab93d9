/*
 * Carries managed objects through Java serialization: DataEntry writes a flag saying whether
 * pDataEntry is null and, if it is not, writes it as BinaryFormatter bytes, and reading reverses
 * both steps. Two small helpers work alongside it, one pulling a typed value out of a Java object
 * through an Instance property, the other holding any value inside a Java object.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.IO;
using System.Threading;
using Android.App;
using Android.OS;
using System.IO;
using ThreadState = System.Threading.ThreadState;
using Android.Views;
using Android.Content.Res;
using Java.Lang;
using System.Linq;
using Android.Content;

namespace GUILayer
{
	[Serializable]
        public class DataEntry : Java.Lang.Object, Java.IO.ISerializable
		{
		public DataEntry()
		{
			System.Console.WriteLine (@"TestObjectToSerialize..ctor");
		}

		/// <summary>
		/// Used by the runtime when it wraps an existing Java instance.
		/// </summary>
		public DataEntry(IntPtr handle, JniHandleOwnership transfer)
			: base(handle, transfer)
		{
			System.Console.WriteLine (@"TestObjectToSerialize..ctor(IntPtr, JniHandleOwnership)");
		}

		public string testString { get; set;}

		public object pDataEntry { get; set; }

		/// <summary>
		/// Exported under the Java serialization hook names so that Java object streams call these
		/// methods when reading and writing.
		/// </summary>
		[Export("readObject", Throws = new[] { typeof(Java.IO.IOException), typeof(ClassNotFoundException) })]
		void ReadObjectDummy(ObjectInputStream source)
		{
			var value = ReadNullableString(source) as Java.Lang.Object;
			if (value == null)
			{
				pDataEntry = null;
				return;
			}
			// The stored Java array is turned back into bytes, then deserialized into the managed
			// object.
			byte[] data = value.ToArray<byte>();
			pDataEntry = ByteArrayToObject (data);
		}

		[Export("writeObject", Throws = new[] { typeof(Java.IO.IOException), typeof(ClassNotFoundException) })]
		void WriteObjectDummy(ObjectOutputStream destination)
		{
			WriteNullableString(destination, pDataEntry);
		}

		// Convert a byte array to an Object
		public static object ByteArrayToObject(byte[] arrBytes)
		{
			using (var memStream = new MemoryStream())
			{
				var binForm = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				memStream.Write(arrBytes, 0, arrBytes.Length);
				memStream.Seek(0, SeekOrigin.Begin);
				var obj = binForm.Deserialize(memStream);
				return obj;
			}
		}

		// Convert an object to a byte array
		public static byte[] ObjectToByteArray(object obj)
		{
			var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			using (var ms = new MemoryStream())
			{
				bf.Serialize(ms, obj);
				return ms.ToArray();
			}
		}

		private static void WriteNullableString(ObjectOutputStream dest, object value)
		{
			// The boolean comes first so ReadNullableString knows whether an object follows; reads
			// must mirror this order.
			dest.WriteBoolean(value != null);
			if (value != null)
			{
				dest.WriteObject((Java.Lang.Object)ObjectToByteArray(value));
			}
		}

		private static object ReadNullableString(ObjectInputStream source)
		{
			if (source.ReadBoolean())
			{
				return source.ReadObject();
			}
			return null;
		}
	}

	public static class ObjectTypeHelper
	{
		public static T Cast<T>(this Java.Lang.Object obj) where T : class
		{
			// Returns null when the runtime type has no Instance property or its value is not a T.
			var property = obj.GetType().GetProperty("Instance");
			return property == null ? null : property.GetValue(obj, null) as T;
		}
	}


	/// <summary>
	/// Lets any managed value travel where a Java.Lang.Object is required.
	/// </summary>
	public class JavaObjectWrapper<T> : Java.Lang.Object
	{
		public JavaObjectWrapper()
		{
		}

		public T Obj { get; set; }
	}
}
