/*
 * Builds the signature tab of the order-detail form for one order (pSingleOrder) or several
 * (pxlOrder). InitTabMessagePageThree prepares the signer combo box, the receipt-type spinner
 * cmbQuittung and the save button, and restores an earlier choice for read-only or saved orders.
 * The save button can first show a handling-instruction alert, then calls OpenSigDialog.
 * OpenSigDialog checks the signer, sets pbSignatureBon on every order from the spinner value and
 * branches to the on-device signature view, a rendered watermark image, a photo capture or a
 * direct save, then writes all orders to the database. ShowSignatureViewSpecial and
 * CreateWaterMarkAndSave assemble multi-line caption text from the signer, status, package counts
 * and order numbers.
 */
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Net;

using GUILayer;

using DatabaseLib;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
	public partial class frmOrderDetail : FormWithHeader
	{
		/// <summary>
		/// Builds the caption for the signature editor and opens frmSignature with the existing
		/// signature, the package items and all orders, with SignatureReadSpecial as the callback.
		/// </summary>
		void ShowSignatureViewSpecial(string ssigner)
		{
			Logging.AddMessage(new LogMessage (Logging.LogLevel.Debug, "Show signature view"));

			// A missing order or a null signature both become an empty string, so the editor never
			// receives null.
			string sSignature = pSingleOrder != null ? pSingleOrder.psSignature : "";
			if (sSignature == null)
				sSignature = "";

			string sCustomText1 = PIResourceStrings.GetStringResForLanguage("OrderDetail_Signatur", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode));
			string sCustomText2 = PIResourceStrings.GetStringResForLanguage("OrderDetail_StatusLabel", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode));
			string sStatus = "";

			// Pickup-sheet mode reads the selected code as a customer status, other modes as an
			// order status; an unknown code gives an empty description rather than an exception.
			if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
			{
				var status = CStatusCode.GetStatusForCodeWithLanguage (cmbStateNew.pSelectedValue, CStatusCode.EStatusType.CustomerStatus, CDriver.GetCurrentDriver ().GetCustomerLanguageCode);
				sStatus = status == null ? "" : status.psDescription;
			}
			else
			{
				var status = CStatusCode.GetStatusForCodeWithLanguage (cmbStateNew.pSelectedValue, CStatusCode.EStatusType.OrderStatus, CDriver.GetCurrentDriver ().GetCustomerLanguageCode);
				sStatus = status == null ? "" : status.psDescription;
			}


			string sOrderNr = "";
			// With several orders the references are joined: for references A and B the loop
			// builds "<label> A, B, " and the Substring drops the final ", ", giving "<label> A,
			// B".
			if (pxlOrder.Count > 1)
			{
				string orders = PIResourceStrings.GetStringResForLanguage("ShipingOrderNr", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode)) + " ";
				foreach (COrder order in pxlOrder)
				{
					orders += order.psReference + ", ";
				}
				orders = orders.Substring(0, orders.Length - 2);
				sOrderNr = orders;
			}
			else
			{
			
				sOrderNr = PIResourceStrings.GetStringResForLanguage("ShipingOrderNr", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode)) + " " + pSingleOrder.psReference;
			}

			string CustomerOrderNr = "";
			// The customer order number is only filled for one customer setting and only when a
			// single order is shown; otherwise it stays empty.
			if (Application.peCustomerSetting == Application.ECustomerSetting.VELROREX && pSingleOrder != null)
			{
				CustomerOrderNr = PIResourceStrings.GetStringResForLanguage("SignatureCustomerOrderLabelVelrorex", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode)) + " " + pSingleOrder.psReference;
			}

			string NrPackages = "";


			// Counting runs inside a try so a failure only blanks the package line; the rest of
			// the caption is still built and the editor still opens.
			try 
			{
				if (pxlOrder.Count > 1)
				{
					int totalPackageCount = 0;
					int totalScannedPackageCount = 0;
					foreach (COrder order in pxlOrder)
					{
						if (order.pxlPositions != null)
						{
							foreach (CPosition position in order.pxlPositions)
							{
								foreach (CPackageUnit packageUnit in position.pxlPackageUnits)
								{
									if (packageUnit.pbStatusExists)
									{
											// A package unit counts as scanned when at least one
											// of its status entries has a code other than the
											// missing status; statuses [missing, loaded] count,
											// [missing] alone does not.
											if (packageUnit.pxlStatus.Where(p => p.ps4StatusCode != CStatusCode.pi4PackageUnitStatusMissing).LastOrDefault() != null)
												totalScannedPackageCount++;
									}
								}
							}
						}
						// For several orders the total is the sum of each order's pi4Units, while
						// the single-order branch below uses pi4PackageUnitCounts.
						totalPackageCount += order.pi4Units;
					}
					// Result has the form "<label>: scanned / total", for example "<label>: 3 /
					// 5".
					NrPackages = GetRes("OrderDetail_MorePackages") + ": " + totalScannedPackageCount.ToString() + " / " +  totalPackageCount.ToString();
				}
				else
				{
					int totalPackageCount = 0;
					int totalScannedPackageCount = 0;
					if (pSingleOrder.pxlPositions != null)
					{
						foreach (CPosition position in pSingleOrder.pxlPositions)
						{
							foreach (CPackageUnit packageUnit in position.pxlPackageUnits)
							{
								if (packageUnit.pbStatusExists)
								{
										if (packageUnit.pxlStatus.Where(p => p.ps4StatusCode != CStatusCode.pi4PackageUnitStatusMissing).LastOrDefault() != null)
											totalScannedPackageCount++;
								}
							}
						}
					}
					totalPackageCount += pSingleOrder.pi4PackageUnitCounts;

					// This customer setting takes the label in the customer's language; every
					// other setting uses GetRes.
					if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
					{
						NrPackages = PIResourceStrings.GetStringResForLanguage("OrderDetail_MorePackages", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode)) + ": " + totalScannedPackageCount.ToString() +  " / "  + totalPackageCount.ToString() ;
					}
					else
					{
						NrPackages = GetRes("OrderDetail_MorePackages") + ": " + totalScannedPackageCount.ToString() +  " / "  + totalPackageCount.ToString() ;
					}
				}
			} 
			catch (Exception ex) 
			{
				NrPackages ="";
				Logging.AddMessage(new LogMessage (Logging.LogLevel.Error, "Exception package counts:" + ex.StackTrace));
			}



			// The lines are separated by "\n". VELROREX appends the customer order number last.
			// OBVOVIO puts it before the order number. CustomerOrderNr is filled only for
			// VELROREX, so OBVOVIO gets an empty line in that position.
			string sCustomText = sCustomText1 + " " + ssigner + "\n" + sCustomText2 + " " + sStatus + "\n" + NrPackages + "\n" + sOrderNr;

			// The three branches differ only in where CustomerOrderNr appears, which changes the
			// order of the last two caption lines.
			if(Application.peCustomerSetting == Application.ECustomerSetting.VELROREX)
				sCustomText = sCustomText1 + " " + ssigner + "\n" + sCustomText2 + " " + sStatus + "\n" + NrPackages + "\n" + sOrderNr + "\n" + CustomerOrderNr;
			else if(Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
				sCustomText = sCustomText1 + " " + ssigner + "\n" + sCustomText2 + " " + sStatus + "\n" + NrPackages + "\n" + CustomerOrderNr + "\n" + sOrderNr;
			else
				sCustomText = sCustomText1 + " " + ssigner + "\n" + sCustomText2 + " " + sStatus + "\n" + NrPackages + "\n" + sOrderNr;
	
			frmSignature.EditSignature(this, sSignature, sCustomText, SignatureReadSpecial, lstPackageItems, pxlOrder);
		}

		/// <summary>
		/// Prepares the signature page. The first call, detected by btnSaveSignature still being
		/// null, fills the signer list and attaches the save handler once; later calls only hide
		/// the photo, save and cancel buttons and reload the signer text.
		/// </summary>
		public void InitTabMessagePageThree()
		{
			PIWaitingBox.Close ();
			lstPositions.ItemClicked -= lstPositions_ItemClicked;
			layoutBarcodes.pbVisible = false;

			lstPositions.pbVisible = false;

			if (btnSaveSignature == null)
			{
				btnSaveSignature=GetControl<PIButton> ("btnSave2") as PIButton;
		
				List<PIAutoCompleteItem<string>> items = new List<PIAutoCompleteItem<string>> ();
				cmbSignature.SetOnTextInputAction (TextInputAction);
				// An empty box label falls back to the first order's stored signer text, so a
				// signer saved earlier reappears.
				cmbSignature.SetTextInput(cmbSignature.GetBoxLabel () == "" ? pxlOrder.FirstOrDefault ().psSignatureAsText : cmbSignature.GetBoxLabel ());
				// The hint entry carries value "-1", which OpenSigDialog reads as "no signer
				// picked from the list"; known signers follow with values "0", "1", ... in list
				// order.
				items.Add (new PIAutoCompleteItem<string> (GetRes ("OrderDetail_SignaturHint"), "-1"));

				int counter = 0;
				if (pSingleOrder != null) {
					if (pSingleOrder.pxlSignersForAddress != null)
					{
						foreach (var v in pSingleOrder.pxlSignersForAddress) {
							items.Add (new PIAutoCompleteItem<string> (v.SignerName, counter.ToString ()));
							counter++;
						}
					}
				}	
			
				// The hint entry is always added, so the list is never empty here and Fill always
				// runs.
				if (items.Count > 0)
					cmbSignature.Fill (items);
			
				btnSaveSignature.Click += (object a, EventArgs b) => {

					// Debounces the button: a second tap within 1000 ms of the last accepted one,
					// measured with ElapsedRealtime, is ignored.
					if (SystemClock.ElapsedRealtime () - mLastSignatureClickTime < 1000) {
						return;
					}
					mLastSignatureClickTime = SystemClock.ElapsedRealtime ();

						if (generalSetting.pdxlMultiSetting.ContainsKey ("ShowHandlingInstructionOnSignature"))
						{
							if (!string.IsNullOrEmpty (generalSetting.pdxlMultiSetting.TryGetValue ("ShowHandlingInstructionOnSignature"))) {

								// The setting holds comma-separated instruction codes; empty
								// entries are dropped, so "A1,,B2" yields ["A1", "B2"].
								List<string> instructionCodes = (from x
									in generalSetting.pdxlMultiSetting.TryGetValue ("ShowHandlingInstructionOnSignature").Split (new string[] { ",", }, StringSplitOptions.RemoveEmptyEntries)
									select x).ToList<string> ();

								bool found = false;
								CInstruction foundInstruction = null;
								// A single order is searched directly; otherwise the instructions
								// of all orders are gathered in order, and in both cases the first
								// instruction whose code is listed wins.
								if (pSingleOrder != null) {
									foreach (var v in pSingleOrder.pxlInstructions) {
										if (instructionCodes.Contains (v.psCode)) {
											foundInstruction = v;
											found = true;
											break;
										}
									}
								} else if(pxlOrder != null) {

									List<CInstruction> lstInstructions = new List<CInstruction> ();
									foreach (COrder o in pxlOrder) {

										if (o.pxlInstructions != null && o.pxlInstructions.Count > 0) {
											foreach (CInstruction v in o.pxlInstructions) {
												lstInstructions.Add (v);
											}
						
										}

									}

									foreach (var v in lstInstructions) {
										
										if (instructionCodes.Contains (v.psCode)) {
											foundInstruction = v;
											found = true;
											break;
										}
									}
								}

								if (found) {
									StringBuilder sbInstruction = new StringBuilder ();
									// The alert is shown only when the matched instruction has
									// handling instructions. If it has none, the signature dialog
									// opens directly.
									if (foundInstruction.pHandlingInstractions != null)
									{
										sbInstruction.Append(foundInstruction.psCode + " " + foundInstruction.psText );
										// The dialog opens only when the driver answers YES; NO
										// closes the alert and the signature step does not start.
										StandardAlertBox (GetRes ("HandlingInstructionTitle"), sbInstruction.ToString (), PIAlertBox.EAlertBoxButtons.YESNO, PIAlertBox.EDialogIcons.Information,
											(args) => {
												if (args.peButton == PIAlertBox.EAlertBoxButtons.YES) {
													PIAlertBox.Close ();
													OpenSigDialog ();
												}
											}, -1);
										// Returning here keeps OpenSigDialog from also running
										// immediately below while the alert is still open.
										return;
									}
									OpenSigDialog ();
								} else {
									OpenSigDialog ();
									return;
								}
							}
							else
							{
								OpenSigDialog ();
								return;
							}
						}
						else 
						{
							OpenSigDialog ();
						}
				};
			}
			else
			{
				btnPhoto.pbVisibleNormal = false;
				btnSave.pbVisibleNormal = false;
				btnCancel.pbVisibleNormal = false;
				cmbSignature.SetTextInput(cmbSignature.GetBoxLabel () == "" ? pxlOrder.FirstOrDefault ().psSignatureAsText : (cmbSignature.GetBoxLabel() == GetRes("OrderDetail_SignaturHint")) ? "":cmbSignature.GetBoxLabel());
			}

			// The multi-order branch takes its texts and saved state from the first order in the
			// list.
			if (pxlOrder.Count > 1) {

				COrder firstOrder = pxlOrder.FirstOrDefault ();

				txtInfo.pHtmlText = firstOrder.GetShortStringForSignatur ();
				if (firstOrder.peOrderType == COrder.EOrderType.Pickup && !setting.pbPickupPVSignatory
				   && !setting.pbPickupPVSignature) {
					// A pickup with neither the signatory nor the signature setting enabled is
					// saved at once with the current signer text, skipping the selection page.
					SaveAndClose (cmbSignature.GetBoxLabel ());
				} else {
					tabMessage.pi4ActivePage = 1;

					// Spinner keys: -1 means nothing chosen, 1 on device, 2 on paper, 3 on paper
					// with photo; OpenSigDialog branches on these numbers.
					Dictionary<int, string> dict = new Dictionary<int, string> ();
					dict.Add (-1, "- " + GetRes ("PleaseSelect") + " -");
					dict.Add (1, GetRes ("SignatureOnDevice"));


                    bool showOnPaper = true;
                    bool showPaperWithPhoto = true;

                    // A missing or empty setting keeps the default true; a value of "1" shows the
                    // paper option and any other value hides it.
                    if (generalSetting.pdxlMultiSetting.ContainsKey("ShowSignatureOnPaper") && !string.IsNullOrEmpty(generalSetting.pdxlMultiSetting.TryGetValue("ShowSignatureOnPaper")))
                        showOnPaper = generalSetting.pdxlMultiSetting.TryGetValue("ShowSignatureOnPaper") == "1" ? true : false;

                    if (generalSetting.pdxlMultiSetting.ContainsKey("ShowSignatureOnPaperWithPhoto") && !string.IsNullOrEmpty(generalSetting.pdxlMultiSetting.TryGetValue("ShowSignatureOnPaperWithPhoto")))
                        showPaperWithPhoto = generalSetting.pdxlMultiSetting.TryGetValue("ShowSignatureOnPaperWithPhoto") == "1" ? true : false;

                    if (showOnPaper)
                        dict.Add(2, GetRes("SignatureOnPaper"));

                    // The photo option also needs pbOpenPhotoOnRecipSignature, whatever the
                    // setting says.
                    if (showPaperWithPhoto && generalSetting.pbOpenPhotoOnRecipSignature)
						dict.Add (3, GetRes ("SignatureOnPaperWithPhoto"));

					cmbQuittung.Fill (dict.Select (Code =>
					new PISpinnerAdvancedItem<int> (Code.Value, Code.Key)).ToList ());
					// On-device signing is preselected, which also leaves the save button enabled.
					cmbQuittung.pSelectedValue = 1;
					// Choosing the "please select" entry disables saving; any other value enables
					// it again.
					cmbQuittung.ValueChanged += (object a, EventArgs b) => {
						if (cmbQuittung.pSelectedValue == -1) {
							this.btnSaveSignature.pbEnabled = false;
						}
						else
						{
							this.btnSaveSignature.pbEnabled = true;
						}
					};


					// Read-only and saved orders restore their earlier choice: pbSignatureBon
					// false gives 0, true with a stored paper image gives 3, true without one
					// gives 2. Key 0 is not among the spinner entries.
					if (firstOrder.pbReadOnly) {
						cmbQuittung.pSelectedValue = firstOrder.pbSignatureBon ? ((!String.IsNullOrEmpty (firstOrder.psSignaturePaperImage)) ? 3 : 2) : 0;
						// With the photo variant the preview button is shown and the other two
						// buttons shrink from weight 5 to 4 to leave it room.
						if (cmbQuittung.pSelectedValue == 3) {
							btnSignaturePhotoPreview.pbVisible = true;
							btnCancelSignature.SetWeight (4);
							btnSaveSignature.SetWeight (4);
						} else {
							btnSignaturePhotoPreview.pbVisible = false;
							btnCancelSignature.SetWeight (5);
							btnSaveSignature.SetWeight (5);
						}
					} else if (firstOrder.pbSaved) {
						cmbQuittung.pSelectedValue = firstOrder.pbSignatureBon ? ((!String.IsNullOrEmpty (firstOrder.psSignaturePaperImage)) ? 3 : 2) : 0;
						if (cmbQuittung.pSelectedValue == 3) {
							btnSignaturePhotoPreview.pbVisible = true;
							btnCancelSignature.SetWeight (4);
							btnSaveSignature.SetWeight (4);
						} else {
							btnSignaturePhotoPreview.pbVisible = false;
							btnCancelSignature.SetWeight (5);
							btnSaveSignature.SetWeight (5);
						}
					}

					tabMessage.pi4ActivePage = 1;
				}
			} 
			else
			{
				// Same early save as in the multi-order branch, but it returns before any page or
				// spinner setup.
				if(this.pSingleOrder.peOrderType == COrder.EOrderType.Pickup && !setting.pbPickupPVSignatory
				   && !setting.pbPickupPVSignature)
				{
					SaveAndClose(cmbSignature.GetBoxLabel());
					return;
				}
				txtInfo.pHtmlText = this.pSingleOrder.GetShortStringForSignatur();
				tabMessage.pi4ActivePage = 1;
				// Sets the selected text as well as the box label, with the same fallback to the
				// first order's stored signer text.
				cmbSignature.pSelectedValueText = cmbSignature.GetBoxLabel () == "" ? pxlOrder.FirstOrDefault ().psSignatureAsText : cmbSignature.GetBoxLabel();

				Dictionary<int, string> dict = new Dictionary<int, string>();
				dict.Add(-1, "- " + GetRes("PleaseSelect") + " -");
				dict.Add(1, GetRes("SignatureOnDevice"));

                bool showOnPaper = true;
                bool showPaperWithPhoto = true;

                if (generalSetting.pdxlMultiSetting.ContainsKey("ShowSignatureOnPaper") && !string.IsNullOrEmpty(generalSetting.pdxlMultiSetting.TryGetValue("ShowSignatureOnPaper")))
                    showOnPaper = generalSetting.pdxlMultiSetting.TryGetValue("ShowSignatureOnPaper") == "1" ? true : false;

                if (generalSetting.pdxlMultiSetting.ContainsKey("ShowSignatureOnPaperWithPhoto") && !string.IsNullOrEmpty(generalSetting.pdxlMultiSetting.TryGetValue("ShowSignatureOnPaperWithPhoto")))
                    showPaperWithPhoto = generalSetting.pdxlMultiSetting.TryGetValue("ShowSignatureOnPaperWithPhoto") == "1" ? true : false;

                if (showOnPaper)
                    dict.Add(2, GetRes("SignatureOnPaper"));

                if (showPaperWithPhoto && generalSetting.pbOpenPhotoOnRecipSignature)
					dict.Add(3, GetRes("SignatureOnPaperWithPhoto"));
				cmbQuittung.Fill(dict.Select(Code=>
					new PISpinnerAdvancedItem<int>(Code.Value, Code.Key)).ToList());
				cmbQuittung.pSelectedValue = 1;
				
				cmbQuittung.ValueChanged+=delegate(object a, EventArgs b) {

					if (cmbQuittung.pSelectedValue == -1) {
						this.btnSaveSignature.pbEnabled = false;
					}
					else
					{
						this.btnSaveSignature.pbEnabled = true;
					}
				};
				if (this.pSingleOrder.pbReadOnly) {
					cmbQuittung.pSelectedValue = this.pSingleOrder.pbSignatureBon ? ((!String.IsNullOrEmpty (this.pSingleOrder.psSignaturePaperImage))? 3 : 2) : 0;
					if (cmbQuittung.pSelectedValue == 3) {
						btnSignaturePhotoPreview.pbVisible = true;
						btnCancelSignature.SetWeight (4);
						btnSaveSignature.SetWeight (4);
					} else {
						btnSignaturePhotoPreview.pbVisible = false;
						btnCancelSignature.SetWeight (5);
						btnSaveSignature.SetWeight (5);
					}
				} else if (this.pSingleOrder.pbSaved) {
					cmbQuittung.pSelectedValue = this.pSingleOrder.pbSignatureBon ? ((!String.IsNullOrEmpty (this.pSingleOrder.psSignaturePaperImage))? 3 : 2) : 0;
					if (cmbQuittung.pSelectedValue == 3) {
						btnSignaturePhotoPreview.pbVisible = true;
						btnCancelSignature.SetWeight (4);
						btnSaveSignature.SetWeight (4);
					} else {
						btnSignaturePhotoPreview.pbVisible = false;
						btnCancelSignature.SetWeight (5);
						btnSaveSignature.SetWeight (5);
					}
				}
		
				tabMessage.pi4ActivePage = 1;

				// Only the single-order branch also switches the outer tab control to its first
				// page.
				m_tabControl.pi4ActivePage = 0;
			}
		}

		/// <summary>
		/// Runs the chosen signature path after the signer check, then stores all orders under a
		/// database lock.
		/// </summary>
		void OpenSigDialog ()
		{
			string selectedSignature = cmbSignature.GetBoxLabel ();
			// When no list entry was picked, the signer is missing if the box is empty or still
			// shows the selected entry's text, such as the hint; a name typed into the box is
			// accepted.
			if (cmbSignature.pSelectedValue == "-1") {
				if (String.IsNullOrEmpty (selectedSignature) || selectedSignature == cmbSignature.pSelectedValueText) {
					m_bSignatureRecorded = false;
					Logging.AddMessage (new LogMessage (Logging.LogLevel.Debug, "Quittinggeber is missing"));
					ShowWarning (GetRes ("MissingDocTitle"), GetRes ("MissingDocText"));
					return;
				}
			}

			m_bSignatureRecorded = true;
			// Pickup-sheet mode only tells on-device signing apart from everything else: any other
			// spinner value marks the orders as signed on paper and saves directly, without a
			// watermark or photo.
			if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet) {
				tabMessage.pi4ActivePage = 0;

				if (cmbQuittung.pSelectedValue == 1) {
					foreach (COrder o in pxlOrder) {
						o.pbSignatureBon = false;

					}

					ShowSignatureView (cmbSignature.GetBoxLabel ());
				} else {
					foreach (COrder o in pxlOrder) {

						o.pbSignatureBon = true;

					}

					SaveAndClose (cmbSignature.GetBoxLabel ());
				}
			} else {
				if (cmbQuittung.pSelectedValue == 1) {
					foreach (COrder o in pxlOrder) {

						o.pbSignatureBon = false;

					}
					ShowSignatureView (cmbSignature.GetBoxLabel ());
				} 
				else if (cmbQuittung.pSelectedValue == 2) {
					foreach (COrder o in pxlOrder) {

						o.pbSignatureBon = true;

					}
					CreateWaterMarkAndSave (cmbSignature.GetBoxLabel ());
					SaveAndClose (cmbSignature.GetBoxLabel ());
				} 
				else if (cmbQuittung.pSelectedValue == 3)
				{
					foreach (COrder o in pxlOrder) {
						
						o.pbSignatureBon = true;
						
					}

					// A photo already taken is reused and the orders are saved; otherwise the
					// camera is started for the first order.
					if (isSignaturePictureAvailable)
					{
						SaveAndClose (cmbSignature.GetBoxLabel ());
					}
					else
					{
						CapturePhoto (pxlOrder.FirstOrDefault ());
					}


				}
				else {

					// Any other value, such as 0 restored for a saved order or -1, also marks the
					// orders as signed on paper and saves.
					foreach (COrder o in pxlOrder) {

						o.pbSignatureBon = true;

					}


					SaveAndClose (cmbSignature.GetBoxLabel ());
				}
			}

			// DB Update!!
			using (CSQL.LockDb ()) {
				// Runs after every branch above, so the pbSignatureBon flags just set reach the
				// database for all orders; only the missing-signer return skips it.
				Logging.AddMessage (new LogMessage (Logging.LogLevel.Debug, "DB Update all orders"));
				if (pxlOrder != null) {
					CSQL.pDBLocked.UpdateAll (pxlOrder, true);
				}
			}
		}

		/// <summary>
		/// Renders a signature image offscreen with PIAutoSignature from signer, status, order
		/// numbers, address and package items, saves it to external storage and records its path on
		/// every order.
		/// </summary>
		private void CreateWaterMarkAndSave(string ssigner)
		{
			Logging.AddMessage (new LogMessage (Logging.LogLevel.Debug, "Create water amrk"));

			string sSignature = pSingleOrder != null ? pSingleOrder.psSignature : "";

			string sCustomText1 = PIResourceStrings.GetStringResForLanguage("OrderDetail_Signatur", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode));
			string sCustomText2 = PIResourceStrings.GetStringResForLanguage("OrderDetail_StatusLabel", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode));
			string sStatus = "";

			if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
			{
				var status = CStatusCode.GetStatusForCodeWithLanguage (cmbStateNew.pSelectedValue, CStatusCode.EStatusType.CustomerStatus, CDriver.GetCurrentDriver ().GetCustomerLanguageCode);
				sStatus = status == null ? "" : status.psDescription;
			}
			else
			{
				var status = CStatusCode.GetStatusForCodeWithLanguage (cmbStateNew.pSelectedValue, CStatusCode.EStatusType.OrderStatus, CDriver.GetCurrentDriver ().GetCustomerLanguageCode);
				sStatus = status == null ? "" : status.psDescription;
			}


			string sOrderNr = "";
			if (pxlOrder.Count > 1)
			{
				string orders = PIResourceStrings.GetStringResForLanguage("ShipingOrderNr", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode)) + " ";
				foreach (COrder order in pxlOrder)
				{
					// Unlike the caption in ShowSignatureViewSpecial, the order numbers here are
					// the server ids, and no package count line is added, so the text has exactly
					// three lines.
					orders += order.pi4OIdServer + ", ";
				}
				orders = orders.Substring(0, orders.Length - 2);
				sOrderNr = orders;
			}
			else
			{

				sOrderNr = PIResourceStrings.GetStringResForLanguage("ShipingOrderNr", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode)) + " " + pSingleOrder.pi4OIdServer;
			}
						
			string sCustomText = sCustomText1 + " " + ssigner + "\n" + sCustomText2 + " " + sStatus + "\n" +  sOrderNr ;

			List<GUILayer.PackageItemValues> lstGuiPackageItems = new List<GUILayer.PackageItemValues> ();

			// The signature view is built on a fresh View using the last created form's
			// application context rather than a view shown on screen.
			GUILayer.PIAutoSignature autosig = new PIAutoSignature (this, new View(PIActivity.pLastCreatedForm.ApplicationContext));
			if (pSingleOrder != null) {
				CAddress address;
				// Shipments print the recipient address, every other order type the sender
				// address; the third line is the current date in the resource date format.
				if (pSingleOrder.peOrderType == COrder.EOrderType.Shipment)
					address = pSingleOrder.pRecipientAddress;
				else
					address = pSingleOrder.pSenderAddress;

				List<string> customerAdress = new List<string> ();
				customerAdress.Add (address.psName1 + ", " + address.psCountry);
				customerAdress.Add (address.psStreet1 + " " + address.psZip + " " + address.psCity);
				customerAdress.Add (GetRes("OrderReceivedDate") + " " + System.DateTime.Now.ToString(GetRes("Message_DateFormat")));
				autosig.pxlOrdersText = customerAdress;
			}

			// The caption is split back into its lines; each of the three custom text slots takes
			// one line, and missing lines become empty strings.
			string[] strings = sCustomText.Split ('\n');
			autosig.psCustomText1=strings.Length > 0 ? strings [0] : "";
			autosig.psCustomText2=strings.Length > 1 ? strings [1] : "";
			autosig.psCustomText3=strings.Length > 2 ? strings [2] : "";
			autosig.languageCode= CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode);

			foreach (var v in lstPackageItems)
			{
				lstGuiPackageItems.Add (new GUILayer.PackageItemValues (v.pTyp, v.pAnzahl, v.pZurueck, v.pNichtTausch, v.pTauschStatus));
			}
			
			autosig.psCustomPackageItems = lstGuiPackageItems;

			var initialBitmap = autosig.pBitmap;
			// The bitmap is read again after RepaintSignature so the saved image contains the
			// texts and package items set above.
			autosig.RepaintSignature ();
			Android.Graphics.Bitmap bitmap = autosig.pBitmap;
			string fname = "";
			string directory=Android.OS.Environment.ExternalStorageDirectory.AbsolutePath;
			var general = CDriver.GetCurrentDriver ().pGeneralSettings;
			// The file name returned by the save is written to every order, and each order is
			// updated in the database under its own lock.
			fname = GUILayer.PIDevice.SaveSignatureScreenshotToDevice(bitmap,directory);
			foreach(var o in pxlOrder)
			{
				o.psSignatureMediaImagePath = fname;
				using (CSQL.LockDb ()) {
					CSQL.pDBLocked.Update (o);
				}
			}


			// Views are disposed only after the bitmap has been saved to the device.
			autosig.DisposeAllViews ();
		}
	}
}
