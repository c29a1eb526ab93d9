/*
 * Tells the Java interop type manager how to map Java class names in one package to managed types.
 * RegisterPackages gives TypeManager the package prefix together with a lookup function. When the
 * runtime later needs a managed type for a Java class in that package, it calls that function. The
 * function builds its name table on first use and resolves the match through Lookup.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			// This array and the lookup array below are matched by index, so the package name at
			// index 0 is served by the function at index 0.
			var __packageNames = new string [] {
				"com/calmeza/calbelor/scanning/internal"
			};
			var __typeMaps = new Converter<string, Type> [] {
				lookup_com_calmeza_calbelor_scanning_internal_package
			};
			TypeManager.RegisterPackages (__packageNames, __typeMaps);
		}

		/// <summary>
		/// Returns null when the Java name has no mapping; otherwise Type.GetType turns the mapped
		/// managed name into a Type, and that result is also null if the name cannot be resolved.
		/// </summary>
		static Type Lookup (string[] mappings, string javaType)
		{
			var type = TypeManager.LookupTypeMapping (mappings, javaType);
			if (type == null) return null;
			return Type.GetType (type);
		}

		static string[] package_com_calmeza_calbelor_scanning_internal_mappings;
		static Type lookup_com_calmeza_calbelor_scanning_internal_package (string klass)
		{
			if (package_com_calmeza_calbelor_scanning_internal_mappings == null) {
				// Each entry pairs a Java name with a managed type name, separated by a colon; for
				// example, the IScanService$Stub entry maps to ScanServiceStub. The array is built
				// only on the first call and kept for every call after that.
				package_com_calmeza_calbelor_scanning_internal_mappings = new string[] {
					"com/calmeza/calbelor/scanning/internal/IScanDriver$Stub:Com.Calmeza.Calbelor.Scanning.Internal.ScanDriverStub",
					"com/calmeza/calbelor/scanning/internal/IScanDriver$Stub$Proxy:Com.Calmeza.Calbelor.Scanning.Internal.ScanDriverStub/Proxy",
					"com/calmeza/calbelor/scanning/internal/IScanDriverCallback$Stub:Com.Calmeza.Calbelor.Scanning.Internal.ScanDriverCallbackStub",
					"com/calmeza/calbelor/scanning/internal/IScanDriverCallback$Stub$Proxy:Com.Calmeza.Calbelor.Scanning.Internal.ScanDriverCallbackStub/Proxy",
					"com/calmeza/calbelor/scanning/internal/IScanReceiver$Stub:Com.Calmeza.Calbelor.Scanning.Internal.ScanReceiverStub",
					"com/calmeza/calbelor/scanning/internal/IScanReceiver$Stub$Proxy:Com.Calmeza.Calbelor.Scanning.Internal.ScanReceiverStub/Proxy",
					"com/calmeza/calbelor/scanning/internal/IScanService$Stub:Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub",
					"com/calmeza/calbelor/scanning/internal/IScanService$Stub$Proxy:Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceStub/Proxy",
					"com/calmeza/calbelor/scanning/internal/IScanServiceCallback$Stub:Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceCallbackStub",
					"com/calmeza/calbelor/scanning/internal/IScanServiceCallback$Stub$Proxy:Com.Calmeza.Calbelor.Scanning.Internal.ScanServiceCallbackStub/Proxy",
				};
			}
			return Lookup (package_com_calmeza_calbelor_scanning_internal_mappings, klass);
		}
	}
}
