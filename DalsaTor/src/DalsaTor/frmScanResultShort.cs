/*
 * Shows which package units of a set of orders were not found among the scanned loading barcodes,
 * lets the user rescan, choose a shipment status, and then finish every order.
 * ShowScannedBarcodesForm fills the static loading-barcode list and the orders, package units and
 * scanned barcodes before calling Show, and InitForm depends on all of them. InitForm wires the
 * buttons, builds the status spinner through FillStatusCmbNew, SetCustomerShipmentStatusNew and
 * Fill, and builds the not-scanned list through UpdateScanView. A rescan opens frmBarcode, whose
 * BarcodeReadingFinish callback rebuilds the list. Confirming moves the view switcher to the
 * finish page, where accepting writes one status per package unit and one per order on a
 * background thread. The static notScannedBarcodes list is shared between all instances and is
 * read again when statuses are written.
 */
using System;
using System.Linq;
using GUILayer;
using DatabaseLib;
using Android.Views;
using ThreadInterface;
using System.Collections.Generic;
using System.Threading;
using Fennenix.Mobil.BaseLib;
using Android.Widget;
using System.Drawing;
using Android.OS;
using Android.Provider;

namespace DalsaTor
{
	/// <summary>
	/// Compares the expected package units with the barcodes actually scanned, then stores the
	/// spinner's chosen status for each order.
	/// </summary>
	public class frmScanResultShort : PIForm
	{
		/// <summary>
		/// Buttons of both view-switcher pages: the scan summary page and the finish page that
		/// follows it.
		/// </summary>
		PIButton
			btnOk,
			btnEndOrderCancel,
			btnEndOrderAccept,
			btnCancel,
			btnSaveStep;
		/// <summary>
		/// Holds one CScanResultShortItem for each expected barcode that is missing from the latest
		/// scan.
		/// </summary>
		PIListView lstNotScanned;
		/// <summary>
		/// Context order passed to ShowScannedBarcodesForm; imgScanIcon_Click resets it to null.
		/// </summary>
		COrder m_order = null;
		string m_sBarcodeList;
		List<CScanResultShortItem> m_lItems = null;
		PILabel lblInfo, lblCurrentScan;
		PIButton imgScanIcon;
		/// <summary>
		/// True when ShowScannedBarcodesForm received a non-null Context order.
		/// </summary>
		bool m_bContextSet = false;
		List<COrder> orders, checkedSelectedOrders, m_orders;
		/// <summary>
		/// holds all loading barcodes with scan status
		/// </summary>
		public static List<PIListView> barcodeViews;
		/// <summary>
		/// holds all loading Barcodes without scan status
		/// </summary>
		public static List<CBarcode> m_pxlLoadingBarcodes;
		/// <summary>
		/// Multi-level status spinner; its pSelectedValue becomes the status code of every order in
		/// SetOrderStatus.
		/// </summary>
		MultiSpinner cmbStateNew;
		/// <summary>
		/// creates an instance of frmScanResultShort which will match all loading barcodes with the order barcodes 
		/// and displays the result in an page carousel
		/// </summary>
		/// <returns>The scanned barcodes form.</returns>
		/// <param name="parent">Parent.</param>
		/// <param name="pxlBarcodes">Loading barcodes</param>
		/// <param name="scanLoadingBarcodes">Barcodes to match loading barcodes</param>
		/// <param name="orderList">Order barcodes to match loading barcodes</param>
		/// <param name="Context">Context.</param>
		public static frmScanResultShort ShowScannedBarcodesForm(PIForm parent, List<CBarcode> pxlBarcodes, List<string> scanLoadingBarcodes, List<COrder> orderList, COrder Context = null)
		{
			// Resets the shared static list so that barcodes missing from an earlier instance do
			// not carry over into this one.
			notScannedBarcodes = new List<string>();
			List<string> s = new List<string>();
			frmScanResultShort lvr = (frmScanResultShort)parent.CreateForm(typeof(frmScanResultShort));
			lvr.pxlOrders = orderList;
			lvr.scannedLoadingBarcodes = scanLoadingBarcodes;
			// Static, so every call replaces the loading barcodes that fillBarcodeList later
			// shows.
			m_pxlLoadingBarcodes = pxlBarcodes;
			foreach (CBarcode b in m_pxlLoadingBarcodes)
			{
				s.Add(b.psBarcode);
			}
			List<CPackageUnit> pxlOrderPU = new List<CPackageUnit>();
			// Flattens the package units of all orders; for example, two orders with 2 and 3 units
			// give 5 entries. Every order needs a non-null pxlPackageUnits list here.
			foreach (CPackageUnit pu in lvr.pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList())
			{
				pxlOrderPU.Add(pu);
			}
			// A non-null list here means UpdateScanView skips its own fallback selection, so every
			// unit of every order counts as expected.
			lvr.pxlPackageUnits = pxlOrderPU;
			lvr.m_order = Context;
			lvr.Show(false);
			lvr.m_bContextSet = Context != null;
			return lvr;
		}


		/// <summary>
		/// Gives the base form the application-wide worker-thread list.
		/// </summary>
		public override List<IWorkerThread> AllApplicationWorkerThreads()
		{
			return Application.allWorkerThreads;
		}
		/// <summary>
		/// Registered as the MultiSpinner status-change callback; it rebuilds the items from
		/// pSortedPack, which FillStatusCmbNew must have set, and preselects the chosen code.
		/// </summary>
		private void StatusClickListener(CPIStatusCode key)
		{
			Dictionary<string, CPIStatusCode> statusDict = null;
			// Only the value "1" selects the text-input grouping; a missing key or any other value
			// uses the normal grouping.
			if (generalSetting.pdxlMultiSetting.ContainsKey("ShowStatusCodeTextInput") && generalSetting.pdxlMultiSetting.TryGetValue("ShowStatusCodeTextInput") == "1")
			{
				statusDict = StatusCodeGroup.GetStatusCodeGroupDictForText(pSortedPack);
			}
			else
			{
				statusDict = StatusCodeGroup.GetStatusCodeGroupDict(pSortedPack);
			}

			// Entries keyed "-1" are never offered as spinner items.
			Fill(statusDict.Where(c => c.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText, Code.Key, Code.Value.pbShowAsRoot)).ToList(), key.psStatusCode);

