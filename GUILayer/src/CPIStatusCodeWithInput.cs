/*
 * Holds one status code as a node in a tree: its code, display text, position, root and visibility
 * flags, and an optional list of child codes that the spinner shows as a second list.
 */
using System.Collections.Generic;

namespace GUILayer
{
	public class CPIStatusCodeWithInput
	{
		public string psStatusCode
		{
			get;
			set;
		}

		public string psText
		{
			get;
			set;
		}

		public List<CPIStatusCodeWithInput> pxlStatusCodes
		{
			get;
			set;
		}

		public bool pbShowAsRoot
		{
			get;
			set;
		}

		public int pi4Position
		{
			get;
			set;
		}

		public bool isVisible
		{
			get;
			set;
		}

		public CPIStatusCodeWithInput(string statuscode, string text, bool showAsRoot,int position, List<CPIStatusCodeWithInput> statusCodes = null, bool visible=false)
		{
			pi4Position = position;
			pbShowAsRoot = showAsRoot;
			psStatusCode = statuscode;
			psText = text;
			this.isVisible = visible;
			pxlStatusCodes = statusCodes;
		}

		public bool ShowAsRoot()
		{
			return pbShowAsRoot;
		}

		/// <summary>
		/// A null child list and an empty one both count as a leaf, so callers need not check for
		/// null.
		/// </summary>
		public bool hasStatusCodes()
		{
			if (pxlStatusCodes != null && pxlStatusCodes.Count > 0)
			{
				return true;
			}
			return false;
		}

	}

}
