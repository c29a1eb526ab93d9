/*
 * Wraps a status code as list-view row data, copying its code string and tracking whether the row
 * is selected.
 */
namespace DalsaTor
{
	using DatabaseLib;

	using GUILayer;

	internal class CStatusObvovioListViewItem : PIListViewItemData
	{
		public CStatusCode pStatusCode { get; set; }

		public string psCode { get; set; }

		public bool isSelected { get; set; }

		public CStatusObvovioListViewItem(CStatusCode status)
		{
			this.pStatusCode = status;
			psCode = status.ps4StatusCode;
		}
	}
}
