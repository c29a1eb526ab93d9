/*
 * Lists the transport orders in pxlTOrders and lets the user pick one for loading scan. pxlTOrders
 * must be set before InitForm. Any assignment to pSelectedTOrder is mirrored into the
 * CTOrderSelected table. The OK button is debounced and refuses to continue without a selection.
 * SaveAndBack then gives the order to the parent main menu form, opens the symbol scan form, and
 * deletes the selection rows of every other listed order before closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.App;
using Android.OS;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using Android.Preferences;
using DatabaseLib;
using Android.Util;
using SQLite;

namespace DalsaTor
{
	public class frmTransportOrderLoadingScanSelect : PIForm
	{
		#region Properties + Members

		public override int FormTag
		{
			get
			{
				return (int)EFormTag.TransportOrderLoadingScanSelect;
			}
		}

		List<CTransportOrder> m_xlTOrders;
		public List<CTransportOrder> pxlTOrders
		{
			get
			{
				return m_xlTOrders;
			}
			set
			{
				m_xlTOrders = value;
			}
		}

		PIListView lstOrders;

		/// <summary>
		/// Static, so the debounce is shared by every instance of this form.
		/// </summary>
		static long mLastButtonEndClickTime = 0;

		/// <summary>
		/// Set only by OK; SaveAndBack hands the order to the main form only when it is true.
		/// </summary>
		bool bSelectedOk;

		CTransportOrder m_SelectedTOrder;
		public CTransportOrder pSelectedTOrder
		{
			set
			{
				m_SelectedTOrder = value;

				// Null clears every CTOrderSelected row. A non-null order gets a row for its OId
				// only if none exists, so assigning it repeatedly adds no duplicates. Both paths
				// run under CSQL.LockDb.
				if(m_SelectedTOrder == null)
				{
					using (CSQL.LockDb())
					{
						CSQL.pDBLocked.DeleteAll<CTOrderSelected>();
					}
				}
				else
				{
					using (CSQL.LockDb())
					{
						if (CSQL.pDBLocked.Table<CTOrderSelected>().Where(t => t.pi4SelectedTOOId == m_SelectedTOrder.pi4OId).ToList().Count == 0)
						{
							CTOrderSelected obj = new CTOrderSelected();
							obj.pi4SelectedTOOId = m_SelectedTOrder.pi4OId;
							CSQL.pDBLocked.Insert(obj);
						}
					}
				}
			}
			get
			{
				return m_SelectedTOrder;
			}
		}

		#endregion

		#region Init

		public override void InitForm()
		{
			XLog.DebugLog(XLog.EDebugLogLevel.Info, "Init form TransportOrderLoadingScanSelect.");

			// flag der TOrders aus der DB holen und zurücksetzen
			CTransportOrder.ResetIsCheckedFlag();

			GetControl<PILabel>("lblId").pLocalizeText = "LoadingScanSelectTitle";

			PIButton btnOk = GetControl<PIButton>("btnOk");
			lstOrders = GetControl<PIListView>("auftragslist");
			lstOrders.pbVisible = true;
			// The adapter type must be set before UpdateList, which adds items only for a
			// TransportOrderAdapter.
			lstOrders.SetAdapterType(typeof(TransportOrderAdapter));



			#region OK
			btnOk.Click += delegate
			{

				if (SystemClock.ElapsedRealtime() - mLastButtonEndClickTime < 1000)
				{
					return;
				}

				mLastButtonEndClickTime = SystemClock.ElapsedRealtime();

				bSelectedOk = true;


				#region no TOrder selected?
				// bSelectedOk is already true here; the alert only informs, and the form stays
				// open.
				if (pSelectedTOrder == null)
				{
					StandardAlertBox("", GetRes("TransportOrderLoadingScanSelect_NoTOrder_selected"), PIAlertBox.EAlertBoxButtons.ebOk, PIAlertBox.EDialogIcons.screwdriver_wrench, delegate (AlertBoxEventArgs args)
					{
						if (args.peButton == PIAlertBox.EAlertBoxButtons.ebOk)
						{
							PIAlertBox.Close();
						}
					});
					return;
				}
				#endregion

				SaveAndBack();

			};
			#endregion

			UpdateList();
		}

		#endregion

		#region UpdateList
		public void UpdateList()
		{

			XLog.DebugLog(XLog.EDebugLogLevel.Info, "Update listview in frmTransportOrderLoadingScanSelect");
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Update list view"));

			RunOnUiThread(() =>
			{
				lstOrders.Clear();	//PIListView
			});

			// Throws if pxlTOrders was never set.
			foreach (CTransportOrder tOrder in m_xlTOrders)
			{
				System.Console.WriteLine(tOrder.psReference);

				if (lstOrders.pAdapter is TransportOrderAdapter)
				{
					lstOrders.Add(new CTransportOrderListViewItem(tOrder));
				}
			}

			RunOnUiThread(() =>{
				SelectionChanged();          
			});
		}
		#endregion

		#region SelectionChanged
		/// <summary>
		/// Die Liste an Aufträgen ist fertig
		/// </summary>
		public void SelectionChanged()
		{
			// Also closes any open waiting box once the list has been refreshed.
			lstOrders.pAdapter.NotifyDataSetChanged();
			PIWaitingBox.Close();
		}
		#endregion

		#region SaveAndBack
		public void SaveAndBack()
		{
			// If the parent is not frmMainMenuWithOverlay, nothing happens and the form stays
			// open.
			if (pParentForm is frmMainMenuWithOverlay)
			{
				frmMainMenuWithOverlay mainForm = (frmMainMenuWithOverlay)pParentForm;


				if (pSelectedTOrder != null)
				{
					// save selected TOrder
					if(bSelectedOk)
					{
						mainForm.pSelectedTOrderLoadingScan = pSelectedTOrder;
						mainForm.CreateAndOpenSymbolScanForm(pSelectedTOrder);
					}
					// With listed OIds 5, 7 and 9 and order 7 selected, the rows for 5 and 9 are
					// deleted, leaving only 7.
					RemoveNotSelectedOrders(lstOrders.pDataItems);

				}
				else
				{
					// nix selected from db TransportOrderSelected
					CTransportOrder.ResetIsCheckedFlag();
				}

				Close(true);
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Close TransportOrderLoadingScanSelect view"));
			}
		}
		#endregion

		#region RemoveNotSelectedOrders
		private void RemoveNotSelectedOrders(IEnumerable<PIListViewItemData> pDataItems)
		{
			List<int> notSelectedOrderOIds = new List<int>();

			// Each item is cast to CTransportOrderListViewItem; any other item type throws
			// InvalidCastException.
			foreach (CTransportOrderListViewItem o in pDataItems)
			{
				if (pSelectedTOrder != null)
				{
					if (o.pTOrder.pi4OId != pSelectedTOrder.pi4OId)
					{
						notSelectedOrderOIds.Add(o.pTOrder.pi4OId);
					}
				}
				else
				{
					// With no selection, every listed order's row is removed.
					notSelectedOrderOIds.Add(o.pTOrder.pi4OId);
				}
			}
			DatabaseLib.CTOrderSelected.DeleteObjectsByOId(notSelectedOrderOIds);
		}
		#endregion

		public string GetRes(string res)
		{
			var res1 = new PIResourceStrings();
			return res1.GetStringResource(res);
		}

		#region All App Threads
		public override List<System.Threading.Thread> AllApplicationThreads()
		{
			return Application.allThreads;
		}

		public override List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads()
		{
			return Application.allWorkerThreads;
		}
		#endregion
	}
}
