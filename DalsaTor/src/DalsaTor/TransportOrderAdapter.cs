/*
 * Fills the rows of a transport-order list with the order reference and the first shipment's
 * address, and keeps one order chosen on the frmTransportOrderLoadingScanSelect form. Choosing an
 * unchecked order, by its checkbox or by tapping the row, first clears every checked order in the
 * list and in the database. It then checks and saves the new order and notifies the form through
 * SelectionChanged, while choosing a checked order unchecks it and clears the form's choice. Each
 * order's pbIsChecked flag is the shared state: it drives the checkbox, the row colour and the
 * stored selection.
 */
namespace DalsaTor
{
	using GUILayer;

	using System.Drawing;

	using Fennenix.Mobil.BaseLib;
	using DatabaseLib;
	using System.Linq;
	using SQLite;
	using System.Collections.Generic;

	public class TransportOrderAdapter : PIDataAdapter
	{
		public static TransportOrderAdapter _pTOrderAdapter;
		public static List<CTransportOrder> _pCTOrders;
		public static PIListView _listView;

		public TransportOrderAdapter(PIListView listView)
			: base(listView, "order_type_loadingscan_symbol")
		{
			_pCTOrders = new List<CTransportOrder>();
			_listView = listView;
			_pTOrderAdapter = this;
		}

		public override void FillRow(int i4Position, PIListViewItem item)
		{
			if (item.pData != null)
			{
				CTransportOrder TOrder = ((CTransportOrderListViewItem)item.pData).pTOrder;

				if (TOrder != null)
				{
					// Each filled order is appended, so an order shown again is listed again.
					_pCTOrders.Add(TOrder);
					FillListViewItem(item, TOrder);
				}
			}
		}

		public static void FillListViewItem(PIListViewItem lvi, CTransportOrder TOrder)
		{
			PILabel lblTitle = lvi.GetControl<PILabel>("txtTitle");
			PILabel lblCompany = lvi.GetControl<PILabel>("lblCompany");
			PILabel lblAddress = lvi.GetControl<PILabel>("lblAddress");
			PILabel lblPlace = lvi.GetControl<PILabel>("lblPlace");
			lblTitle.pText = TOrder.psReference;

			COrder firstOrderFromTOrder = null;

			// Only the first shipment's address is shown. With no shipments or a null first one,
			// the address labels keep their earlier text.
			if (TOrder.pxlShipments.Count > 0)
			{
				firstOrderFromTOrder = TOrder.pxlShipments[0];
				if (firstOrderFromTOrder != null)
				{
					CAddress oAddress;
					// A Shipment order shows its recipient address, and any other order type shows
					// its sender address.
					oAddress = ((firstOrderFromTOrder.peOrderType == COrder.EOrderType.Shipment) ? firstOrderFromTOrder.pRecipientAddress : firstOrderFromTOrder.pSenderAddress);
					if (oAddress != null)
					{
						lblCompany.pText = oAddress.psName1;
						lblAddress.pText = oAddress.psStreet1;
						// The country is added only when set: zip 12345, city X and country DE
						// give "12345 X, DE", and without a country the result is "12345 X".
						if (string.IsNullOrEmpty(oAddress.psCountry))
						{
							lblPlace.pText = oAddress.psZip + " " + oAddress.psCity;
						}
						else
						{
							lblPlace.pText = oAddress.psZip + " " + oAddress.psCity + ", " + oAddress.psCountry;
						}
					}
				}
			}

			PICheckBox chkSelected = lvi.GetControl<PICheckBox>("chkSelected");

			// A checked order met while filling becomes the form's selected order, so a saved
			// choice is restored on display.
			if (TOrder.pbIsChecked == true)
			{
				((frmTransportOrderLoadingScanSelect)lvi.pForm).pSelectedTOrder = TOrder;
			}
			chkSelected.pChecked = TOrder.pbIsChecked;

			// Handlers are attached only to new rows, so each row gets them once. They read pData
			// at event time.
			if (lvi.pbNew == true)
			{
				// In the unchecked branch the order takes the checkbox's own pChecked value, and
				// it becomes the form's choice only if that value is true.
				chkSelected.Click += (a, b) =>
				{
					// Wenn der Auftrag nicht selektiert ist 
					if (((CTransportOrderListViewItem)lvi.pData).pTOrder.pbIsChecked == false)
					{
						// Clearing before setting the flag leaves only this order checked, both in
						// memory and in the database.
						ClearSelection();

						// den Auftrag selektieren
						((CTransportOrderListViewItem)lvi.pData).pTOrder.pbIsChecked = chkSelected.pChecked;

						if (chkSelected.pChecked == true)
						{
							((frmTransportOrderLoadingScanSelect)lvi.pForm).pSelectedTOrder = ((CTransportOrderListViewItem)lvi.pData).pTOrder;
						}

						// Selektion auch in der Datenbank speichern
						using (CSQL.LockDb())
						{
							// The flag is written back under the database lock, so the stored
							// order matches the row.
							CSQL.pDBLocked.Update(((CTransportOrderListViewItem)lvi.pData).pTOrder);
						}

						if (((frmTransportOrderLoadingScanSelect)lvi.pForm).pSelectedTOrder != null)
						{
							// After a choice through the checkbox, the row is disabled if the form
							// now holds a selected order. The tap handler does not disable it.
							lvi.pbEnabled = false;
						}

						SetCheckColor(lvi);
						(lvi.pForm as frmTransportOrderLoadingScanSelect).SelectionChanged();
					}
					else // Auswahl wird zurückgesetzt
					{
						((CTransportOrderListViewItem)lvi.pData).pTOrder.pbIsChecked = false;

						chkSelected.pChecked = false;

						((frmTransportOrderLoadingScanSelect)lvi.pForm).pSelectedTOrder = null;

						using (CSQL.LockDb())
						{
							CSQL.pDBLocked.Update(((CTransportOrderListViewItem)lvi.pData).pTOrder);
						}

						SetCheckColor(lvi);
						(lvi.pForm as frmTransportOrderLoadingScanSelect).SelectionChanged();
					}
				};

				// A tap toggles the order: an unchecked one becomes checked and selected, and a
				// checked one is cleared. Both paths save the order, then repaint the row and
				// notify the form.
				lvi.MouseDown += (sender, e) =>
				{
					// Wenn der Auftrag nicht selektiert ist 
					if (((CTransportOrderListViewItem)lvi.pData).pTOrder.pbIsChecked == false)
					{
						ClearSelection();

						// den Auftrag selektieren
						((CTransportOrderListViewItem)lvi.pData).pTOrder.pbIsChecked = true;

						chkSelected.pChecked = true;


						((frmTransportOrderLoadingScanSelect)lvi.pForm).pSelectedTOrder = ((CTransportOrderListViewItem)lvi.pData).pTOrder;

						// Selektion auch in der Datenbank speichern
						using (CSQL.LockDb())
						{
							CSQL.pDBLocked.Update(((CTransportOrderListViewItem)lvi.pData).pTOrder);
						}
					}
					else // Auswahl wird zurückgesetzt
					{
						((CTransportOrderListViewItem)lvi.pData).pTOrder.pbIsChecked = false;

						chkSelected.pChecked = false;

						((frmTransportOrderLoadingScanSelect)lvi.pForm).pSelectedTOrder = null;

						using (CSQL.LockDb())
						{
							CSQL.pDBLocked.Update(((CTransportOrderListViewItem)lvi.pData).pTOrder);
						}
					}

					SetCheckColor(lvi);
					(lvi.pForm as frmTransportOrderLoadingScanSelect).SelectionChanged();
				};
			}

			// The colour is set on every fill so that a reused row matches its current order.
			SetCheckColor(lvi);
		}

