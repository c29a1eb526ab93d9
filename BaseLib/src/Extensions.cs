/*
 * Extension helpers that turn strings into numbers with a fallback default, read dictionary
 * entries and XML text without throwing on a missing key or node, append XML elements, and measure
 * dates in Unix seconds.
 */
using System;

using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using System.Xml.Schema;

 
	public static class Extensions
	{
		public static int ToInt (this string sInput, int i4DefaultValue = 0)
		{
			try {
                // The prefix check is case-sensitive, so "0x1F" takes the hex path and gives 31,
                // while "0X1F" fails decimal parsing and gives the default.
                if (sInput.StartsWith("0x"))
                {
                    try
                    {
                        return Convert.ToInt32(sInput.Substring(2),16);
                    }
                    catch
                    {
                        return i4DefaultValue;
                    }
                }

                try{
                    int i4Value;
                    // Decimal parsing uses the current culture; a null input already throws at
                    // StartsWith, and the outer catch returns the default.
                    if (Int32.TryParse(sInput, out i4Value))
                        return i4Value;
                    return i4DefaultValue;
                }
                catch(Exception)
                {
                    return i4DefaultValue;
                }

			} catch (System.Exception ) {
				return i4DefaultValue;
			}
		}



        public static T TryGetValue<S, T>(this Dictionary<S, T> Dictionary, S Key)
        {
            return Dictionary.TryGetValue<S, T, T>(Key, default(T));
        }

        public static T2 TryGetValue<S, T, T2>(this Dictionary<S, T> Dictionary, S Key, T2 Default) where T2 : T
        {
            // A stored null fails the is test, so it yields Default rather than null.
            if (Dictionary.ContainsKey(Key) && Dictionary[Key] is T2)
                return (T2)Dictionary[Key];
            return Default;
        }

		public static double ToUnixTimestamp (this DateTime dateTime)
		{
			// Converts the date to UTC and measures from the Unix epoch; a date of unspecified
			// kind is treated as local time.
			return ( dateTime.ToUniversalTime() - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc) ).TotalSeconds;
		}

		public static string GetTextSafe(this XmlNode Node)
		{
			if (Node == null) return "";
			return Node.InnerText;
		}

		public static void AddValue(this XmlNode Node, string sTagName, string sValue)
		{
			var Value = Node.AppendChild(Node.OwnerDocument.CreateElement(sTagName));
			Value.AppendChild(Node.OwnerDocument.CreateTextNode(sValue));
		}

		public static string GetTextSafe(this XmlNode Node, string sNodePath)
		{
			// The path is evaluated as XPath relative to this node; no match gives an empty
			// string.
			var Tmp = Node.SelectSingleNode(sNodePath);
			if (Tmp == null) return "";
			return Tmp.InnerText;
		}

		public static float ToFloat(this string sFloatAsString, float r4DefaultValue = 0f)
		{
			float value;

			// Invariant culture with thousands separators and trailing signs allowed: "1,234.5"
			// gives 1234.5 and "5-" gives -5.
			if( float.TryParse (

				sFloatAsString.Trim(), 

				System.Globalization.NumberStyles.AllowLeadingSign
				| System.Globalization.NumberStyles.AllowTrailingSign
				| System.Globalization.NumberStyles.AllowDecimalPoint
				| System.Globalization.NumberStyles.AllowThousands
				| System.Globalization.NumberStyles.AllowLeadingWhite
				| System.Globalization.NumberStyles.AllowTrailingWhite,

                System.Globalization.CultureInfo.InvariantCulture,


				out value)  )

				return value;

			return r4DefaultValue;
		}

	}
