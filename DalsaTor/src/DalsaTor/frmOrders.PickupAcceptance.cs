/*
 * Handles the actions on the order list screen: sorting orders by state, accepting, rejecting and
 * deleting checked orders, opening the status form, and refreshing when new data is imported.
 * Every action that changes orders works on the in-memory list m_xlOrders and picks the rows whose
 * pbChecked flag is set. Changes are written through CSQL.pDBLocked inside a CSQL.LockDb() scope,
 * and UpdateList then redraws the list. For accept and reject, each order gets its own status
 * message when the matching driver setting is present; otherwise one message is built for the
 * whole marked list.
 */
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using DalsaTor.NonGUI;
using GUILayer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalsaTor
{
	public partial class frmOrders : FormWithHeader
	{
		/// <summary>
		/// Rebuilds m_xlOrders in four groups: Work orders, then orders in any state other than
		/// Done, Work or Sent sorted by pi4SequenceOnTransportOrder, then Sent, then Done. Where()
		/// keeps the existing order inside the Work, Sent and Done groups. For example, [Done, New
		/// seq 3, Work, Sent, Accept seq 1] becomes [Work, Accept 1, New 3, Sent, Done]. An empty
		/// list is left as it is.
		/// </summary>
		public void SortActiveOrder()
		{
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Sort active order"));
			XLog.DebugLog(XLog.EDebugLogLevel.Trace, "Sort active order");

			if (m_xlOrders.Count > 0)
			{
				List<COrder> xlchoosedorders = new List<COrder>();
				List<COrder> xlworkorders = m_xlOrders.Where(o => o.peRecordState == COrder.ERecordState.Work).ToList();
				// This middle group takes every state not named in the other three groups, so each
				// order lands in exactly one group and none are lost.
				List<COrder> xlinvisitanceorders = m_xlOrders.Where(o => o.peRecordState != COrder.ERecordState.Done && o.peRecordState != COrder.ERecordState.Work && o.peRecordState != COrder.ERecordState.Sent).OrderBy(ob => ob.pi4SequenceOnTransportOrder).ToList();
				List<COrder> xlsentorders = m_xlOrders.Where(o => o.peRecordState == COrder.ERecordState.Sent).ToList();
				List<COrder> xldoneorders = m_xlOrders.Where(o => o.peRecordState == COrder.ERecordState.Done).ToList();

				foreach (COrder xlOrder in xlworkorders)
				{
					xlchoosedorders.Add(xlOrder);
				}

				foreach (COrder xlOrder in xlinvisitanceorders)
				{
					xlchoosedorders.Add(xlOrder);
				}

				foreach (COrder xlOrder in xlsentorders)
				{
					xlchoosedorders.Add(xlOrder);
				}

				foreach (COrder xlOrder in xldoneorders)
				{
					xlchoosedorders.Add(xlOrder);
				}
				m_xlOrders = xlchoosedorders;
			}
		}

		/// <summary>
		/// When the tab changes, any selection mode is reset by hiding the delete and multi-mark
		/// buttons and restoring their label key. Buttons that are still null are skipped. The list
		/// is then rebuilt for the new page.
		/// </summary>
		private void m_tabControl_ActivePageChanged(object sender, EventArgs e)
		{
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Activew view is changed"));
			XLog.DebugLog(XLog.EDebugLogLevel.Trace, "Active page changed");

			if (btnDeleteDoneOrders != null)
			{
				btnDeleteDoneOrders.pbVisible = false;
			}
			if (btnStatusMultiple != null)
			{
				btnStatusMultiple.pLocalizeText = "Order_MarkOrders";
				btnStatusMultiple.pbVisible = false;
			}
			if (btnMultiple != null)
			{
				btnMultiple.pLocalizeText = "Order_MarkOrders";
				btnMultiple.pbVisible = false;
			}

			UpdateList();
		}

		/// <summary>
		/// Collects the checked orders and opens frmOrderDetail for all of them at once. With no
		/// checked orders, nothing is shown.
		/// </summary>
		private void AddStatusForSelectedOrders()
		{
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Add status for selecetd order"));
			XLog.DebugLog(XLog.EDebugLogLevel.Trace, "Add status for selected order");
			var xlMarkedOrdersList = m_xlOrders.Where(o => o.pbChecked).ToList();
			List<COrder> xlChecked = new List<COrder>();
			// The inner loop adds the current order and breaks on its first pass. It never
			// continues iterating after the list has changed, so each marked order is copied once,
			// in list order.
			if (xlMarkedOrdersList.Count > 1)
			{
				foreach (var xlOrder in xlMarkedOrdersList)
				{
					if (xlChecked.Count == 0)
					{
						xlChecked.Add(xlOrder);
					}
					else
					{
						foreach (COrder xlCheckedOrder in xlChecked)
						{
							xlChecked.Add(xlOrder);
							break;
						}
					}
				}
			}
			else if (xlMarkedOrdersList.Count == 1)
			{
				xlChecked.Add(xlMarkedOrdersList.FirstOrDefault());
			}
			if (xlChecked.Count > 0)
			{
				// Closing the detail form calls f_FormClosed. Its FormShownForProgress event
				// closes the waiting box through f_FormShownForProgress.
				frmOrderDetail xlFormOrderDetails = CreateFormAndHandleHeader(typeof(frmOrderDetail)) as frmOrderDetail;
				xlFormOrderDetails.pxlOrder = xlChecked;
				xlFormOrderDetails.BeforeClose += f_FormClosed;
				xlFormOrderDetails.FormShownForProgress += f_FormShownForProgress;
				xlFormOrderDetails.Show(true);
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Show order details view"));
			}
		}

		/// <summary>
		/// Closes the progress box once the detail form reports that it is shown, so the box does
		/// not stay over the new form.
		/// </summary>
		private void f_FormShownForProgress(object sender, EventArgs e)
		{
			PIWaitingBox.Close();
		}

		/// <summary>
		/// Moves checked orders that are still New to Accept and saves each one. Checked orders in
		/// any other state are ignored. Non-pickup orders are only saved and send no message of
		/// their own.
		/// </summary>
		private void AcceptSelectedOrders()
		{
			XLog.DebugLog(XLog.EDebugLogLevel.Trace, "Accept selected order");
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Accept selected order"));
			List<COrder> xlMarkedOrders = m_xlOrders.Where(o => o.pbChecked == true && o.peRecordState == COrder.ERecordState.New).ToList();
			bool bListMessageCreated = false;
			using (CSQL.LockDb())
			{
				foreach (COrder xlOrder in xlMarkedOrders)
				{
					xlOrder.peRecordState = COrder.ERecordState.Accept;
					Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "DB Update order"));
					CSQL.pDBLocked.Update(xlOrder);
					// If SendAcceptPickupMsg is configured, each pickup order gets its own status
					// record. If not, the first pickup order triggers a single CreateMessage for
					// the whole marked list, with 1 and an empty text. bListMessageCreated stops
					// it from being repeated for later pickups.
					if (xlOrder.peOrderType == COrder.EOrderType.Pickup)
					{
						if (CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.ContainsKey("SendAcceptPickupMsg"))
						{
							SendAcceptPickupMessageToMTC(xlOrder);
						}
						else if (!bListMessageCreated)
						{
							CAppDB.CreateMessage(xlMarkedOrders, 1, "");
							bListMessageCreated = true;
						}
					}
				}
			}
			UpdateList();
		}

		/// <summary>
		/// Builds a status record for one accepted pickup order, saves it together with the order,
		/// and queues it as a StatusCodeOrder message. The caller must already have set the order's
		/// state, because this method only saves the order again.
		/// </summary>
		private void SendAcceptPickupMessageToMTC(COrder order)
		{
			var xlsettings = CDriver.GetCurrentDriver().pGeneralSettings;

			if (xlsettings.pdxlMultiSetting.ContainsKey("SendAcceptPickupMsg"))
			{
				// An empty setting value falls back to the default accept-pickup code from
				// CStatusCode.
				var code = xlsettings.pdxlMultiSetting.TryGetValue("SendAcceptPickupMsg");
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Create a accept pickup status for order"));

				var xlCurrentLocation = PIDevice.GetLocation();
				CStatus xlNewStatus = new CStatus();
				xlNewStatus.pi4AddressOId = order.GetVisitedAddress().pi4OId;
				xlNewStatus.pi4OrderOId = order.pi4OId;
				xlNewStatus.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;
				xlNewStatus.pi4OIdMTC = order.pi4OIdServer;
				xlNewStatus.ps4StatusCode = string.IsNullOrEmpty(code) ? CStatusCode.AcceptPickupStatus().ps4StatusCode : code;
				xlNewStatus.psComment = "READY";
				xlNewStatus.pxtCreatedOn = DateTime.Now;
				// Coordinates are copied only when the device returns a location and
				// piSaveGeoCoords is 1. Otherwise the status is saved without them.
				if (xlCurrentLocation != null && CConfig.pCurrent.piSaveGeoCoords == 1)
				{
					xlNewStatus.psCoordinateLatitude = xlCurrentLocation.psLatitude;
					xlNewStatus.psCoordinateLongitude = xlCurrentLocation.psLongitude;
					xlNewStatus.piProviderType = xlCurrentLocation.piProviderType;
					xlNewStatus.pfAccuracy = xlCurrentLocation.pfAccuracy;
				}
				using (CSQL.LockDb())
				{
					CSQL.pDBLocked.Insert(xlNewStatus);
					CSQL.pDBLocked.Update(order);
					Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "DB insert new accept pickup status"));
				}
				// The message is created after the lock scope has ended, using the status that was
				// just inserted.
				CAppDB.CreateMessage(xlNewStatus, CAppDB.EMasterDataType.StatusCodeOrder, false);
			}
		}

		/// <summary>
		/// Asks for a decline reason, then cancels checked New orders. The selection and state
		/// filter run inside the callback, so they reflect the list at the moment the button is
		/// pressed. The dialog is closed whatever button is pressed.
		/// </summary>
		private void RejectSelectedOrders()
		{
			XLog.DebugLog(XLog.EDebugLogLevel.Trace, "Reject selected orders");
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Reject selected order"));

			AlertBoxWithTextInput(GetRes("Order_DeclineOrders"), GetRes("Order_ReasonDeclineOrders"), PIAlertBoxBase.EAlertBoxButtons.BTN_YES_CANCEL, PIAlertBoxBase.EDialogIcons.DI_INFO, (args) =>
			 {
				 if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.BTN_YES)
				 {
					 var xlMarkedOrders = m_xlOrders.Where(o => o.pbChecked == true && o.peRecordState == COrder.ERecordState.New).ToList();
					 bool bListMessageCreated = false;
					 using (CSQL.LockDb())
					 {
						 foreach (COrder xlOrder in xlMarkedOrders)
						 {
							 xlOrder.peRecordState = COrder.ERecordState.Cancel;
							 CSQL.pDBLocked.Update(xlOrder);
							 // The rules match AcceptSelectedOrders, with SendNotAcceptPickupMsg
							 // as the setting. The single list message gets 2 and the reason typed
							 // in the dialog.
							 if (xlOrder.peOrderType == COrder.EOrderType.Pickup)
							 {
								 if (CDriver.GetCurrentDriver().pGeneralSettings.pdxlMultiSetting.ContainsKey("SendNotAcceptPickupMsg"))
								 {
									 SendNotAcceptPickupMessageToMTC(xlOrder);
								 }
								 else if (!bListMessageCreated)
								 {
									 CAppDB.CreateMessage(xlMarkedOrders, 2, args.psText);
									 bListMessageCreated = true;
								 }
							 }
							 Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Update order"));
						 }
					 }
					 UpdateList();
				 }

				 PIAlertBoxWithTextInput.m_cInstance.Close();
			 }, 0);
		}

		/// <summary>
		/// Works like SendAcceptPickupMessageToMTC, but takes the SendNotAcceptPickupMsg code. An
		/// empty value falls back to the default not-accept code.
		/// </summary>
		private void SendNotAcceptPickupMessageToMTC(COrder order)
		{
			var xlsettings = CDriver.GetCurrentDriver().pGeneralSettings;

			if (xlsettings.pdxlMultiSetting.ContainsKey("SendNotAcceptPickupMsg"))
			{
				var code = xlsettings.pdxlMultiSetting.TryGetValue("SendNotAcceptPickupMsg");
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Create a accept pickup status for order"));

				var xlCurrentLocation = PIDevice.GetLocation();
				CStatus xlNewStatus = new CStatus();
				xlNewStatus.pi4OrderOId = order.pi4OId;
				xlNewStatus.pi4AddressOId = order.GetVisitedAddress().pi4OId;
				xlNewStatus.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;
				xlNewStatus.pi4OIdMTC = order.pi4OIdServer;
				xlNewStatus.ps4StatusCode = string.IsNullOrEmpty(code) ? CStatusCode.NotAcceptPickupStatus().ps4StatusCode : code;
				xlNewStatus.psComment = "READY";
				xlNewStatus.pxtCreatedOn = DateTime.Now;
				if (xlCurrentLocation != null && CConfig.pCurrent.piSaveGeoCoords == 1)
				{
					xlNewStatus.psCoordinateLatitude = xlCurrentLocation.psLatitude;
					xlNewStatus.psCoordinateLongitude = xlCurrentLocation.psLongitude;
					xlNewStatus.piProviderType = xlCurrentLocation.piProviderType;
					xlNewStatus.pfAccuracy = xlCurrentLocation.pfAccuracy;
				}
				using (CSQL.LockDb())
				{
					CSQL.pDBLocked.Insert(xlNewStatus);
					CSQL.pDBLocked.Update(order);
					Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "DB insert new accept pickup status"));
				}
				CAppDB.CreateMessage(xlNewStatus, CAppDB.EMasterDataType.StatusCodeOrder, false);
			}
		}

		/// <summary>
		/// Deletes every checked order, whatever its state. A password prompt is used instead of a
		/// yes/no box only when DelShipmentPassword is present and non-empty.
		/// </summary>
		private void RemoveSelectedOrders()
		{
			XLog.DebugLog(XLog.EDebugLogLevel.Trace, "Remove selected orders");
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Remove selected orders"));
			var xlsettings = CDriver.GetCurrentDriver().pGeneralSettings;
			bool DelOrderPassword = false;
			string delPassword = "";
			if (xlsettings.pdxlMultiSetting.ContainsKey("DelShipmentPassword") && !string.IsNullOrEmpty(xlsettings.pdxlMultiSetting.TryGetValue("DelShipmentPassword")))
			{
				delPassword = xlsettings.pdxlMultiSetting.TryGetValue("DelShipmentPassword");
				DelOrderPassword = true;
			}

			if (DelOrderPassword)
			{
				AlertBoxWithPasswordTextInput(GetRes("Order_Delete2"), GetRes("Order_DeletePassword"), PIAlertBoxBase.EAlertBoxButtons.BTN_OK_CANCEL, PIAlertBoxBase.EDialogIcons.DI_WARNING, (args) =>
					{
						if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.BTN_OK)
						{
							// A wrong password deletes nothing and shows a separate message. The
							// password dialog is closed in both cases.
							if (delPassword.Equals(PIAlertBoxWithPasswordTextInput.m_cInstance.GetTextInput()))
							{
								using (CSQL.LockDb())
								{
									var xlMarkedOrders = m_xlOrders.Where(o => o.pbChecked == true).ToList();
									foreach (COrder xlOrder in xlMarkedOrders)
									{
										try
										{
											// Each package unit's barcode is taken out of the
											// three application-wide scan lists. For the two
											// object lists, only the first entry with that barcode
											// is removed. Any exception here is logged with its
											// stack trace, and the order is still deleted
											// afterwards.
											foreach (CPackageUnit pu in xlOrder.pxlPackageUnits)
											{
												if (Application.pScannedBarcodes != null && Application.pScannedBarcodes.Contains(pu.psBarcode))
												{
													Application.pScannedBarcodes.Remove(pu.psBarcode);
												}
												if (Application.pBarcodeScanned != null && Application.pBarcodeScanned.Any(l => l.psBarcode == pu.psBarcode))
												{
													CLoadingBarcode xlBarcode = Application.pBarcodeScanned.Where(l => l.psBarcode == pu.psBarcode).FirstOrDefault();
													Application.pBarcodeScanned.Remove(xlBarcode);
												}
												if (Application.pNormalBarcodeScanned != null && Application.pNormalBarcodeScanned.Any(l => l.psBarcode == pu.psBarcode))
												{
													CBarcode xlBarcode = Application.pNormalBarcodeScanned.Where(l => l.psBarcode == pu.psBarcode).FirstOrDefault();
													Application.pNormalBarcodeScanned.Remove(xlBarcode);
												}
											}
										}
										catch (Exception ex)
										{
											Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Error Delete scanned barcodes:" + ex.StackTrace));
										}
										// Linked records are removed before the order row itself.
										xlOrder.DeleteOrderLinks();
										CSQL.pDBLocked.Delete(xlOrder);
										Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "DB Delete order"));
									}
								}
								UpdateList();
							}
							else
							{
								PasswordIsWrong();
							}
						}
						PIAlertBoxWithPasswordTextInput.m_cInstance.Close();
					}, 0, delPassword);
			}
			else
			{
				// Same deletion steps as the password branch, used when no delete password is
				// configured.
				StandardAlertBox(GetRes("Order_Delete2"), GetRes("Order_DeleteMarked"), PIAlertBox.EAlertBoxButtons.DAB_YES_NO, PIAlertBox.EDialogIcons.DI_INFO, (args) =>
						{
							if (args.peButton == PIAlertBox.EAlertBoxButtons.DAB_YES)
							{
								using (CSQL.LockDb())
								{
									var xlMarkedOrders = m_xlOrders.Where(o => o.pbChecked == true).ToList();
									foreach (COrder xlOrder in xlMarkedOrders)
									{
										try
										{
											foreach (CPackageUnit pu in xlOrder.pxlPackageUnits)
											{
												if (Application.pScannedBarcodes != null && Application.pScannedBarcodes.Contains(pu.psBarcode))
												{
													Application.pScannedBarcodes.Remove(pu.psBarcode);
												}
												if (Application.pBarcodeScanned != null && Application.pBarcodeScanned.Any(l => l.psBarcode == pu.psBarcode))
												{
													CLoadingBarcode xlBarcode = Application.pBarcodeScanned.Where(l => l.psBarcode == pu.psBarcode).FirstOrDefault();
													Application.pBarcodeScanned.Remove(xlBarcode);
												}
												if (Application.pNormalBarcodeScanned != null && Application.pNormalBarcodeScanned.Any(l => l.psBarcode == pu.psBarcode))
												{
													CBarcode xlBarcode = Application.pNormalBarcodeScanned.Where(l => l.psBarcode == pu.psBarcode).FirstOrDefault();
													Application.pNormalBarcodeScanned.Remove(xlBarcode);
												}
											}
										}
										catch (Exception ex)
										{
											Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Error Delete scanned barcodes:" + ex.StackTrace));
										}
										xlOrder.DeleteOrderLinks();
										CSQL.pDBLocked.Delete(xlOrder);
										Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "DB Delete order"));
									}
								}
								UpdateList();
							}
							PIAlertBox.Close();
						});
			}
		}

		/// <summary>
		/// Tells the user the delete password did not match. The dialog only offers OK, which
		/// closes it.
		/// </summary>
		private void PasswordIsWrong()
		{
			StandardAlertBox(GetRes("Order_Delete2"), GetRes("DeletePasswordNotOk"), PIAlertBox.EAlertBoxButtons.DAB_OK, PIAlertBox.EDialogIcons.DI_INFO, (args) =>
			{
				PIAlertBox.Close();
			});
		}

		/// <summary>
		/// Unsubscribes from the import event. A new delegate for the same method and instance
		/// compares equal, so this removes the existing subscription and stops refreshes after the
		/// form closes.
		/// </summary>
		private void frmOrders_BeforeClose(object sender, EventArgs e)
		{
			Application.pMessageWorkerThread.pOnDataImported -= new Action<object, MessageWorkerProcess.NewDataEventArgs>(pTXNetThread_pOnDataImported);
		}

		/// <summary>
		/// UpdateList works on the form's UI, so the refresh is passed to RunOnUiThread rather than
		/// run on the thread that raised the event.
		/// </summary>
		private void pTXNetThread_pOnDataImported(object sender, EventArgs e)
		{
			RunOnUiThread(() =>
			{
				UpdateList();
			});
		}

		/// <summary>
		/// Marks badge-flagged orders as Read so the order badge can be refreshed. Orders with the
		/// Unread badge are taken when manual tours are allowed, otherwise orders with the New
		/// badge. The query and the bulk update run under separate locks.
		/// </summary>
		private void UpdateImportedOrders()
		{
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Update imported orders"));
			List<COrder> xlOrders = null;
			if (CDriver.GetCurrentDriver().pGeneralSettings.pbAllowManuallTour)
			{
				using (CSQL.LockDb())
				{
					xlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peOrderBadgeState == COrder.EOrderBadgeState.Unread).ToList();
				}
			}
			else
			{
				using (CSQL.LockDb())
				{
					xlOrders = CSQL.pDBLocked.Table<COrder>().Where(o => o.peOrderBadgeState == COrder.EOrderBadgeState.New).ToList();
				}
			}
			if (xlOrders != null)
			{
				foreach (COrder xlOrder in xlOrders)
				{
					xlOrder.peOrderBadgeState = COrder.EOrderBadgeState.Read;
				}
				using (CSQL.LockDb())
				{
					CSQL.pDBLocked.UpdateAll(xlOrders, true);
				}
			}
			// The badge is refreshed through the parent form when it is one of the listed screen
			// types.
			if (pParentForm is frmMainMenuWithOverlay || pParentForm is frmScanResultOutScan || pParentForm is frmScanResult || pParentForm is frmScanDetails_SG)
			{
				(pParentForm as frmMainMenuWithOverlay).UpdateOrderBadge();
			}
		}
	}
}
