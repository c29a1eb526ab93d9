/*
 * Exception carrying a SQLite3 result code with its message, created through the static New
 * factory because the constructor is protected.
 */
using System;
using System.Data.Common;





namespace SQLite
{
	public class SQLiteException : System.Exception
	{
		public SQLite3.Result Result { get; private set; }

		protected SQLiteException (SQLite3.Result r, string message)
			: base(message)
		{
			Result = r;
		}

		public static SQLiteException New (SQLite3.Result r, string message)
		{
			return new SQLiteException (r, message);
		}
}

}
