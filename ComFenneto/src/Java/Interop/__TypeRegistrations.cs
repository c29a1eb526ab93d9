/*
 * Registers an empty package list with TypeManager and resolves a Java type name to a .NET Type
 * through a mapping table.
 */
using System;

namespace Java.Interop {
	internal class __TypeRegistrations {

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (new string[]{ }, new Converter<string,Type> [] {  });
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			string t = TypeManager.LookupTypeMapping (mappings, javaType);
			// An unmapped name returns null before Type.GetType is reached.
			if (t == null)
				return null;
			return Type.GetType (t);
		}
	}
}
