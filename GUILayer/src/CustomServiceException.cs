/*
 * An exception that carries only a message, passed straight to the base Exception.
 */
using System;

namespace GUILayer
{
	public class CustomServiceException : Exception
	{

		public CustomServiceException (string message) : base(message)
		{
		}
	}
}
