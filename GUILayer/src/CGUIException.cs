/*
 * Internal exception with only a message; the tab control throws it for malformed layouts.
 */
using System;

namespace GUILayer
{
	internal class CGUIException : Exception
	{
		public CGUIException(string message)
			: base(message)
		{
		}
	}
}
