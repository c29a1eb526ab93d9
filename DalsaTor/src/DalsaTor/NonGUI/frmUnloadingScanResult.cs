/*
 * Shows the orders that contain at least one of the scanned unloading barcodes and, on
 * confirmation, records an OK status for each matching package unit and marks those orders as
 * finished unloading. InitForm wires the buttons and fills the list from pbarcodeList, and the
 * nested adapter renders each row with a count of scanned packages out of the order's total.
 * Cancel discards the scanned barcodes and closes the form, while OK writes to the database and
 * then calls the CloseUnloadingScanResult callback. The scanned barcodes are kept in a static list
 * read by both the form and the adapter.
 */
using GUILayer;
using System;
using System.Collections.Generic;
using DatabaseLib;
using System.Linq;
using Fennenix.Mobil.BaseLib;
using DalsaTor;

namespace DalsaTor.NonGUI
{
    public class frmUnloadingScanResult : PIForm
    {
        PIButton btnOk;
		PIButton btnCancel;
		PIListView lstOrders;
		COrder m_order;
		
		private string m_sBarcodeList;

		PILabel lblInfo;
		PIButton imgScanIcon;
		private bool m_bContextSet;
		private List<COrder> orders;
		/// <summary>
		/// Static so the nested adapter can read it; it is rebuilt every time the list is filled.
		/// </summary>
		private static List<string> barcodes;
		private List<COrder> checkedSelectedOrders;
		private List<COrder> m_orders;
		public static List<PIListView> barcodeViews;
		public static  frmBarcode bar;
		private PILabel lblScanFinished;
		private long mLastClickTime = 0;


		/// <summary>
		/// Must be assigned before InitForm runs, because fillUnloadingOrderList iterates it.
		/// </summary>
		public List<CUnloadingBarcode> pbarcodeList;


		


        #region JEDES FORMULAR
        public override int FormTag
		{
			get { return 118; }
		}

		public Action CloseUnloadingScanResult;
		public bool isLaunched = false;

		public override void InitForm()
		{
			btnOk = GetControl<PIButton>("btnAcceptUnloading");
			lblScanFinished = GetControl<PILabel>("lblScanFinished");
			lblScanFinished.pLocalizeText = "UnloadingOverview";
			btnCancel = GetControl<PIButton>("btnCancelUnloading");
			btnCancel.Click += (a, b) =>
			{
				// Clearing the application-wide scan buffer discards the scanned barcodes so they
				// are not processed later.
				Application.pUnloadingBarcodeScanned.Clear();
				Close(true);
			};


			btnOk.Click += btnOk_Click;
			
			lstOrders = GetControl<PIListView>("lstUnloadingOrders");
			lstOrders.SetAdapterType(typeof(CUnloadingScanOrderAdapter));
			barcodeViews = new List<PIListView>();
			fillUnloadingOrderList();
		}


		#endregion


		private void fillUnloadingOrderList() {
			barcodes = new List<String>();
			foreach (CUnloadingBarcode barco in this.pbarcodeList) {
				barcodes.Add(barco.psBarcode);
			}
			
		
			using (CSQL.LockDb())
			{
				// Sorting newest first and keeping the first order in each group keeps one order
				// per reference, ignoring letter case; for example, two orders referenced "ab1"
				// and "AB1" collapse to the newer one.
				m_orders = CSQL.pDBLocked.Table<COrder>().ToList().OrderByDescending(o => o.pxtCreationDate).GroupBy(g => g.psReference.ToLower()).Select(g => g.First()).ToList<COrder>();
			}   
			   
			if(m_orders != null) {
				foreach (COrder order in m_orders)
				{
					bool doExists = false;
					// One package unit whose barcode was scanned is enough to list the order.
					foreach(CPackageUnit unit in order.pxlPackageUnits) {
						if(barcodes.Contains(unit.psBarcode)) {
							doExists = true;

						}
					}

					if(doExists) {
						lstOrders.Add(new CUnloadingScanOrderItem(order));
					}
				}
			}
        }



		class CUnloadingScanOrderAdapter : PIDataAdapter
		{
			PIControl pCurrentControl = null;
			frmBarcode frmBar;
			long m_ListLastClickTime = 0;

			public CUnloadingScanOrderAdapter(PIListView parent) : base(parent, "unloadingorder_scanlist")
			{
			}

			public override void FillRow(int i4Position, PIListViewItem row)
			{
				CUnloadingScanOrderItem pditem = row.pData as CUnloadingScanOrderItem;

				
				if (pditem != null)
				{
					PIWebViewTextBox lblInfo = row.GetControl<PIWebViewTextBox>("lblInfo");

					if (pditem != null)
					
					{


						if (pditem.pOrder != null)
						{
							int scannedPackages = 0;
							foreach (CPackageUnit unit in pditem.pOrder.pxlPackageUnits)
							{
								// Counts this order's package units whose barcode is in the
								// scanned list, giving the "scanned" side of the row text.
								if (frmUnloadingScanResult.barcodes.Contains(unit.psBarcode))
								{
									scannedPackages++;
								}
							}

							// With two of five units scanned, the row reads the order's unloading
							// info, a line break, then "2 / 5 Packstücke erfasst".
							string scannedString = pditem.pOrder.GetInfoUnloadingString() + "<br />" + scannedPackages + " / " + pditem.pOrder.pxlPackageUnits.Count + " Packstücke erfasst";

							lblInfo.pHtmlText = scannedString;

						}
						else
						{
							lblInfo.pText = GetRes("OrderScanDetail_OrderNotFound");
						}
					}

				}
			}


