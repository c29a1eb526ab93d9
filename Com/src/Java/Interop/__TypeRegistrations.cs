/*
 * Registers the com/honeywell Java package with the Android TypeManager so Java class names in it
 * resolve to managed types. RegisterPackages hands over a lookup delegate, which fills its mapping
 * table on first call.
 */
using System;
using Android.Runtime;

namespace Java.Interop {

	internal class __TypeRegistrations {

		private static string[]	package_com_honeywell_mappings;

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[]{
						"com/honeywell",
					},
					new Converter<string, Type>[]{
						lookup_com_honeywell_package,
					});
		}

		private static Type Lookup (string[] mappings, string javaType)
		{
			string t = TypeManager.LookupTypeMapping (mappings, javaType);
			// A Java name with no mapping gives null instead of throwing; otherwise Type.GetType
			// loads the mapped managed name.
			return t == null ? null : Type.GetType (t);
		}

		private static Type lookup_com_honeywell_package (string klass)
		{
			if (package_com_honeywell_mappings == null) {
				// Each entry pairs a Java class name with a managed type name, separated by a
				// colon.
				package_com_honeywell_mappings = new string[]{
					"com/honeywell/IExecutor$Stub:Com.Honeywell.ExecutorStub",
					"com/honeywell/IExecutor$Stub$Proxy:Com.Honeywell.ExecutorStub/Proxy",
				};
			}
			return Lookup (package_com_honeywell_mappings, klass);
		}
	}
}
