/*
 * Runs the same scanning flow as frmSymbolBarcode, but for loading. Barcodes become
 * CLoadingBarcode objects without a status code, and the callback also receives the static
 * m_SelectedTOrder. InitForm stores the instance in pInstance and binds controls; SetBarcodeData
 * then feeds UpdateGUI, which accepts, rejects or flags each barcode on the UI thread. The Stop
 * button merges the collected barcodes into Application.pBarcodeScanned. Under a driver setting it
 * also records the first order's transport order as selected in the database, then calls
 * BarcodeReadingFinish. The close button, after confirmation, empties both lists and reports the
 * empty list.
 */
using System;
using System.Threading;
using System.Linq;
using System.Drawing;
using GUILayer;
using ThreadInterface;
using System.Collections.Generic;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
	public class frmSymbolBarcodeLoading : PIForm
	{
		public override List<Thread> AllApplicationThreads ()
		{
			return Application.allThreads;
		}

		public override int FormTag
		{
			get{ return 123; }
		}

		public override List<IWorkerThread> AllApplicationWorkerThreads ()
		{
			return Application.allWorkerThreads;
		}

		PIButton buttonClick;
		PIButton buttonStart;
		PIButton buttonStop;
		PIButton btnClose;
		private PIToogleButton btnTogTorch;
		private PILabel lblScanTitle;
		public static PIButton btnLastBarcode ;
		private static string SOURCE_TAG = "com.motorolasolutions.emdk.datawedge.source";
		private static string LABEL_TYPE_TAG = "com.motorolasolutions.emdk.datawedge.label_type";
		private static string DATA_STRING_TAG = "com.motorolasolutions.emdk.datawedge.data_string";
		private static String ourIntentAction = "barcodescanner.RECVR";
		private static string ACTION_SOFTSCANTRIGGER = "com.motorolasolutions.emdk.datawedge.api.ACTION_SOFTSCANTRIGGER";
		private static string EXTRA_PARAM = "com.motorolasolutions.emdk.datawedge.api.EXTRA_PARAMETER";
		private static string DWAPI_TOGGLE_SCANNING = "TOGGLE_SCANNING";
		/// <summary>
		/// Every call passes the shared m_pxlBarcodes list and the static m_SelectedTOrder, never
		/// the transport order resolved in the Stop handler.
		/// </summary>
		public Action<List<CLoadingBarcode>, CTransportOrder> BarcodeReadingFinish;
		public static PILabel ordersScanText;
		public static PISpinnerAdvanced<string> cmbPackageStatus;
		public List<COrder> m_pxlOrders;
		public static List<DatabaseLib.CPackageUnit> pxlPackageUnits;
		public static List<CLoadingBarcode> m_pxlBarcodes{ get; set; }
		public static List<string> m_lAlreadyScanned{ get; set; }
		public string psTitleText{ get; set; }
		public static int pi4PackageCount = 0;
		public static bool pbLoginScan{ get; set;}
		/// <summary>
		/// Passed unchanged to every BarcodeReadingFinish call; nothing in this form assigns it.
		/// </summary>
		public static DatabaseLib.CTransportOrder m_SelectedTOrder{ get; set;}


		public List<COrder> pxlOrders {
			get { return m_pxlOrders; }
			set { m_pxlOrders = value; }
		}

		public static frmSymbolBarcodeLoading pInstance { get; set; }

		public override void InitForm ()
		{
			pInstance = this;
			// The lists are kept from the previous instance unless they are missing or
			// Application.pBarcodeScanned is empty, so a reopened form continues counting.
			if (m_pxlBarcodes == null || Application.pBarcodeScanned.Count == 0) {
				m_pxlBarcodes = new List<CLoadingBarcode> ();
			}
			if (m_lAlreadyScanned == null || Application.pBarcodeScanned.Count == 0) {
				m_lAlreadyScanned = new List<string> ();
			}

			btnLastBarcode = GetControl<PIButton> ("btnLastBarcode");
			lblScanTitle = GetControl<PILabel> ("lblScanTitle");
			ordersScanText = GetControl<PILabel> ("ordersScanText");
			cmbPackageStatus = GetControl<PISpinnerAdvanced<string>> ("cmbPackageStatus");

			lblScanTitle.pText = psTitleText;

			if (!pbLoginScan) 
			{
				// Package units of all orders are flattened, so a barcode matches a unit of any
				// order. pi4PackageCount becomes the total shown in the counter text.
				pxlPackageUnits = pxlOrders.SelectMany (o => o.pxlPackageUnits).ToList ();
				pi4PackageCount = pxlPackageUnits != null ? pxlPackageUnits.Count : 0;

				ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes ("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes ("ScanPackageText2") + " " + GetRes ("ScanPackageText3");
				// The spinner is filled and preset, but UpdateButton here never reads it, so
				// CLoadingBarcode objects carry no status.
				cmbPackageStatus.Fill (DatabaseLib.CStatusCode.pdicPositionStatusCodes.Where (c => c.Key != "-1") .Select (SC => new PISpinnerAdvancedItem<string> (SC.Value.psAbbreviation, SC.Key)).ToList());
				cmbPackageStatus.pSelectedValue = DatabaseLib.CStatusCode.pi4PackageUnitStatusOk;
			} else {
				ordersScanText.pbVisible = false;
				cmbPackageStatus.pbVisible = false;
			}

			buttonStop = GetControl<PIButton>("buttonStop");
			buttonStop.Click += delegate {
				// The merge, the database write and the callback all run in the new thread handed
				// to PIWaitingBox.Show.
				PIWaitingBox.Show (this, new Thread (delegate() {
					if (!pbLoginScan) {
						foreach (CLoadingBarcode barc in m_pxlBarcodes) {
							// Barcodes whose psBarcode is already in Application.pBarcodeScanned
							// are skipped. An empty list takes all of them without checking.
							if (Application.pBarcodeScanned == null || Application.pBarcodeScanned.Count == 0) {
								Application.pBarcodeScanned.Add (barc);
							} else if (!Application.pBarcodeScanned.Any (b => b.psBarcode == barc.psBarcode)) {
								Application.pBarcodeScanned.Add (barc);
							}
						}
					}

					// The transport order is remembered only when the driver's general
					// multi-setting has this key set to exactly "1".
					if (CDriver.GetCurrentDriver ().pGeneralSettings.pdxlMultiSetting.ContainsKey ("MelleraSpecialView") &&
					    CDriver.GetCurrentDriver ().pGeneralSettings.pdxlMultiSetting ["MelleraSpecialView"] == "1") {
						CTransportOrder TOrderSel = null;
						// Only the first order's transport order is used. With no orders, or a
						// null transport order, nothing is stored.
						if (m_pxlOrders != null && m_pxlOrders.Count > 0) {
							TOrderSel = m_pxlOrders [0].pTransportOrder;
							if (TOrderSel != null) {
								// The parent form is updated only when it is a
								// frmMainMenuWithOverlay. For any other parent the database row is
								// still written.
								if (pParentForm is frmMainMenuWithOverlay) {
									(pParentForm as frmMainMenuWithOverlay).pSelectedTOrderLoadingScan = TOrderSel;
								}
								// A row is inserted only when none exists yet for that transport
								// order id, and both the check and the insert hold the same lock.
								using(CSQL.LockDb()){
									if(CSQL.pDBLocked.Table<CTOrderSelected>().Where(t => t.pi4SelectedTOOId == TOrderSel.pi4OId).ToList().Count == 0)
									{
										CTOrderSelected newTOS = new CTOrderSelected();
										newTOS.pi4SelectedTOOId = TOrderSel.pi4OId;
										CSQL.pDBLocked.Insert(newTOS);
									}
								}
							}
						}
					}

					BarcodeReadingFinish(m_pxlBarcodes, m_SelectedTOrder);
				}));
			};

			btnClose = GetControl<PIButton> ("btnClose");
			btnClose.Click+= (sender, e) => {
				StandardAlertBox(GetRes("LoadingScanChangeTitle"), 
					GetRes("LoadingScanChangeText"), 
					PIAlertBox.EAlertBoxButtons.OKCancel,
					PIAlertBox.EDialogIcons.Question,
					args =>
					{
						// Unlike frmSymbolBarcode, OK here does not call Close on the form.
						if(args.peButton == PIAlertBox.EAlertBoxButtons.OK)
						{
							// Closing with OK empties the collected list and still calls
							// BarcodeReadingFinish, so the caller gets an empty list; the ids in
							// m_lAlreadyScanned are emptied as well.
							if(m_lAlreadyScanned != null)
								m_lAlreadyScanned.Clear();
							if(m_pxlBarcodes != null && m_pxlBarcodes.Count > 0)
                                m_pxlBarcodes.Clear();

							BarcodeReadingFinish(m_pxlBarcodes,m_SelectedTOrder);

							PIAlertBox.Close();
						}
						else
						{
							PIAlertBox.Close();
						}
					},-1);
			};

		}

		public static void SetBarcodeData(string barcode)
		{
			UpdateButton(barcode);
		}

		public static void UpdateButton(string sBarcode)
		{
			// No psStatusCode is set, and pbFound is true from the start.
			UpdateGUI (new CLoadingBarcode () { psBarcode = sBarcode, pbFound = true, ptScanTime = DateTime.Now});
		}

		public static string GetRes(string res)
		{
			return new PIResourceStrings ().GetStringResource (res);
		}

		private static void UpdateGUI(CLoadingBarcode barcode)
		{
			// All control updates and list changes run inside RunOnUiThread on the last
			// initialized instance.
			pInstance.RunOnUiThread(() =>
				{
				PIButton lastBarcodeButton = pInstance.GetControl<PIButton>("btnLastBarcode");

					// A barcode already in m_lAlreadyScanned only turns the button red with the
					// already-scanned text and is not collected again.
					if(m_lAlreadyScanned.Contains(barcode.psBarcode))
					{
						lastBarcodeButton.pText = GetRes("Barcode_AllReadyScanned");
						lastBarcodeButton.SetBackgroundColor (Color.Red);
						lastBarcodeButton.SetBackgroundAlpha (190);
					}
					else
					{
						lastBarcodeButton.pText = barcode.psBarcode;
						lastBarcodeButton.SetBackgroundColor (Color.Green);
						lastBarcodeButton.SetBackgroundAlpha (190);

						// In login mode each new barcode is collected and reported immediately,
						// without package matching and without entering m_lAlreadyScanned.
						if(pbLoginScan == true)
						{
							m_pxlBarcodes.Add(barcode);
							pInstance.BarcodeReadingFinish(m_pxlBarcodes,m_SelectedTOrder);
							return;
						}
						// Matching uses the exact psBarcode string. For example, with 10 units and
						// 2 already collected, a third match sets the label to "3
						// <ScanPackageText1> 10 ...".
						if(pxlPackageUnits.Any(p => p.psBarcode == barcode.psBarcode))
						{
							m_pxlBarcodes.Add(barcode);
							m_lAlreadyScanned.Add(barcode.psBarcode);

							ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");
							barcode.pbFound = true;
						}
						else
						{
							// The button is already green when this alert for an unknown barcode
							// appears.
							pInstance.StandardAlertBox(GetRes("OrderScanAddPackageLabel"), 
								GetRes("OrderScanAddPackageFirst") + " " + barcode.psBarcode + "\n" + GetRes("OrderScanAddPackageSecond"),
							PIAlertBox.EAlertBoxButtons.OK,
							PIAlertBox.EDialogIcons.Exclamation,
							args =>
							{
								if(args.peButton == PIAlertBox.EAlertBoxButtons.OK)
								{
									// After OK the unknown barcode counts as scanned, so later
									// scans of it show red. It never enters m_pxlBarcodes.
									m_lAlreadyScanned.Add(barcode.psBarcode);
									PIAlertBox.Close();
								} 
							},-1);
						}
					}
				});
		}

	}
}
