/*
 * Fills the rows of a status-code list view and lets the user pick one status by tapping, painting
 * the picked row orange and the others white. The constructor publishes the adapter, its list view
 * and a fresh row list through static fields, so the latest adapter built replaces them for the
 * static helpers and the tap handler. FillRow passes each row that has status data to
 * FillListViewItem, which records the row, sets its label and colour, and wires the tap handler.
 */
namespace DalsaTor
{
	using GUILayer;

	using System.Collections.Generic;
	using System.Drawing;

	using Fennenix.Mobil.BaseLib;
	using DatabaseLib;

	using SQLite;

	internal class StatusSp4Adapter : PIDataAdapter
	{
		public static StatusSp4Adapter _pStatusAdapter;
		public static List<PIListViewItem> _pListViewItems;
		public static PIListView _listView;

		public StatusSp4Adapter(PIListView listView)
			: base(listView, "statuscode_evdenor")
		{
			_listView = listView;

			_pListViewItems = new List<PIListViewItem>();
			_pStatusAdapter = this;

		}

		public override void FillRow(int i4Position, PIListViewItem item)
		{
			if (item.pData != null)
			{
				CStatusCode status = ((CStatusObvovioListViewItem)item.pData).pStatusCode;
				if (status != null)
				{
					FillListViewItem(item, status);
				}
			}
		}

		public static void FillListViewItem(PIListViewItem lvi, CStatusCode statusCode)
		{
			// Every filled row is recorded so that ClearAllItems can repaint it, and a row that is
			// filled again is added again.
			_pListViewItems.Add(lvi);
			lvi.GetControl<PILabel>("lblStatus").pText = (statusCode.psAbbreviation);
			SetCheckColor(lvi);

			// Only new rows get the handler, so a reused row keeps a single handler. It reads
			// pData when tapped, so it acts on whatever status the row shows at that moment.
			if (lvi.pbNew == true)
			{
				lvi.MouseDown += (sender, e) =>
				{
					PIListViewItem lvi1 = (PIListViewItem)sender;
					string psCode = ((CStatusObvovioListViewItem)lvi.pData).psCode;
					if (((CStatusObvovioListViewItem)lvi.pData).isSelected == true)
					{
						((CStatusObvovioListViewItem)lvi.pData).isSelected = false;
						lvi.SetBackgroundColor(Color.White);
					}
					else
					{
						// Clearing unselects every data item and whitens every recorded row first,
						// so only this row ends up orange.
						ClearAllItems();
						((CStatusObvovioListViewItem)lvi.pData).isSelected = true;
						lvi.SetBackgroundColor(Color.Orange);
					}
				};
			}
		}

		private static void ClearAllItems()
		{
			foreach (PIListViewItemData item in _listView.pDataItems)
			{
				((CStatusObvovioListViewItem)item).isSelected = false;
			}
			foreach (PIListViewItem lvi in _pListViewItems)
			{
				lvi.SetBackgroundColor(Color.White);
			}
		}

		private static void SetCheckColor(PIListViewItem lvi)
		{
			// The colour follows isSelected on each fill, so a reused row shows the state of its
			// current data.
			if (((CStatusObvovioListViewItem)lvi.pData).isSelected == true)
			{
				lvi.SetBackgroundColor(Color.Orange);
			}
			else
			{
				lvi.SetBackgroundColor(Color.White);
			}
		}
	}
}