		/// <summary>
		/// Unchecks every order in the list view's data, then clears the flag on each order stored
		/// as checked in the database, which includes orders not shown in the list.
		/// </summary>
		private static void ClearSelection()
		{
			foreach (CTransportOrderListViewItem item in _listView.pDataItems)
			{
				if (item.pTOrder.pbIsChecked == true)
				{
					item.pTOrder.pbIsChecked = false;
				}
			}

			List<CTransportOrder> xlTOrders = null;

			using (CSQL.LockDb())
			{
				xlTOrders = CSQL.pDBLocked.Table<CTransportOrder>().Where(t => t.pbIsChecked == true).ToList();
				if (xlTOrders != null)
				{
					foreach (CTransportOrder TOrder in xlTOrders)
					{
						TOrder.pbIsChecked = false;
					}
					// The second argument makes sqlite-net write all the updates in one
					// transaction.
					CSQL.pDBLocked.UpdateAll(xlTOrders, true);
				}
			}
		}

		private static void SetCheckColor(PIListViewItem lvi)
		{
			PICheckBox chkSelected = lvi.GetControl<PICheckBox>("chkSelected");
			// Rows on any other form keep their current colour. Otherwise a checked order is
			// painted orange and an unchecked one white.
			if ((lvi.pForm as frmTransportOrderLoadingScanSelect) != null)
			{
				CTransportOrder SelectedTOrder = ((frmTransportOrderLoadingScanSelect)lvi.pForm).pSelectedTOrder;
				if (((CTransportOrderListViewItem)lvi.pData).pTOrder.pbIsChecked == true)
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

	/// <summary>
	/// Row data holding one transport order, which the handlers and helpers read through pTOrder.
	/// </summary>
	internal class CTransportOrderListViewItem : PIListViewItemData
	{
		public CTransportOrder pTOrder { get; set; }

		public CTransportOrderListViewItem(CTransportOrder TOrder)
		{
			this.pTOrder = TOrder;
		}
	}
}
