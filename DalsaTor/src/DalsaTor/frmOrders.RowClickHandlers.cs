/*
 * Handles taps on an order row and on that row's status button in the order list, reading the
 * tapped order from newItem. The row handler drops taps that come within a second of the last
 * handled one, then branches on the order's record state. A working order may first prompt to
 * close an open wait time. Accepted orders are put to work. Finished orders open only after
 * confirmation. New or sleeping orders are checked against an order already in Work state, which
 * may be finished or put to sleep first. The status-button handler lets pickups be accepted,
 * rejected or restored through dialogs that also swap the button image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Widget;
using Android.OS;
using GUILayer;
using Fennenix.Mobil.BaseLib;
using DalsaTor.NonGUI;
using DatabaseLib;
using Android.Content;

namespace DalsaTor
{
	public partial class frmOrders : FormWithHeader
	{
		

		/// <summary>
		/// Most branches end in OpenDetails. Inside dialog callbacks, that call and the state
		/// changes happen only after the user answers, and not at all if the answer is No.
		/// </summary>
		void itemView_pClicked(object sender, EventArgs e)
		{
			// The tag is set before the debounce check, so even an ignored tap updates it.
			this.view.pTag = (newItem as DataItemOrderView).pOrder;

			// ElapsedRealtime is in milliseconds and never goes backwards. Example: with the last
			// handled tap at 5000 ms, a tap at 5800 gives 800 < 1000 and is ignored. A tap at 6100
			// passes and stores 6100. Ignored taps do not refresh the timestamp, so repeated
			// tapping does not extend the window.
			if ((global::Android.OS.SystemClock.ElapsedRealtime() - this.mLastOrderListFieldClickTime) < 1000L)
			{
				return;
			}
			this.mLastOrderListFieldClickTime = Android.OS.SystemClock.ElapsedRealtime();

			Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Order item is clicked"));

			// Get location for storage in DB
			PIGeoCoordinateData pGeoCoordinateData = PIDevice.GetLocation();


			// The location is read before branching but used only in the wait-time callback below,
			// where a null result is skipped.
			XLog.DebugLog(XLog.EDebugLogLevel.INFO, "List view item clicked");

			// The lambdas below capture this local, so they act on the order that was tapped, not
			// on whatever newItem holds when the dialog is answered.
			COrder clickedOrder = (newItem as DataItemOrderView).pOrder;

			if (clickedOrder.peRecordState == COrder.ERecordState.Work)
			{
				XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Order is shipment");
				XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Check for wait time status code");
				// Only status rows of the address returned by GetVisitedAddress are considered.
				int addressOId = clickedOrder.GetVisitedAddress().pi4OId;

				CStatus lastAddressStatus = null;
				using (CSQL.LockDb())
				{
					// Rows are sorted by creation time, newest first. FirstOrDefault yields null
					// when the address has no status yet. The lock is held only for this query.
					lastAddressStatus = CSQL.pDBLocked.Table<CStatus>().Where(st => st.pi4AddressOId == addressOId).OrderByDescending(x => x.pxtCreatedOn).FirstOrDefault();
				}
				
				// A wait time counts as still open when the newest status carries the configured
				// wait-time code.
				if (lastAddressStatus != null && lastAddressStatus.ps4StatusCode == CConfig.pCurrent.psWaitTimeStatusCode)
				{
					// Yes writes an end-of-wait status and opens the details. No only closes the
					// dialog and leaves the order unopened.
					StandardAlertBox(GetRes("Order_WaitTimeEnd"), GetRes("Order_WaitTimeEndMsg"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question, (args) =>
					{
						if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
						{
							XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Set wait time to end");
							Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Set wait time to end"));
							// Add new status --> register end time for last address
							CStatus status = new CStatus();
							status.peStatusType = CStatus.EStatusType.None;
							status.pi4OIdTranspoDispoServer = clickedOrder.pi4OIdTranspoDispoServer;
							status.pi4AddressOId = clickedOrder.GetVisitedAddress().pi4OId;
							status.pi4OrderOId = clickedOrder.pi4OId;
							status.ps4StatusCode = CConfig.pCurrent.psWaitTimeStatusCodeEnd;
							status.psComment = "";
							// This row is newer than the one found above, so on the next tap the
							// query returns it. Unless the end code equals the wait code, the
							// prompt is then not shown again.
							status.pxtCreatedOn = DateTime.Now;

							if (pGeoCoordinateData != null)
							{
								// Coordinates are stored only when the setting is exactly 1, and
								// only if a location was obtained.
								if (CConfig.pCurrent.piSaveGeoCoords == 1)
								{
									// Save for server
									status.psCoordinateLatitude = pGeoCoordinateData.psLatitude;
									status.psCoordinateLongitude = pGeoCoordinateData.psLongitude;

									// Save for client
									status.piProviderType = pGeoCoordinateData.piProviderType;
									status.pfAccuracy = pGeoCoordinateData.pfAccuracy;
								}
							}
							using (CSQL.LockDb())
							{
								CSQL.pDBLocked.Insert(status);
								Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "DB insert new status"));
							}
							// CreateMessage runs after the insert and outside the database lock.
							CAppDB.CreateMessage(status, CAppDB.EMasterDataType.None, true);
							
							XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Open order details");
							Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Open order details"));
							OpenDetails(clickedOrder);
						}

						PIAlertBox.Close();
					});

					// Returning here keeps the tap from falling through to the code after the
					// if/else while the dialog is open.
					return;
				}
				else
				{
					OpenDetails(clickedOrder);
					XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Open order details");
					Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Open order details"));
				}
			}
			else if (clickedOrder.peRecordState == COrder.ERecordState.Accept)
			{
				XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Order status is accepted");
				Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Order is accepted"));
				// WorkOrder is called before OpenDetails, as in every branch here that starts work
				// on an order.
				clickedOrder.WorkOrder();
				OpenDetails(clickedOrder);
				XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Open order details");
				Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Show order details"));
			}
			else if (clickedOrder.peRecordState == COrder.ERecordState.Sent || clickedOrder.peRecordState == COrder.ERecordState.Done)
			{
				XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Order status is done or sent");
				Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Order status is finsih or sent"));
				// A read-only finished order can be opened after confirmation. Otherwise only a
				// warning is shown and the details stay closed.
				if (clickedOrder.pbReadOnly)
				{
					StandardAlertBox(GetRes("Order_OpenReadOnly"), GetRes("Order_OpenReadOnlyMsg"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question,
							  (args) =>
							  {
								  if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
								  {
									  OpenDetails(clickedOrder);
									  XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Open order details read only");
									  Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Open order details read only"));
								  }
								  PIAlertBox.Close();
							  });
				}
				else
				{
					StandardAlertBox(GetRes("Order_OrderFinished"), GetRes("Order_OrderReadOnly"), PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Warning, null);
					Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Show read only warning"));
				}
				
			}
			else if (clickedOrder.peRecordState == COrder.ERecordState.New)
			{
				//Pickups cannot be worked before they are accepted
				if (clickedOrder.peOrderType == COrder.EOrderType.Pickup)
				{
					// A new pickup shows a warning and nothing else. Every other new order goes on
					// to the working-order check.
					StandardAlertBox(GetRes("Order_OrderNotAccept"), GetRes("Order_OrderAccepTip"), PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Warning, null);
				}
				else
				{
					XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Order status is new");
					Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Order status is new"));
					COrder workingOrder = null;

					using (CSQL.LockDb())
					{
						// ToList never returns null, so the null test never fires. When several
						// orders are in Work state, only the first returned is used.
						List<COrder> list = CSQL.pDBLocked.Table<COrder>().Where(o => (int)o.peRecordState == (int)COrder.ERecordState.Work).ToList();
						if (list != null && list.Count > 0)
						{
							workingOrder = list.FirstOrDefault();
						}
					}

					// The tapped order is New here, so it cannot be the order found in Work state.
					if (workingOrder != null)
					{

						if (workingOrder.peOrderType == COrder.EOrderType.Pickup)
						{
							XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Order is pickup");
							Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Order type is pickup"));
							// When the working order is a pickup, it is left as it is and the
							// tapped order is also put to work.
							clickedOrder.WorkOrder();
							XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Open order details");
							Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Open order details"));
							OpenDetails(clickedOrder);
						}
						else
						{
							XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Order is shipment");
							Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Order is shipment"));
							XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Check for manatory fields");
							Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Check for mandatory fields"));
							// An empty string means every mandatory field is filled. Otherwise the
							// returned text is appended to the warning message, for example the
							// message text followed by the missing field names.
							string mandatoryStatus = CheckMandatoryFieldsForOrder(workingOrder);
							XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Mandatory fields status= " + mandatoryStatus);
							Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Mandatory fields = " + mandatoryStatus));
							if (mandatoryStatus != "")
							{
								StandardAlertBox(GetRes("OrderWorkStatusError"), GetRes("OrderWorkStatusErrorMsg") + mandatoryStatus, PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Warning, null);
								Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Mandatory fields are not filled"));
							}
							else
							{
								
								// Yes finishes the working order and then starts the tapped one.
								// No changes nothing.
								StandardAlertBox(GetRes("Order_SaveWork"), GetRes("Order_SaveCurrentWorkMsg"),
										 PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question,
										 (args) =>
										 {
											 if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
											 {
												 List<COrder> selectedOrders = new List<COrder>();
												 selectedOrders.Add(workingOrder);
												 // FinishOrder gets a one-element list holding the
												 // working order itself, with false as the second
												 // argument.
												 workingOrder.FinishOrder(selectedOrders, false);
												 clickedOrder.WorkOrder();
												 OpenDetails(clickedOrder);
												 XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Open order details");
												 Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Open order details"));
											 }
											 PIAlertBox.Close();
										 });
							}
						}
					}
					else
					{
						clickedOrder.WorkOrder();
						XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Open order details");
						Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Open order details"));
						OpenDetails(clickedOrder);
					}
				}
				
			}
			else if (clickedOrder.peRecordState == COrder.ERecordState.Sleep)
			{
				// Sleeping orders go through the same working-order check as new ones, with
				// different handling when fields are missing.
				COrder workingOrder = null;
				using (CSQL.LockDb())
				{
					// Like the New branch, only the first working order found is used. If more than
					// one order is in Work state, the rest are ignored here.
					workingOrder = CSQL.pDBLocked.Table<COrder>().Where(o => (int)o.peRecordState == (int)COrder.ERecordState.Work).FirstOrDefault();
				}
				

				if (workingOrder != null)
				{
					if (workingOrder.peOrderType == COrder.EOrderType.Pickup)
					{
						Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Order type is pickup"));
						Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Open order details"));

						XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Order is pickup");
						XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Open order details");

						// Unlike the New branch, a sleeping order opens here without WorkOrder or
						// SetLastStatus being called.
						OpenDetails(clickedOrder);
					}
					else
					{
						Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Order type is shipment"));
						Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Check for mandatory fields"));

						XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Order is shipment");
						XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Check for manatory fields");

						string mandatoryStatus = CheckMandatoryFieldsForOrder(workingOrder);
						XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Mandatory fields status= " + mandatoryStatus);

						Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Mandatory fields=" + mandatoryStatus));
						// Here missing mandatory fields do not block the switch. Instead the user
						// is offered to put the working order to sleep.
						if (mandatoryStatus != "")
						{
							StandardAlertBox(GetRes("Order_Sleep"), GetRes("Order_SleepMsg"), PIAlertBox.EAlertBoxButtons.YesNo, PIAlertBox.EDialogIcons.Question, (args) =>
							{
								if (args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
								{
									workingOrder.SleepOrder();
									// SetLastStatus receives the current state (Sleep) before
									// WorkOrder changes it. Calling it after would record the new
									// state instead.
									clickedOrder.SetLastStatus(clickedOrder.peRecordState);
									clickedOrder.WorkOrder();
									OpenDetails(clickedOrder);

									XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Open order details");
									Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Open order details"));
								}
								PIAlertBox.Close();
							});
							
						}
						else
						{
							// This confirmation uses MessageBox and EMessageBoxButtons rather than
							// StandardAlertBox, so its answer is compared against a different
							// enum.
							MessageBox(GetRes("Order_SaveWork"), GetRes("Order_SaveCurrentWorkMsg"),
									 EMessageBoxButtons.YesNo, "question",
									 (args) =>
									 {
										 if (args.peButton == EMessageBoxButtons.Yes)
										 {
											 List<COrder> selectedOrders = new List<COrder>();
											 selectedOrders.Add(workingOrder);
											 // As in the New branch, the working order is finished
											 // before the tapped order is put to work.
											 workingOrder.FinishOrder(selectedOrders, false);
											 clickedOrder.SetLastStatus(clickedOrder.peRecordState);
											 clickedOrder.WorkOrder();
											 OpenDetails(clickedOrder);
											 XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Open order details");
											 Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Open order details"));
										 }
									 });
						}

					}
				}
				else
				{
					// With no order in Work state, the sleeping order resumes directly, recording
					// its prior state first.
					clickedOrder.SetLastStatus(clickedOrder.peRecordState);
					clickedOrder.WorkOrder();
					XLog.DebugLog(XLog.EDebugLogLevel.INFO, "Open order details");
					Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Open order details"));
					OpenDetails(clickedOrder);
				}
				
			}
			else
			{
				// Reached for any record state not handled above.
				StandardAlertBox(GetRes("Order_OrderNotAccept"), GetRes("Order_TipOrderAccept"), PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Warning, null);
				Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "Order not accepted"));
			}
		}

		/// <summary>
		/// Only pickups can change state from this button. For other order types, only the New
		/// state reacts, with a notice.
		/// </summary>
		void btnOrderStatus_pClicked(object sender, EventArgs e)
		{
			COrder clickedOrder = (newItem as DataItemOrderView).pOrder;
			if (clickedOrder.peOrderType == COrder.EOrderType.Pickup)
			{
				if (clickedOrder.peRecordState == COrder.ERecordState.New)
				{
					// In this text-input dialog, Cancel rejects the order with the typed text as
					// the reason, and OK accepts it. In both cases the button image is swapped to
					// match.
					view.pForm.AlertBoxWithTextInput(GetRes("OrderDetail_NewOrder"), GetRes("OrderDetail_NewOrderAccept"), PIAlertBoxBase.EAlertBoxButtons.OKCancel, PIAlertBoxBase.EDialogIcons.Question,
						(args) =>
						{
							if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.Cancel)
							{
								clickedOrder.Cancel(args.psText);
								btnOrderStatus.SetImageResource("btnorderrejected");
							}
							else if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.OK)
							{
								clickedOrder.Accept();
								btnOrderStatus.SetImageResource("btnorderaccepted");
							}
							// This dialog is closed through PIAlertBoxWithTextInput.m_cInstance,
							// not PIAlertBox.Close.
							PIAlertBoxWithTextInput.m_cInstance.Close();
						});
				}
				else if (clickedOrder.peRecordState == COrder.ERecordState.Cancel)
				{
					view.pForm.StandardAlertBox(GetRes("OrderDetail_ResetCancelOrder"), GetRes("OrderDetail_ResetCancelOrderMsg"), PIAlertBox.EAlertBoxButtons.CancelOK, PIAlertBox.EDialogIcons.Question,
						(args) =>
						{
							if (args.peButton == PIAlertBox.EAlertBoxButtons.OK)
							{
								// A cancelled pickup is restored by setting the state directly and
								// saving it, without calling Accept.
								clickedOrder.peRecordState = COrder.ERecordState.Accept;
								using (CSQL.LockDb())
								{
									CSQL.pDBLocked.Update(clickedOrder);
								}
								btnOrderStatus.SetImageResource("btnorderaccepted");
								img.SetImageResource("pickupicon_black");
							}
							PIAlertBox.Close();
						});
				}
				else if (clickedOrder.peRecordState == COrder.ERecordState.Accept)
				{
					// Only Cancel acts here. The typed reason is stored in psCancelReason and also
					// passed to Cancel. OK just closes the dialog.
					view.pForm.AlertBoxWithTextInput(GetRes("OrderDetail_CancelAcceptedOrder"), GetRes("OrderDetail_CancelAcceptedOrderMsg"), PIAlertBoxBase.EAlertBoxButtons.OKCancel, PIAlertBoxBase.EDialogIcons.Question,
						(args) =>
						{
							if (args.peButton == PIAlertBoxBase.EAlertBoxButtons.Cancel)
							{
								clickedOrder.psCancelReason = args.psText;
								clickedOrder.Cancel(args.psText);
								btnOrderStatus.SetImageResource("btnorderrejected");
                                img.SetImageResource("pickupicon_black");
							}
							PIAlertBoxWithTextInput.m_cInstance.Close();
						}, 2);
				}
			}
			else
			{
				if (clickedOrder.peRecordState == COrder.ERecordState.New)
				{
					// A non-pickup in New state only gets an informational warning, and its state
					// is not changed.
					view.pForm.StandardAlertBox(GetRes("OrderDetail_NewOrder"), GetRes("OrderDetail_NewOrderAutoconfirm"), PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Warning, null);
				
				}
			}
		}
	}
}
