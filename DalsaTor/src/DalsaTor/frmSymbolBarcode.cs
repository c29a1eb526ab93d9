/*
 * Collects package barcodes for a set of orders, or a single barcode in login mode, and reports
 * them through the BarcodeReadingFinish callback. InitForm stores the form in the static pInstance
 * and binds its controls. Each scanned string then enters through SetBarcodeData, which builds a
 * CBarcode and hands it to UpdateGUI. UpdateGUI checks the barcode against m_lAlreadyScanned and
 * the orders' package units, colours the last-barcode button and updates the counter label. The
 * Stop button merges the collected list into Application.pNormalBarcodeScanned and
 * Application.pScannedBarcodes, then invokes the callback.
 */
using System;
using System.Threading;
using System.Linq;
using System.Drawing;
using GUILayer;
using ThreadInterface;
using System.Collections.Generic;
using DatabaseLib;

namespace DalsaTor
{
	public class frmSymbolBarcode : PIForm
	{
		public override List<Thread> AllApplicationThreads ()
		{
			return Application.allThreads;
		}

		public override int FormTag
		{
			get{ return 124; }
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
		/// Receives m_pxlBarcodes itself. It is called after every accepted scan in login mode and
		/// once more from the Stop button.
		/// </summary>
		public Action<List<CBarcode>> BarcodeReadingFinish;
		public static PILabel ordersScanText;
		public static PISpinnerAdvanced<string> cmbPackageStatus;
		public List<COrder> m_pxlOrders;
		public static List<DatabaseLib.CPackageUnit> pxlPackageUnits;
		public static List<CBarcode> m_pxlBarcodes{ get; set; }
		/// <summary>
		/// Barcodes that UpdateGUI rejects with the red already-scanned message: matched package
		/// barcodes and unknown ones confirmed with OK.
		/// </summary>
		public static List<string> m_lAlreadyScanned{ get; set; }
		public string psTitleText{ get; set; }
		public static int pi4PackageCount = 0;
		/// <summary>
		/// When true, package matching, the counter and the status spinner are skipped, and any new
		/// barcode is accepted and reported at once.
		/// </summary>
		public static bool pbLoginScan{ get; set;}


		public List<COrder> pxlOrders {
			get { return m_pxlOrders; }
			set { m_pxlOrders = value; }
		}

		/// <summary>
		/// Set in InitForm, so the static scanner entry points route every barcode to whichever
		/// instance was initialized last.
		/// </summary>
		public static frmSymbolBarcode pInstance { get; set; }

		public override void InitForm ()
		{
			pInstance = this;
			// The static lists are renewed only when they do not exist yet or the application-wide
			// list is empty. Otherwise scanning continues on the previous instance's barcodes.
			if (m_pxlBarcodes == null || Application.pNormalBarcodeScanned.Count == 0) {
				m_pxlBarcodes = new List<CBarcode> ();
			}
			if (m_lAlreadyScanned == null || Application.pNormalBarcodeScanned.Count == 0) {
				m_lAlreadyScanned = new List<string> ();
			}

			btnLastBarcode = GetControl<PIButton> ("btnLastBarcode");
			lblScanTitle = GetControl<PILabel> ("lblScanTitle");
			ordersScanText = GetControl<PILabel> ("ordersScanText");
			cmbPackageStatus = GetControl<PISpinnerAdvanced<string>> ("cmbPackageStatus");

			lblScanTitle.pText = psTitleText;

			if (!pbLoginScan) {
				// Flattens the package units of all orders into one list, so a barcode matches if
				// it belongs to any of them.
				pxlPackageUnits = pxlOrders.SelectMany (o => o.pxlPackageUnits).ToList ();
				pi4PackageCount = pxlPackageUnits != null ? pxlPackageUnits.Count : 0;

				// For example, 3 collected barcodes out of 10 package units gives "3
				// <ScanPackageText1> 10 <ScanPackageText2> <ScanPackageText3>".
				ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes ("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes ("ScanPackageText2") + " " + GetRes ("ScanPackageText3");
				// Offers every position status code except key "-1", showing its abbreviation and
				// storing its key. The selected key is stamped on each new CBarcode.
				cmbPackageStatus.Fill (DatabaseLib.CStatusCode.pdicPositionStatusCodes.Where (c => c.Key != "-1") .Select (SC => new PISpinnerAdvancedItem<string> (SC.Value.psAbbreviation, SC.Key)).ToList());
				cmbPackageStatus.pSelectedValue = DatabaseLib.CStatusCode.pi4PackageUnitStatusOk;
			} else {
				ordersScanText.pbVisible = false;
				cmbPackageStatus.pbVisible = false;
			}

			buttonStop = GetControl<PIButton>("buttonStop");
			buttonStop.Click += delegate {
				PIWaitingBox.Show (this, new Thread (delegate() {
					if (!pbLoginScan) {
						foreach (CBarcode barc in m_pxlBarcodes) {
							// A barcode is added to both application lists only when no entry with
							// the same psBarcode exists yet. When the list is empty, every barcode
							// goes in unchecked.
							if (Application.pNormalBarcodeScanned == null || Application.pNormalBarcodeScanned.Count == 0) {
								Application.pNormalBarcodeScanned.Add (barc);
								Application.pScannedBarcodes.Add (barc.psBarcode);
							} else if (!Application.pNormalBarcodeScanned.Any (b => b.psBarcode == barc.psBarcode)) {
								Application.pNormalBarcodeScanned.Add (barc);
								Application.pScannedBarcodes.Add (barc.psBarcode);
							}
						}
					}
					BarcodeReadingFinish (m_pxlBarcodes);

				}));

			};

			btnClose = GetControl<PIButton> ("btnClose");
			// Asks for confirmation. OK closes the form without calling BarcodeReadingFinish;
			// Cancel only closes the alert.
			btnClose.Click+= (sender, e) => {
				StandardAlertBox(GetRes("LoadingScanChangeTitle"), 
					GetRes("LoadingScanChangeText"), 
					PIAlertBox.EAlertBoxButtons.OKCancel,
					PIAlertBox.EDialogIcons.Question,
					args =>
					{
						if(args.peButton == PIAlertBox.EAlertBoxButtons.OK)
						{
							Close(true);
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
			UpdateGUI (new CBarcode () { psBarcode = sBarcode, pbFound = true, ptScanTime = DateTime.Now, psStatusCode = cmbPackageStatus.pSelectedValue});
		}

		public static string GetRes(string res)
		{
			return new PIResourceStrings ().GetStringResource (res);
		}

		private static void UpdateGUI(CBarcode barcode)
		{
			pInstance.RunOnUiThread(() =>
				{
				PIButton lastBarcodeButton = pInstance.GetControl<PIButton>("btnLastBarcode");

					// Repeats are detected by string equality of psBarcode. A repeat changes only
					// the button and is not collected again.
					if(m_lAlreadyScanned.Contains(barcode.psBarcode))
					{
						lastBarcodeButton.pText = GetRes("Barcode_AllReadyScanned");
						lastBarcodeButton.SetBackgroundColor (Color.Red);
						lastBarcodeButton.SetBackgroundAlpha (190);
					}
					else
					{
						lastBarcodeButton.pText = barcode.psBarcode;
						// The button turns green before the package check, so an unknown barcode
						// also shows green behind the alert.
						lastBarcodeButton.SetBackgroundColor (Color.Green);
						lastBarcodeButton.SetBackgroundAlpha (190);

						// Login mode does not record the barcode in m_lAlreadyScanned, so the same
						// code is accepted again on the next scan.
						if(pbLoginScan == true)
						{
							m_pxlBarcodes.Add(barcode);
							pInstance.BarcodeReadingFinish(m_pxlBarcodes);
							return;
						}
						// Only barcodes of the orders' package units are collected. They also go
						// into m_lAlreadyScanned, so a second scan shows red.
						if(pxlPackageUnits.Any(p => p.psBarcode == barcode.psBarcode))
						{
							m_pxlBarcodes.Add(barcode);
							m_lAlreadyScanned.Add(barcode.psBarcode);

							ordersScanText.pText = m_pxlBarcodes.Count + " " + GetRes("ScanPackageText1") + " " + pi4PackageCount + " " + GetRes("ScanPackageText2") + " " + GetRes("ScanPackageText3");
							barcode.pbFound = true;
						}
						else
						{
							pInstance.StandardAlertBox(GetRes("OrderScanAddPackageLabel"), 
								GetRes("OrderScanAddPackageFirst") + " " + barcode.psBarcode + "\n" + GetRes("OrderScanAddPackageSecond"),
							PIAlertBox.EAlertBoxButtons.OK,
							PIAlertBox.EDialogIcons.Exclamation,
							args =>
							{
								// Confirming marks the unknown barcode as scanned, so rescanning
								// it shows the red message instead of this alert. It is never
								// added to m_pxlBarcodes.
								if(args.peButton == PIAlertBox.EAlertBoxButtons.OK)
								{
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