			// Static, so the spinner class sees the grouping that was built most recently by any
			// form.
			MultiSpinner.statusCodesDict = statusDict;
			// Keeps the remark that belongs to the chosen status entry.
			psStatusRemark = key.psRemark;
		}
		public override void InitForm()
		{
			// Both settings must be loaded before FillStatusCmbNew, which reads them; this needs
			// at least one order with a transport order.
			generalSetting = CDriver.GetCurrentDriver().pGeneralSettings;
			setting = pxlOrders.FirstOrDefault().pTransportOrder.pSetting;
			btnEndOrderCancel = GetControl<PIButton>("btnEndOrderCancel");
			btnEndOrderAccept = GetControl<PIButton>("btnEndOrderAccept");
			// On the finish page, cancelling only switches back to the summary page and keeps all
			// data.
			btnEndOrderCancel.Click += delegate
			{
				viewSwitcher.ShowPrevious();
			};
			btnEndOrderAccept.Click += btnEndOrderAccept_Click;
			// Static listener, so the form that initialised last receives the spinner's status
			// changes.
			MultiSpinner.OnStatusChangedClickListener = StatusClickListener;
			lblCurrentScan = GetControl<PILabel>("lblCurrentScan");
			// Temporary text; UpdateScanView later replaces it with the "scanned / expected"
			// count.
			lblCurrentScan.pText = pScannedCount;
			btnOk = GetControl<PIButton>("btnAccept");
			btnSaveStep = GetControl<PIButton>("btnSaveScan");
			btnSaveStep.Click += btnSaveStep_Click;
			viewSwitcher = GetControl<PIViewSwitcher>("viewSwitcher");
			// Looked up as a native view through the activity, because the spinner is a
			// MultiSpinner and not a wrapped control.
			cmbStateNew = (MultiSpinner)((Android.App.Activity)GetMForm()).FindViewById(PIResourceExternal.GetId("cmbStateNew"));
			// Needs cmbStateNew, setting and generalSetting to be assigned first.
			FillStatusCmbNew();
			btnCancel = GetControl<PIButton>("btnCancel");
			btnCancel.Click += delegate
			{
				// Ignores a second tap within 1000 ms; this timestamp is shared with the Ok and
				// save buttons.
				if (SystemClock.ElapsedRealtime() - mLastClickOrderTime < 1000)
					return;
				mLastClickOrderTime = SystemClock.ElapsedRealtime();
				StandardAlertBox("Scanübersicht beenden", "Wollen Sie die Scanübersicht beenden?\nAlle Änderungen werden verworfen.", PIAlertBox.EAlertBoxButtons.PIAlert_Ok | PIAlertBox.EAlertBoxButtons.PIAlert_Cancel, PIAlertBox.EDialogIcons.PIAlert_Warning, delegate (AlertBoxEventArgs args)
					{
						if (args.peButton == PIAlertBox.EAlertBoxButtons.PIAlert_Ok)
						{
							// Discarding means clearing the application-wide scan buffers before
							// the form closes without a result.
							Application.pBarcodeScanned.Clear();
							Application.pNormalBarcodeScanned.Clear();
							Close(false);
							PIAlertBox.Close();
						}
						else
						{
							PIAlertBox.Close();
						}

					});

			};
			btnOk.Click += btnOk_Click;


			lstNotScanned = GetControl<PIListView>("lstNotScanned");
			/// fills the list view of not scanned barcodes
			lstNotScanned.SetAdapterType(typeof(CBarcodeAdapter));
			fillBarcodeList();

		}
		/// <summary>
		/// Fill the drop down menu of the not executed step, if order or package unit one of this contains. (Example: picked If one order contains a package unit see "picked)
		/// </summary>
		/// <param name="xlContent">package unit of order as sender, forwarder or recipient</param>
		/// <param name="key">The key.</param>
		public void Fill(List<PISpinnerMultiItem<string>> xlContent, string key = "-1")
		{
			// Keeps the items that are shown so that other code can reach them later.
			pxlStatusCodeInCMBox = xlContent;
			// Detaches the old adapter before a new one is attached.
			cmbStateNew.Adapter = null;
			var adapter = new ArrayAdapter<PISpinnerMultiItem<string>>(((Android.Content.Context)PIActivity.pLastCreatedForm).ApplicationContext,
				PIResourceExternal.GetLayoutResource("spinnerview"), xlContent);

			adapter.SetDropDownViewResource(PIResourceExternal.GetLayoutResource("double_dropdownlist"));
			cmbStateNew.SetMulitAdapter(adapter);

			// Preselects only when key is not "-1" and an item has that internal value. For
			// example, key "20" with items "10" and "20" selects index 1; otherwise the spinner
			// keeps its default position.
			if (key != "-1" && xlContent.Where(s => s.poInternalValue == key).FirstOrDefault() != null)
			{
				int currentIndex = xlContent.IndexOf(xlContent.Where(s => s.poInternalValue == key).First());
				cmbStateNew.SetSelection(currentIndex);
			}

			// Tells the spinner to refresh its displayed selection and redraw.
			cmbStateNew.NotifySpinner();
			cmbStateNew.Invalidate();
		}