			public string GetRes(string res)
			{
				PIResourceStrings ps = new PIResourceStrings();
				return ps.GetStringResource(res);
			}


		}


        private void btnOk_Click(object sender, EventArgs e)
        {
			// Every scanned barcode is matched against every listed order, and one status row is
			// created for each package unit found, using that barcode's scan time.
			List<CUnloadingStatus> statusDBs = new List<CUnloadingStatus>();
			foreach (CUnloadingScanOrderItem item in lstOrders.pDataItems)
			{
				foreach (var bar  in pbarcodeList)
				{
					CUnloadingStatus newDBStat = new CUnloadingStatus();
					CPackageUnit unit = item.pOrder.pxlPackageUnits.Where(tpu => tpu.psBarcode == bar.psBarcode).FirstOrDefault();
					if (unit != null )
					{
                        newDBStat.pxtCreatedOn = bar.ptScanTime;
						newDBStat.pi4PUOId = unit.pi4OId;
                        newDBStat.pi4OrderOId = item.pOrder.pi4OId;
						newDBStat.ps4StatusCode = CStatusCode.pi4PackageUnitStatusOk;

						statusDBs.Add(newDBStat);
					}
				}
				
				// The order is marked finished even when none of its units matched a scanned
				// barcode.
				using (CSQL.LockDb())
				{
					item.pOrder.peRecordStateUnloading = COrder.ERecordStateUnloading.UnloadingFinish;
					CSQL.pDBLocked.Update(item.pOrder);
				}
			}

			// All status rows are inserted together after the orders are updated.
			using (CSQL.LockDb())
			{
				CSQL.pDBLocked.InsertAll(statusDBs);
			}
			CloseUnloadingScanResult();

		}


		public string GetMultiOrdersString()
		{
			string sInfo = "";
			string sInfo2 = "";

			float totalWeight = 0;
			int totalPieces = 0;
			foreach (COrder order in checkedSelectedOrders)
			{
				// Weight and package count are summed over all selected orders.
				totalWeight += order.pr4GrossWeight;
				totalPieces += order.pxlPackageUnits.Count;
			}
			CAddress Adresse;
			if (checkedSelectedOrders.Count > 0)
			{


				// The first order's type decides the address: the sender address for a pickup,
				// otherwise the recipient address.
				if (checkedSelectedOrders.First().peOrderType == COrder.EOrderType.Pickup)
				{
					Adresse = checkedSelectedOrders.FirstOrDefault().pSenderAddress;
				}
				else
				{
					Adresse = checkedSelectedOrders.FirstOrDefault().pRecipientAddress;
				}

				if (Adresse == null)
				{
					sInfo2 = GetRes("OrderScanDetail_NoAddress");
				}
				else
				{
					sInfo2 = (Adresse.psName1 + ", " + Adresse.psStreet1);
					if (!string.IsNullOrWhiteSpace(Adresse.psCity))
						sInfo2 = sInfo2 + (", " + Adresse.psCity);
				}

			}
			else
			{
				sInfo2 = GetRes("OrderScanDetail_NoAddress");
			}

			// The weight format "0.##" drops trailing zeros, so 12.50 prints as "12.5" and 12.00
			// as "12".
			sInfo = sInfo + sInfo2 + "\n" + GetRes("OrderScanDetail_Weight") + " " + totalWeight.ToString("0.##") + " " + GetRes("OrderScanDetail_WeightMeasure") + ", " + GetPositionCountString(totalPieces);


			return sInfo;
		}

		public string GetPositionCountString(int pack)
		{
			string sInfo = "";

			// A count of 1 uses the singular resource; zero or negative counts use the "no
			// packages" text.
			if (pack == 1)
			{
				sInfo = GetRes("OrderScanDetail_Package");
			}
			else if (pack > 1)
			{
				sInfo = pack + " " + GetRes("OrderScanDetail_MorePackages");
			}
			else
			{
				sInfo = GetRes("OrderScanDetail_NoPackages");
			}
			return sInfo;


		}

		public string GetRes(string res)
		{
			PIResourceStrings ps = new PIResourceStrings();
			return ps.GetStringResource(res);
		}

		public string GetResourceFromDict(int id, string section)
		{
			string sInfo = "";

			// An id of -1 is read as key suffix 0; otherwise the id is appended, so section "X"
			// with id 3 gives key "X3".
			if (id == -1)
			{
				sInfo = GetRes(section + "0");
			}
			else
			{

				sInfo = GetRes(section + id);
			}

			return sInfo;
		}


		public override List<System.Threading.Thread> AllApplicationThreads()
		{
			return Application.allThreads;
		}

		public override List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads()
		{
			return Application.allWorkerThreads;
		}


		/// <summary>
		/// Wraps one order as the data object for a list row; FillRow reads it back from the row's
		/// data.
		/// </summary>
		class CUnloadingScanOrderItem : PIListViewItemData
		{
			public COrder pOrder { get; set; }


			public CUnloadingScanOrderItem(COrder order)
			{
				pOrder = order;
			}

		}
	}
}