		private void FillStatusCmbNew()
		{
			// Marks that the status box has been filled at least once.
			fillStatusBox = true;
			cmbStateNew.Adapter = null;
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Fill status dropdown box"));
			// With no orders the spinner stays empty.
			if (pxlOrders != null && pxlOrders.Count() != 0)
			{
				string special = "";
				List<CStatusCodeRule> rulesS = null;
				List<string> availableStatusCodes = new List<string>();
				List<CStatusCode> availableCodes = null;
				var availableStatuses = new List<CStatusCode>();
				using (CSQL.LockDb())
				{
					// The last order's type chooses the rule set: Pickup rules with the tag
					// "pick", or Shipment and Both rules with the tag "ship".
					if (pxlOrders.LastOrDefault().peOrderType == COrder.EOrderType.Pickup)
					{
						rulesS = (List<CStatusCodeRule>)CSQL.pDBLocked.Table<CStatusCodeRule>().Where(Code => Code.peEType == CStatusCodeRule.EType.Pickup).ToList();
						special = "pick";
					}
					else
					{
						rulesS = (List<CStatusCodeRule>)CSQL.pDBLocked.Table<CStatusCodeRule>().Where(Code => Code.peEType == CStatusCodeRule.EType.Shipment || Code.peEType == CStatusCodeRule.EType.Both).ToList();
						special = "ship";
					}
				}
				// With shipment-status propagation on, the offered codes depend on whether all
				// package units share one status.
				if (setting.pbShpStatusPropagation)
				{
					// availableStatuses collects every known shipment code whose special-meaning
					// list contains the tag.
					foreach (var citem in CStatusCode.pdicShipmentStatusCodes)
					{
						if (citem.Value.pxlSpecialMeaning.Contains(special))
						{
							availableStatuses.Add(citem.Value);
						}
					}
					// The first order's last status that is not a customer status becomes the
					// preferred preselection. The dictionary indexer throws if its code is
					// unknown.
					var statusCode = pxlOrders.FirstOrDefault().pxlStatus.Where(c => c.peStatusType != CStatus.EStatusType.CustomerStatus).LastOrDefault();
					CStatusCode statusCodeItem = null;


					if (statusCode != null)
					{
						statusCodeItem = CStatusCode.pdicShipmentStatusCodes[statusCode.ps4StatusCode];
						psStatusRemark = statusCode.psRemark != null ? statusCode.psRemark : "";
					}
					// The first non-propagation rule supplies the fallback default code. The next
					// line throws if that default code is unknown; without such a rule it is null.
					CStatusCodeRule RuleStatusCodeSender = rulesS.Where(r => !r.pbIsShpStatusPropagationRule).FirstOrDefault();
					CStatusCode defaultRuleStatusCodeSender = RuleStatusCodeSender != null ? CStatusCode.pdicShipmentStatusCodes[RuleStatusCodeSender.ps4DefaultStatusCode] : null;

					// Set when the first package unit has a status and its order holds exactly one
					// unit.
					bool isPartPu = false;
					if (pxlOrders.Count > 0)
					{
						bool IsLastPUsStatusNotEqual = false;
						string currentStatusCode = "";
						// i counts units across all orders: unit 1 sets the reference code and
						// later units are compared to it. For example, last codes A, A, B set the
						// flag at the third unit and leave both loops. A later unit without any
						// status sets the flag back to false.
						int i = 1;
						foreach (COrder item in pxlOrders)
						{
							foreach (CPackageUnit pu in item.pxlPackageUnits)
							{
								//Find PU-status with ps4status
								if (i == 1)
								{
									if (pu.pbStatusExists)
									{
										currentStatusCode = pu.pxlStatus.LastOrDefault().ps4StatusCode;
										if (item.pxlPackageUnits.Count == 1)
										{
											isPartPu = true;
										}
									}
								}
								else
								{
									if (pu.pbStatusExists)
									{
										if (!pu.pxlStatus.LastOrDefault().ps4StatusCode.Equals(currentStatusCode))
										{
											IsLastPUsStatusNotEqual = true;
										}
									}
									else
									{
										IsLastPUsStatusNotEqual = false;
									}


								}
								i++;
								if (IsLastPUsStatusNotEqual)
								{
									break;
								}
							}
							if (IsLastPUsStatusNotEqual)
							{
								break;
							}
						}

						// With mixed statuses, the rule-derived codes go first and then the
						// tag-matching codes; the dictionary keyed by code keeps only the first
						// entry for each code.
						if (IsLastPUsStatusNotEqual)
						{
							//get all Shipment status codes from rules
							List<CStatusCode> allShipmentStatusCodes = SetCustomerShipmentStatusNew(rulesS, availableStatuses, special);

							//Converting list to dictionary for merging uniqe elements
							var statusDictionary = new Dictionary<string, CStatusCode>();
							foreach (var item in allShipmentStatusCodes)
							{
								if (!statusDictionary.ContainsKey(item.ps4StatusCode))
								{
									statusDictionary.Add(item.ps4StatusCode, item);
								}
							}
							//uniq list of shipment status codes with normal
							foreach (var item in availableStatuses)
							{
								if (!statusDictionary.ContainsKey(item.ps4StatusCode))
								{
									statusDictionary.Add(item.ps4StatusCode, item);
								}
							}
							//Converting a dictionary back into a list
							pSortedPack = new List<CStatusCode>();

							foreach (var item in statusDictionary)
							{
								pSortedPack.Add(item.Value);
							}
						}
						else
						{
							// With uniform statuses, the list is built from a preferred code, then
							// the first code of each propagation rule, then the available codes of
							// the first rule.
							var shipStatusCodesFromRules = new List<CStatusCode>(); ;
							List<CStatusCodeRule> allshipStatusRules = rulesS.Where(p => p.pbIsShpStatusPropagationRule == true).ToList();
							availableCodes = new List<CStatusCode>();
							CStatusCodeRule statusCodeRuleForPoint = rulesS.FirstOrDefault();
							if (statusCodeRuleForPoint != null)
							{
								availableCodes = statusCodeRuleForPoint.pxlAvailableShpStatusCodesForType(special);
							}

							if (allshipStatusRules != null)
							{
								foreach (var shipRule in allshipStatusRules)
								{
									var statusCodeDefaultShip = shipRule.pxlAvailableShpStatusCodesForType(special).FirstOrDefault();
									if (statusCodeDefaultShip != null)
										shipStatusCodesFromRules.Add(statusCodeDefaultShip);
								}
							}

							//Converting list to dictionary for merging uniqe elements
							var outdshipStatus = new Dictionary<string, CStatusCode>();
							// The preferred code is chosen in this order: with isPartPu, the first
							// code of the first rule whose unit codes contain currentStatusCode;
							// else the order's last status code; else the sender default. A null
							// default makes Add throw; the catch then adds the default only if it
							// exists.
							try
							{
								if (isPartPu)
								{
									CStatusCodeRule statusCodeRuleForPack = rulesS.Where(r => r.pxlPUStatusCode.Contains(currentStatusCode)).FirstOrDefault();

									if (statusCodeRuleForPack != null)
									{
										CStatusCode availableCPack = statusCodeRuleForPack.pxlAvailableShpStatusCodesForType(special).FirstOrDefault();
										if (availableCPack != null)
										{
											outdshipStatus.Add(availableCPack.ps4StatusCode, availableCPack);
										}
										else
										{
											outdshipStatus.Add(defaultRuleStatusCodeSender.ps4StatusCode, defaultRuleStatusCodeSender);
										}
									}
									else
									{
										outdshipStatus.Add(defaultRuleStatusCodeSender.ps4StatusCode, defaultRuleStatusCodeSender);
									}
								}
								else if (statusCodeItem != null)
								{
									outdshipStatus.Add(statusCodeItem.ps4StatusCode, statusCodeItem);
								}
								else
								{
									outdshipStatus.Add(defaultRuleStatusCodeSender.ps4StatusCode, defaultRuleStatusCodeSender);
								}
							}
							catch (Exception ex)
							{
								Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception while filling status combo (miss configuration noob)!!!"));
								if (defaultRuleStatusCodeSender != null)
									outdshipStatus.Add(defaultRuleStatusCodeSender.ps4StatusCode, defaultRuleStatusCodeSender);
							}



							// Rule codes and first-rule codes are added after the preferred code
							// and skip any code already present.
							foreach (var item in shipStatusCodesFromRules)
							{
								if (!outdshipStatus.ContainsKey(item.ps4StatusCode))
								{
									outdshipStatus.Add(item.ps4StatusCode, item);
								}
							}


							foreach (var item in availableCodes)
							{
								if (!outdshipStatus.ContainsKey(item.ps4StatusCode))
								{
									outdshipStatus.Add(item.ps4StatusCode, item);
								}
							}

							//Converting a dictionary back into a list
							pSortedPack = new List<CStatusCode>();

							foreach (var item in outdshipStatus)
							{
								pSortedPack.Add(item.Value);
							}
						}
					}
				}
				else
				{
					// Without propagation, the list is the rule-derived codes followed by the
					// tag-matching codes, with duplicates removed.
					foreach (var cstat in CStatusCode.pdicShipmentStatusCodes)
					{
						if (cstat.Value.pxlSpecialMeaning.Contains(special))
						{
							availableStatuses.Add(cstat.Value);
						}
					}
					List<CStatusCode> allShipmentStatusCodes = SetCustomerShipmentStatusNew(rulesS, availableStatuses, special);
					// Also kept separately as the rule-derived list on its own.
					statusCodesWithRulesMark = allShipmentStatusCodes;
					//Converting list to dictionary for merging uniqe elements
					var statusDictionary = new Dictionary<string, CStatusCode>();
					foreach (var item in allShipmentStatusCodes)
					{
						if (!statusDictionary.ContainsKey(item.ps4StatusCode))
						{
							statusDictionary.Add(item.ps4StatusCode, item);
						}
					}
					foreach (var item in availableStatuses)
					{
						if (!statusDictionary.ContainsKey(item.ps4StatusCode))
						{
							statusDictionary.Add(item.ps4StatusCode, item);
						}
					}
					//Converting a dictionary back into a list
					pSortedPack = new List<CStatusCode>();

					foreach (var item in statusDictionary)
					{
						pSortedPack.Add(item.Value);
					}
				}
				// The grouping turns the flat code list into keyed spinner entries; "-1" keys are
				// filtered out again in every Fill call.
				var statusCodesDict = new Dictionary<string, CPIStatusCode>();

				if (generalSetting.pdxlMultiSetting.ContainsKey("ShowStatusCodeTextInput") && generalSetting.pdxlMultiSetting.TryGetValue("ShowStatusCodeTextInput") == "1")
				{
					statusCodesDict = StatusCodeGroup.GetStatusCodeGroupDictForText(pSortedPack);
				}
				else
				{
					statusCodesDict = StatusCodeGroup.GetStatusCodeGroupDict(pSortedPack);
				}
				// The preselection is the first order's last non-customer status, except for the
				// NoFinish code or when there is no such status; in those cases "-1" leaves the
				// spinner unselected.
				if (pxlOrders != null && pxlOrders.Any(o => o.pxlStatus != null))
				{
					if (pxlOrders.Any(o => o.pxlStatus.Count > 0))
					{
						var lastTransportStatus = pxlOrders.FirstOrDefault().pxlStatus.Where(c => c.peStatusType != CStatus.EStatusType.CustomerStatus).LastOrDefault();
						if (lastTransportStatus != null)
						{
							var noFinishStatus = CStatusCode.NoFinish();
							if (noFinishStatus != null)
							{
								if (lastTransportStatus.ps4StatusCode == noFinishStatus.ps4StatusCode)
								{
									Fill(statusCodesDict.Where(c => c.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText, Code.Key, Code.Value.pbShowAsRoot)).ToList(), "-1");
								}
								else
								{
									Fill(statusCodesDict.Where(c => c.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText, Code.Key, Code.Value.pbShowAsRoot)).ToList(), lastTransportStatus.ps4StatusCode);
								}
							}
							else
							{
								Fill(statusCodesDict.Where(c => c.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText, Code.Key, Code.Value.pbShowAsRoot)).ToList(), lastTransportStatus.ps4StatusCode);
							}
						}
						else
						{
							Fill(statusCodesDict.Where(c => c.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText, Code.Key, Code.Value.pbShowAsRoot)).ToList(), "-1");
						}
					}
					else
					{
						Fill(statusCodesDict.Where(c => c.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText, Code.Key, Code.Value.pbShowAsRoot)).ToList(), "-1");
					}
				}
				else
				{
					var lastTransportStatus = pxlOrders.FirstOrDefault().pxlStatus.Where(c => c.peStatusType != CStatus.EStatusType.CustomerStatus).LastOrDefault();
					if (lastTransportStatus != null)
					{
						Fill(statusCodesDict.Where(c => c.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText, Code.Key, Code.Value.pbShowAsRoot)).ToList(), lastTransportStatus.ps4StatusCode);
					}
					else
					{
						Fill(statusCodesDict.Where(c => c.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText, Code.Key, Code.Value.pbShowAsRoot)).ToList(), "-1");
					}
				}
				// Published statically, so StatusClickListener and the spinner use the same
				// grouping.
				MultiSpinner.statusCodesDict = statusCodesDict;
			}
		}

		/// <summary>
		/// Collects, without duplicates, each matching rule's default code followed by its
		/// available codes, tested against the last non-customer status of every package unit.
		/// </summary>
		public List<CStatusCode> SetCustomerShipmentStatusNew(List<CStatusCodeRule> rules, List<CStatusCode> allStatusCodes, string special)
		{
			List<CStatusCode> availableCodes = new List<CStatusCode>();
			List<StatusOrderPack> statusPackList = new List<StatusOrderPack>();

			// statusPackList holds one entry for each unit that has a non-customer status, paired
			// with that unit's order.
			foreach (var item in pxlOrders)
			{
				if (item.pxlPackageUnits != null)
				{
					foreach (var pus in item.pxlPackageUnits)
					{
						if (pus.pxlStatus != null)
						{
							if (pus.pxlStatus.Count > 0)
							{

								CStatus packStatus = pus.pxlStatus.Where(c => c.peStatusType != CStatus.EStatusType.CustomerStatus).LastOrDefault();
								if (packStatus != null)
								{
									StatusOrderPack statusOrder = new StatusOrderPack()
									{
										psStatusCode = packStatus.ps4StatusCode,
										pOrder = item
									};
									statusPackList.Add(statusOrder);
								}
							}
						}
					}
				}
			}
			// Stays true only when every order has at least one package unit.
			bool IsEndAllSend = true;

			foreach (var item in pxlOrders)
			{
				if (item.pxlPackageUnits == null || item.pxlPackageUnits.Count == 0)
				{
					IsEndAllSend = false;
				}
			}

			if (rules != null)
			{
				foreach (CStatusCodeRule r in rules)
				{
					List<string> codes = r.pxlPUStatusCode;
					// If no unit has a status: when all orders have units, only rules whose first
					// mask is "-1" contribute; when some order has none, every rule contributes
					// its default and its available codes.
					if (statusPackList.Count == 0)
					{
						if (IsEndAllSend)
						{
							//if rule has mask "-1" we use rule's default status code to bypass some cases
							if (codes.FirstOrDefault() == "-1")
							{
								var ErrorDefStatusCode = r.pDefaultStatusCode(special);
								if (ErrorDefStatusCode != null)
								{
									availableCodes.Add(ErrorDefStatusCode);
								}
								var availableCError = r.pxlAvailableShpStatusCodesForType(special);
								if (availableCError != null)
								{
									foreach (var sItem in availableCError)
									{
										if (!availableCodes.Any(a => a.ps4StatusCode == sItem.ps4StatusCode))
										{
											availableCodes.Add(sItem);
										}
									}
								}
							}
						}
						else
						{
							var defStatusCode = r.pDefaultStatusCode(special);
							if (defStatusCode != null)
							{
								availableCodes.Add(defStatusCode);
							}
							var available = r.pxlAvailableShpStatusCodesForType(special);
							if (available != null)
							{
								foreach (var sItem in available)
								{
									if (!availableCodes.Any(a => a.ps4StatusCode == sItem.ps4StatusCode))
									{
										availableCodes.Add(sItem);
									}
								}
							}
						}
					}
					else
					{
						try
						{
							// Several orders: an All rule needs every unit of every order to have
							// a status. For example, with 2 and 1 units, packCount is 3 and must
							// equal the number of entries.
							if (pxlOrders.Count > 1)
							{
								int packCount = 0;
								foreach (var order in pxlOrders)
								{
									packCount = packCount + order.pxlPackageUnits.Count;
								}
								bool OnceArised = false;
								foreach (var s in statusPackList)
								{
									if (codes.Contains(s.psStatusCode))
									{
										//check if all package units in all orders have the same status come from rule
										if (r.peECheckType == CStatusCodeRule.ECheck.All)
										{
											if (packCount == statusPackList.Count)
											{
												// This check uses each unit's very last status,
												// customer statuses included. The first matching
												// entry that fails it sets OnceArised, which blocks
												// every later entry for this rule.
												if (s.pOrder.pxlPackageUnits.Select(i => i.pxlStatus.LastOrDefault().ps4StatusCode).Distinct().ToList().Count() == 1 && OnceArised == false)
												{
													var defStatusCode = r.pDefaultStatusCode(special);
													if (defStatusCode != null)
													{
														if (availableCodes.Any(a => a.ps4StatusCode == defStatusCode.ps4StatusCode))
														{
															// If the default code is already listed, the loop
															// moves on to the next entry and this entry's
															// available codes are not added.
															continue;
														}
														availableCodes.Add(defStatusCode);
													}
													foreach (var sItem in r.pxlAvailableShpStatusCodesForType(special))
													{
														if (!availableCodes.Any(a => a.ps4StatusCode == sItem.ps4StatusCode))
														{
															availableCodes.Add(sItem);
														}
													}

													// An All rule contributes at most once, from its
													// first matching entry that passes.
													break;
												}
												else
												{
													OnceArised = true;
												}
											}
										}
										else
										{
											// Rules without the All check contribute for every
											// matching entry.
											List<CStatusCode> l = r.pxlAvailableShpStatusCodesForType(special);
											var defStatusCode = r.pDefaultStatusCode(special);
											if (defStatusCode != null)
											{
												if (availableCodes.Any(a => a.ps4StatusCode == defStatusCode.ps4StatusCode))
												{
													continue;
												}
												availableCodes.Add(defStatusCode);
											}
											foreach (var sItem in l)
											{
												if (!availableCodes.Any(a => a.ps4StatusCode == sItem.ps4StatusCode))
												{
													availableCodes.Add(sItem);
												}
											}
										}
									}
								}
							}
							else
							{
								foreach (var s in statusPackList)
								{
									if (codes.Contains(s.psStatusCode))
									{
										//check if all package units in all orders have the same status come from rule
										if (r.peECheckType == CStatusCodeRule.ECheck.All)
										{
											// With a single order, an All rule needs that order's
											// unit count to equal the number of units that have a
											// status.
											if (s.pOrder.pxlPackageUnits.Count == statusPackList.Count)
											{

												if (s.pOrder.pxlPackageUnits.Select(i => i.pxlStatus.LastOrDefault().ps4StatusCode).Distinct().ToList().Count() == 1)
												{
													var defStatusCode = r.pDefaultStatusCode(special);
													if (defStatusCode != null)
													{
														if (availableCodes.Any(a => a.ps4StatusCode == defStatusCode.ps4StatusCode))
														{
															continue;
														}
														availableCodes.Add(defStatusCode);
													}
													foreach (var sItem in r.pxlAvailableShpStatusCodesForType(special))
													{
														if (!availableCodes.Any(a => a.ps4StatusCode == sItem.ps4StatusCode))
														{
															availableCodes.Add(sItem);
														}
													}

													break;
												}
											}
										}
										else
										{
											List<CStatusCode> l = r.pxlAvailableShpStatusCodesForType(special);
											var defStatusCode = r.pDefaultStatusCode(special);
											if (defStatusCode != null)
											{
												if (availableCodes.Any(a => a.ps4StatusCode == defStatusCode.ps4StatusCode))
												{
													continue;
												}
												availableCodes.Add(defStatusCode);
											}
											foreach (var sItem in l)
											{
												if (!availableCodes.Any(a => a.ps4StatusCode == sItem.ps4StatusCode))
												{
													availableCodes.Add(sItem);
												}
											}
										}
									}
								}
							}
						}
						catch (Exception e)
						{
							Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception:" + e.StackTrace));
						}
					}
				}
			}

			return availableCodes;
		}
		private void btnEndOrderAccept_Click(object sender, EventArgs e)
		{
			// On Yes, the background save starts and the form closes at once, without waiting for
			// it to finish.
			StandardAlertBox(GetRes("Order_SaveWork"), GetRes("Order_SaveWorkMsg"), PIAlertBox.EAlertBoxButtons.PIAlert_Yes | PIAlertBox.EAlertBoxButtons.PIAlert_No, PIAlertBox.EDialogIcons.PIAlert_Info, delegate (AlertBoxEventArgs args)
			{
				if (args.peButton == PIAlertBox.EAlertBoxButtons.PIAlert_Yes)
				{
					FinishAllScanedOrders();
					PIAlertBox.Close();
					Close(true);
				}
				else
				{
					PIAlertBox.Close();
				}
			});
		}

		private void fillBarcodeList()
		{
			// The first list comes from the static loading barcodes that ShowScannedBarcodesForm
			// set.
			UpdateScanView(m_pxlLoadingBarcodes);
		}
		/// <summary>
		/// Finishs the changes.
		/// </summary>
		/// <param name="order">Order.</param>
		public void FinishChanges(COrder order)
		{
			// The order argument is ignored; only the list is emptied.
			UpdateView();
		}
		/// <summary>
		/// Updates the view.
		/// </summary>
		private void UpdateView()
		{
			lstNotScanned.Clear();
		}
		/// <summary>
		/// Holds a remark taken from the order's last status or from the status entry the user
		/// picked.
		/// </summary>
		public string psStatusRemark { get; set; }
		/// <summary>
		/// Finishs the data status.
		/// </summary>
		/// <param name="statusList">Status list.</param>
		private void FinishDataStatus(List<CStatus> statusList)
		{
			// One status per expected unit: NotScanned if its barcode is in the shared not-scanned
			// list, otherwise Ok. Every unit must have its position and order loaded.
			foreach (CPackageUnit pu in pxlPackageUnits)
			{
				CStatus status = new CStatus();
				status.pi4PUOId = pu.pi4OId;
				status.pxtCreatedOn = DateTime.Now;
				status.pi4OrderOId = pu.pPosition.pOrder.pi4OId;
				if (notScannedBarcodes.Contains(pu.psBarcode))
				{
					status.ps4StatusCode = CStatusCode.pi4PackageUnitStatusNotScanned;
				}
				else
				{
					status.ps4StatusCode = CStatusCode.pi4PackageUnitStatusOk;
				}
				statusList.Add(status);
			}
		}
		/// <summary>
		/// Finish all scaned orders and generates data for transmit.
		/// </summary>
		private void FinishAllScanedOrders()
		{
			try
			{
				// All database work runs on a new thread. Errors inside it are caught and logged
				// there, so the outer catch only covers creating and starting the thread.
				new Thread(() =>
				{
					try
					{
						List<CStatus> statusList = new List<CStatus>();
						List<COrder> pPackAdd = new List<COrder>();
						FinishDataStatus(statusList);
						using (CSQL.LockDb())
						{
							// All unit statuses are inserted in one locked batch, before the order
							// statuses are written.
							CSQL.pDBLocked.InsertAll(statusList, true);
						}
						SetOrderStatus();
					}
					catch (Exception ex)
					{
						Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception:" + ex.StackTrace));
					}
				}).Start();
			}
			catch (Exception e)
			{
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception:" + e.StackTrace));
			}
		}
		/// <summary>
		/// Sets the order status.
		/// </summary>
		private void SetOrderStatus()
		{
			// The location is read once and used for every order.
			PIGeoCoordinateData loc = PIDevice.GetLocation();
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create staus for each order"));
			foreach (COrder pOrder in pxlOrders)
			{
				// Coordinates are stored only when a location exists and the configuration value
				// is exactly 1.
				if (loc != null && CConfig.pCurrent.piSaveGeoCoords == 1)
				{
					pOrder.psCoordinateLatitude = loc.psLatitude;
					pOrder.psCoordinateLongitude = loc.psLongitude;
					pOrder.piProviderType = loc.piProviderType;
					pOrder.pfAccuracy = loc.pfAccuracy;
				}
				// Saves the previous record state before it is overwritten with Work.
				pOrder.peLastStatus = pOrder.peRecordState;
				pOrder.psSignatureAsText = "";
				CStatus cStatus = new CStatus();
				cStatus.psComment = "";
				cStatus.peStatusType = CStatus.EStatusType.None;
				// Every order receives the status code that is selected in the spinner at this
				// moment.
				cStatus.ps4StatusCode = cmbStateNew.pSelectedValue;

				cStatus.pi4OIdTranspoDispoServer = pOrder.pi4OIdTranspoDispoServer;
				cStatus.pi4OrderOId = pOrder.pi4OId;
				cStatus.pxtCreatedOn = DateTime.Now;
				if (loc != null && CConfig.pCurrent.piSaveGeoCoords == 1)
				{
					cStatus.psCoordinateLatitude = loc.psLatitude;
					cStatus.psCoordinateLongitude = loc.psLongitude;
					cStatus.piProviderType = loc.piProviderType;
					cStatus.pfAccuracy = loc.pfAccuracy;
				}
				pOrder.pbChecked = true;
				pOrder.pxtEndScan = DateTime.Now;
				pOrder.pbSaved = true;
				pOrder.peRecordState = COrder.ERecordState.Work;
				// Each order's status insert and order update share one lock, so the two writes
				// for that order happen together.
				using (CSQL.LockDb())
				{
					CSQL.pDBLocked.Insert(cStatus);
					CSQL.pDBLocked.Update(pOrder);
					Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Update order"));
					Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB Insert status"));
				}
			}
			ExitForm();
		}
		/// <summary>
		/// Exits the form.
		/// </summary>
		private void ExitForm()
		{
			// FinishOrder is called once on the first order with the whole list; nothing is called
			// when the list is empty.
			COrder order = pxlOrders.FirstOrDefault();
			if (order != null)
			{
				order.FinishOrder(pxlOrders, true);
			}
			// Clears the application-wide scan buffers and marks the rollcard as finished.
			Application.pScannedBarcodes.Clear();
			Application.pBarcodeScanned.Clear();
			Application.pbRollcardIsFinish = true;
		}
		/// <summary>
		/// Updates the main view badge.
		/// </summary>
		/// <param name="ordersList">Orders list.</param>
		private void UpdateMainViewBadge(List<COrder> ordersList)
		{
			// Marks the orders with the Scan badge, saves them, and refreshes the main menu
			// badges, whether the main menu is the parent form or another open form.
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Update scanned orders"));
			if (ordersList != null)
			{
				foreach (COrder o in ordersList)
				{
					o.peOrderBadgeState = COrder.EOrderBadgeState.Scan;
				}
				using (CSQL.LockDb())
				{
					CSQL.pDBLocked.UpdateAll(ordersList, true);
				}
			}
			if (pParentForm is frmMainMenuWithOverlay)
			{
				frmMainMenuWithOverlay main = pParentForm as frmMainMenuWithOverlay;
				main.UpdateOrderBadge();
				main.UpdateOrderLoadingScanBadge();
			}
			else
			{
				PIForm f = pParentForm.AllForms().Where(form => form.GetType() == typeof(DalsaTor.frmMainMenuWithOverlay)).FirstOrDefault();
				if (f != null)
				{
					frmMainMenuWithOverlay main = (frmMainMenuWithOverlay)f;
					main.UpdateOrderBadge();
					main.UpdateOrderLoadingScanBadge();
				}
			}
		}

		/// <summary>
		/// Updates all scaned orders.
		/// </summary>
		private void UpdateAllScanedOrders()
		{

		}
		/// <summary>
		/// Debounce timestamp for the scanner callback, which uses a 2000 ms window.
		/// </summary>
		long mLastClickTime;
		/// <summary>
		/// Shared debounce timestamp for the cancel, save and Ok buttons, which use a 1000 ms
		/// window.
		/// </summary>
		long mLastClickOrderTime;
		public frmBarcode bar;
		bool isLaunched;
		PIViewSwitcher viewSwitcher;
		bool isDataTransmitting;
		/// <summary>
		/// Handles the btnSaveStep click.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event args</param>
		private void btnSaveStep_Click(object sender, EventArgs e)
		{
			if (SystemClock.ElapsedRealtime() - mLastClickOrderTime < 1000)
				return;
			mLastClickOrderTime = SystemClock.ElapsedRealtime();
			UpdateAllScanedOrders();
			// The scanner form reports back through BarcodeReadingFinish.
			bar = (frmBarcode)CreateForm(typeof(frmBarcode));

			bar.isStartScan = false;
			bar.BarcodeReadingFinish = BarcodeReadingFinish;
			List<COrder> orders = null;
			using (CSQL.LockDb())
			{
				// Gives the scanner every order from the database that is not Done, not only the
				// orders on this form.
				orders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peRecordState != COrder.ERecordState.Done).ToList();
			}
			// The static scanner lists are refilled from the application's normal scan buffer, so
			// the new scan starts with the barcodes already scanned.
			frmBarcode.m_lAlreadyScanned.Clear();
			frmBarcode.m_pxlBarcodes.Clear();
			foreach (CBarcode pxbN in Application.pNormalBarcodeScanned)
			{
				frmBarcode.m_pxlBarcodes.Add(pxbN);
				frmBarcode.m_lAlreadyScanned.Add(pxbN.psBarcode);
			}

			bar.pxlOrders = orders;
			bar.Show(false);

		}
		public List<COrder> pxlOrders;
		public bool isLoadingBarcode;
		/// <summary>
		/// Updates the scan view.
		/// </summary>
		/// <param name="loadingBarcodes">Loading barcodes.</param>
		private void UpdateScanViewLoading(List<CLoadingBarcode> loadingBarcodes)
		{
			// Same matching as UpdateScanView, but for CLoadingBarcode items.
			notScannedBarcodes.Clear();
			List<string> loadingBarcodesStringList = new List<string>();
			foreach (CLoadingBarcode lb in loadingBarcodes)
			{
				loadingBarcodesStringList.Add(lb.psBarcode);
			}
			// When no unit list was given, only units whose barcode appears in
			// scannedLoadingBarcodes are expected.
			if (pxlPackageUnits == null)
			{
				List<CPackageUnit> pxlBarcodesForOrder = new List<CPackageUnit>();
				foreach (CPackageUnit pu in pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList())
				{
					if (scannedLoadingBarcodes.Contains(pu.psBarcode))
					{
						pxlBarcodesForOrder.Add(pu);
					}
				}
				pxlPackageUnits = pxlBarcodesForOrder;
			}
			foreach (CPackageUnit pu in pxlPackageUnits)
			{
				if (!loadingBarcodesStringList.Contains(pu.psBarcode) && !notScannedBarcodes.Contains(pu.psBarcode))
				{
					notScannedBarcodes.Add(pu.psBarcode);
				}
			}
			lblCurrentScan.pText = loadingBarcodes.Count + " / " + pxlPackageUnits.Count;
			lstNotScanned.Clear();
			foreach (string barcode in notScannedBarcodes)
			{
				lstNotScanned.Add(new CScanResultShortItem(barcode));
			}

		}
		public bool fillStatusBox = false;
		public bool isHideKeyboard;

		public static List<string> notScannedBarcodes;
		public string pScannedCount;

		public static bool pbIsLoading;
		/// <summary>
		/// Handles the barcode reading finish.
		/// </summary>
		/// <param name="obj">The barcodes from a scan.</param>
		private void BarcodeReadingFinish(List<CBarcode> obj)
		{
			// Callbacks that arrive within 2000 ms of the previous one are dropped.
			if (SystemClock.ElapsedRealtime() - mLastClickTime < 2000)
				return;
			mLastClickTime = SystemClock.ElapsedRealtime();
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Barcode reader finish"));
			try
			{
				if (bar != null)
				{
					// The scanner form is closed before the list is rebuilt; a null result leaves
					// the list unchanged.
					bar.Close(true);
				}
				if (obj != null)
				{
					UpdateScanView(obj);
				}
			}
			catch (Exception ex)
			{
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Barcode reader finish Exception:" + ex.StackTrace));
			}
		}
		/// <summary>
		/// Updates the scan view.
		/// </summary>
		/// <param name="barcodes">Barcodes.</param>
		private void UpdateScanView(List<CBarcode> barcodes)
		{
			// Example: expected units A, B and C with scanned codes A, C and X give the
			// not-scanned list [B] and the label "3 / 3". The left number counts all scanned
			// codes, not only the matching ones.
			notScannedBarcodes.Clear();
			List<string> scannedBarcodesStringList = new List<string>();
			foreach (CBarcode b in barcodes)
			{
				scannedBarcodesStringList.Add(b.psBarcode);
			}
			if (pxlPackageUnits == null)
			{
				List<CPackageUnit> pxlBarcodesForOrder = new List<CPackageUnit>();
				foreach (CPackageUnit pu in pxlOrders.SelectMany(o => o.pxlPackageUnits).ToList())
				{
					if (scannedLoadingBarcodes.Contains(pu.psBarcode))
					{
						pxlBarcodesForOrder.Add(pu);
					}
				}
				pxlPackageUnits = pxlBarcodesForOrder;
			}
			foreach (CPackageUnit pu in pxlPackageUnits)
			{
				// The Contains check keeps a barcode shared by several units from being listed
				// twice.
				if (!scannedBarcodesStringList.Contains(pu.psBarcode) && !notScannedBarcodes.Contains(pu.psBarcode))
				{
					notScannedBarcodes.Add(pu.psBarcode);
				}
			}
			lblCurrentScan.pText = barcodes.Count + " / " + pxlPackageUnits.Count;
			lstNotScanned.Clear();
			foreach (string barcode in notScannedBarcodes)
			{
				lstNotScanned.Add(new CScanResultShortItem(barcode));
			}
		}

		public string GetPositionCountString(int pack)
		{
			string countstring = "";
			// 1 gives the singular text, 3 gives "3 " followed by the plural text, and 0 or a
			// negative count gives the no-packages text.
			if (pack == 1)
			{
				countstring = GetRes("OrderScanDetail_Package");
			}
			else if (pack > 1)
			{
				countstring = pack + " " + GetRes("OrderScanDetail_MorePackages");
			}
			else
			{
				countstring = GetRes("OrderScanDetail_NoPackages");
			}
			return countstring;
		}
		#region class CBarcodeAdapter
		/// <summary>
		/// adapter for not scanned barcodes list
		/// </summary>
		class CBarcodeAdapter : PIDataAdapter
		{
			/// <summary>
			/// Rows use the "scan_listviewitem_short" layout.
			/// </summary>
			public CBarcodeAdapter(PIListView parent)
				: base(parent, "scan_listviewitem_short")
			{
			}
			public override void FillRow(int i4Position, PIListViewItem row)
			{
				// Each row's data must be a CScanResultShortItem, because the cast would fail
				// otherwise.
				CScanResultShortItem bn = (CScanResultShortItem)row.pData;
				row.GetControl<PILabel>("lblBarcode").pText = bn.psBarcode;
			}
			/// <summary>
			/// set background color to list item
			/// </summary>
			/// <param name="lvi">item in view</param>
			private static void SetCheckColor(PIListViewItem lvi)
			{
				// Sets every row to a white background.
				lvi.SetBackgroundColor(Color.White);
			}
			/// <summary>
			/// gets a text for given resource id
			/// </summary>
			/// <param name="res">resource id for which a message is required</param>
			/// <returns>a text for given resource id</returns>
			public string GetRes(string res)
			{
				// Creates a new resource reader for each lookup.
				return new PIResourceStrings().GetStringResource(res);
			}
			/// <summary>
			/// reads out a resource text for given resource id and section 
			/// </summary>
			/// <param name="id">resource id for which a message is required</param>
			/// <param name="section">from which section in dictionary shoul be taked</param>
			/// <returns>text from dict</returns>
			public string GetResourceFromDict(string id, string section)
			{
				string countstring = "";
				// The id "-1" maps to the section's entry "0"; any other id is appended to the
				// section as it is.
				if (id == "-1")
				{
					countstring = GetRes(section + "0");
				}
				else
				{
					countstring = GetRes(section + id);
				}
				return countstring;
			}
		}
		#endregion

		#region class CScanResultShortItem
		/// <summary>
		/// List data for one missing barcode.
		/// </summary>
		class CScanResultShortItem : PIListViewItemData
		{
			/// <summary>
			/// barcode in package unit
			/// </summary>
			public string psBarcode { get; set; }
			/// <summary>
			/// creates a new entry in a barcode list of package units
			/// </summary>
			/// <param name="sBarcode"></param>
			public CScanResultShortItem(string sBarcode)
			{
				psBarcode = sBarcode;
			}
		}

		#endregion

		/// <summary>
		/// Pairs a package unit's last non-customer status code with the order that owns the unit.
		/// </summary>
		class StatusOrderPack
		{
			public COrder pOrder { get; set; }
			public string psStatusCode { get; set; }
			public StatusOrderPack()
			{

			}
		}
		/// <summary>
		/// Clears the context order.
		/// </summary>
		private void imgScanIcon_Click(object sender, EventArgs e)
		{
			m_order = null;
		}
		List<PISpinnerMultiItem<string>> pxlStatusCodeInCMBox;
		List<CStatusCode> pSortedPack;
		List<CStatusCode> statusCodesWithRulesMark;
		/// <summary>
		/// Switches to the view for finishing the orders.
		/// </summary>
		/// <param name="check">If set to <c>true</c> check.</param>
		private void TransmitData(bool check)
		{
			// Both branches switch to the finish page on the UI thread; only a true argument also
			// sets isDataTransmitting.
			if (check)
			{
				isDataTransmitting = true;
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Finish All scanned orders and Transmit data"));
				RunOnUiThread(() =>
				{
					viewSwitcher.ShowNext();
				});
			}
			else
			{
				try
				{
					Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Finish All scanned orders and Transmit data"));
					RunOnUiThread(() =>
					{
						viewSwitcher.ShowNext();
					});
				}
				catch (Exception e)
				{
					Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception  Transmit data"));
				}
			}
		}
		/// <summary>
		/// Handles the Click event of the btnOk Control.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event args</param>
		private void btnOk_Click(object sender, EventArgs e)
		{
			if (SystemClock.ElapsedRealtime() - mLastClickOrderTime < 1000)
				return;
			mLastClickOrderTime = SystemClock.ElapsedRealtime();
			/// if there are barcodes in list
			if (lstNotScanned.pDataItems.Count() != 0)
			{
				StandardAlertBox(GetRes("OrderFinishRollcardLabel"), GetRes("OrderFinishRollcard"), PIAlertBox.EAlertBoxButtons.PIAlert_Ok | PIAlertBox.EAlertBoxButtons.PIAlert_Cancel, PIAlertBox.EDialogIcons.PIAlert_Question, delegate (AlertBoxEventArgs args)
				{
					if (args.peButton == PIAlertBox.EAlertBoxButtons.PIAlert_Ok)
					{
						TransmitData(true);
						PIAlertBox.Close();
					}
					else
					{
						PIAlertBox.Close();
					}
				});
			}
			else
			{
				StandardAlertBox(GetRes("OrderFinishRollcardLabel"), GetRes("OrderFinishRollcard"), PIAlertBox.EAlertBoxButtons.PIAlert_Ok | PIAlertBox.EAlertBoxButtons.PIAlert_Cancel, PIAlertBox.EDialogIcons.PIAlert_Question, delegate (AlertBoxEventArgs args)
				{
					if (args.peButton == PIAlertBox.EAlertBoxButtons.PIAlert_Ok)
					{
						TransmitData(false);
						PIAlertBox.Close();
					}
					else
					{
						PIAlertBox.Close();
					}
				});
			}
		}
		public string GetRes(string res)
		{
			return new PIResourceStrings().GetStringResource(res);
		}
		/// <summary>
		/// Example: id -1 with section "S" reads "S0", and id 5 reads "S5".
		/// </summary>
		public string GetResourceFromDict(int id, string section)
		{
			string countstring = "";
			if (id == -1)
			{
				countstring = GetRes(section + "0");
			}
			else
			{
				countstring = GetRes(section + id.ToString());
			}
			return countstring;
		}
		/// <summary>
		/// tag for general jump in pending intent activities
		/// </summary>
		public override int FormTag { get { return 182; } }

		/// <summary>
		/// Gives the base form the application-wide thread list.
		/// </summary>
		public override List<Thread> AllApplicationThreads()
		{
			return Application.allThreads;
		}
		/// <summary>
		/// Read only when pxlPackageUnits is null, to decide which units are expected.
		/// </summary>
		public List<string> scannedLoadingBarcodes { get; set; }

		/// <summary>
		/// if on form start a current order set to context order 
		/// this field set the combobox in the form and hide it, because so should be a disable all other fields for this scanned barcodes
		/// </summary>
		public bool isCMBStateSelect = true;

		/// <summary>
		/// Taken from the first order's transport order; its propagation flag selects the
		/// status-list branch.
		/// </summary>
		CMTSettings setting;
		CMTGeneralSettings generalSetting;
		/// <summary>
		/// Gets or sets the package units.
		/// </summary>
		/// <value>The px package units.</value>
		public List<CPackageUnit> pxlPackageUnits { get; set; }
	}
}
