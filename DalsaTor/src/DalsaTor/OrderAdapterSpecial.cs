/*
 * Binds order records to the rows of a list view in the "order_type_special" layout, and handles
 * the per-row buttons that record delivery statuses and finish, park or reset orders. The
 * constructor stores the instance and its list view in static fields, so the static click handlers
 * can reach the current form and refresh the adapter; a newer instance replaces both. FillRow
 * takes the order out of each item, records it and passes it to FillListViewItem. That method
 * wires the events, fills the labels and icons, and builds the status summary for orders in work,
 * done or sent. The three special buttons write one status per package unit plus one order status.
 * They then go on to a detail form, to a picture form followed by a signatory prompt, or to a
 * not-delivered dropdown; the last two end in ExitFormAndSaveState. Most button handlers share one
 * timestamp, which drops a second click that comes within a second of the first.
 */
namespace DalsaTor
{
	#region

	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;
	using Android.OS;
	using Fennenix.Mobil.BaseLib;
	using DatabaseLib;
	using GUILayer;

	#endregion

	/// <summary>
	/// Adapter for the "order_type_special" row layout. Its state is static, so the static event
	/// handlers can find the list view, its form and the adapter without holding an instance.
	/// </summary>
	public class OrderAdapterSpecial : PIDataAdapter
	{
		#region

		/// <summary>
		/// The most recently built adapter. Handlers call NotifyDataSetChanged on it after they
		/// change an order, so it must exist before any row button is pressed.
		/// </summary>
		public static OrderAdapterSpecial _pOrderAdapter;
		/// <summary>
		/// Collects every order that passes through FillRow. Only the constructor resets it, so an
		/// order whose row is filled again is added again.
		/// </summary>
		public static List<COrder> _pCOrders;
		static PIImage imgWait;

		/// <summary>
		/// Picture form opened by btnSpecial2_click. It is kept here so that
		/// CloseShipStatusPreviewView can close it when the form reports its result.
		/// </summary>
		static frmShipmentSpecialPicture sf;
		/// <summary>
		/// Points at the advanced status label of the row filled most recently. FillListViewItem
		/// repoints it just before SetAdvancedStatusLabel writes through it.
		/// </summary>
		static PILabel lblAdvancedStatus;
		static PIImage imgInfo;

		/// <summary>
		/// List view whose form hosts every dialog and child form that the static handlers open.
		/// The handlers cast that form to FormWithHeader or PIForm.
		/// </summary>
		public static PIListView _listView;

		/// <summary>
		/// Handling instructions form opened most recently by btnShowAdditionalDialog_click.
		/// </summary>
		public static frmHandlingInstructions instructions;
		/// <summary>
		/// Elapsed realtime in milliseconds of the last accepted click, shared by the debounced
		/// handlers. Example: after a click accepted at 5000, a click at 5800 gives 800 &lt; 1000
		/// and is ignored, while a click at 6200 passes and stores 6200.
		/// </summary>
		static long mLastButtonMenuClickTime;

		#endregion




		/// <summary>
		/// Passes the layout name to the base adapter, then replaces the static order list, list
		/// view and adapter reference. Whichever instance was built last therefore serves all the
		/// static handlers.
		/// </summary>
		public OrderAdapterSpecial ( PIListView listView )
			: base ( listView, "order_type_special" )
		{

			_pCOrders = new List<COrder> ();

			_listView = listView;
			_pOrderAdapter = this;



		} // constructor


		/// <summary>
		/// Runs once per row fill. An item with no data, or one whose data holds a null order, is
		/// left as it is. The cast requires pData to be a COrderListViewItem.
		/// </summary>
		public override void FillRow ( int position, PIListViewItem item )
		{
			if ( item.pData != null )
			{
				COrder Order = ( ( COrderListViewItem ) item.pData ).pOrder;
				if ( Order != null )
				{
					// The order is appended on each fill before the row is drawn. Scrolling a row
					// back into view adds its order once more.
					_pCOrders.Add ( Order );
					FillListViewItem ( item, Order );
				}
			}
		} // FillRow



		/// <summary>
		/// Builds the multi-line summary in lblAdvancedStatus: the time slot, the latest customer
		/// status at the visited address, the signatory and signature kind, whether any package
		/// unit has a picture, and the order's last status. It also sets btnSave enabled only when
		/// the order has a status. Any exception is logged with its stack trace. In that case the
		/// label stays visible with its earlier text, and the button may keep its earlier state.
		/// </summary>
		static void SetAdvancedStatusLabel ( COrder Order, PIButton btnSave )
		{

			try
			{
				
				Logging.AddMessage ( new LogMessage ( Logging.LogLevel.Info, "Set advanced status label" ) );
				lblAdvancedStatus.pbVisible		= true;
				StringBuilder sbStatus			= new StringBuilder ();
				// A null or empty time slot adds no line, so the summary then starts with the
				// customer status line.
				if ( Order.psTimeSlot != null && Order.psTimeSlot != "" )
				{
					sbStatus.AppendLine ( Order.psTimeSlot );
				}

				Logging.AddMessage ( new LogMessage ( Logging.LogLevel.Info, "Get AddressOid" ) );
				// The OId of the address the order visits is the key for looking up the customer
				// status below.
				int i4CurrentAddressOid			= Order.GetVisitedAddress ().pi4OId;
				Logging.AddMessage ( new LogMessage ( Logging.LogLevel.Info, "AddressOId=" + i4CurrentAddressOid.ToString () ) );
				CStatus cStatus					= null;
				// The query runs inside the scope returned by CSQL.LockDb, and pDBLocked is used
				// only within it. The scope ends with the using block.
				using ( CSQL.LockDb () )
				{
					// Takes the newest status for this address by creation time. It is null when
					// the address has no status, which selects the "no order status" line.
					cStatus						= CSQL.pDBLocked.Table<CStatus> ().Where ( st => st.pi4AddressOId == i4CurrentAddressOid ).OrderByDescending ( x => x.pxtCreatedOn ).FirstOrDefault ();
				}

				if ( cStatus != null )
				{
					CStatusCode cCustomerStatus = CStatusCode.GetStatusForCode ( cStatus.ps4StatusCode, CStatusCode.EStatusType.CustomerStatus );
					// A code without a customer status entry, or an entry with an empty
					// description, gives an empty string, so the line shows only the label text.
					string sCustomerInfo = cCustomerStatus == null ? "" : String.IsNullOrEmpty ( cCustomerStatus.psDescription ) ? "" : cCustomerStatus.psDescription;
					string sInfo		= "";
					if ( cStatus.ps4StatusCode == "-1" )
					{
						sInfo = sCustomerInfo;
					}
					else
					{
						sInfo			= sCustomerInfo;
					}
					sbStatus.AppendLine ( GetRes ( "OrderWorkStatus_YesOrderStatus" ) + " " + sInfo );
				}
				else
				{
					sbStatus.AppendLine ( GetRes ( "OrderWorkStatus_NoOrderStatus" ) );
				}

				Logging.AddMessage ( new LogMessage ( Logging.LogLevel.Info, "Set signature info" ) );
				sbStatus.AppendLine ( GetRes ( "OrderWorkStatus_SignatoryLabel" ) + " " + Order.psSignatureAsText );
				// A paper signature with a photo comes before a plain paper signature. Without
				// either, the line tells whether a drawn signature exists, where null or empty
				// counts as none.
				if ( Order.pbSignatureBon && !string.IsNullOrEmpty ( Order.psSignaturePaperImage ) )
				{
					sbStatus.AppendLine ( GetRes ( "SignatureOnPaperWithPhoto" ) );
				}
				else if ( Order.pbSignatureBon )
				{
					sbStatus.AppendLine ( GetRes ( "SignatureOnPaper" ) );
				}
				else
				{
					sbStatus.AppendLine ( Order.psSignature == "" || Order.psSignature == null ? GetRes ( "OrderWorkStatus_SignatureNo" ) : GetRes ( "OrderWorkStatus_SignatureYes" ) );
				}
				Logging.AddMessage ( new LogMessage ( Logging.LogLevel.Info, "Set signature info sucess" ) );

				Logging.AddMessage ( new LogMessage ( Logging.LogLevel.Info, "Set picture infos" ) );
				
				bool bPictureFound = false;
				// Stops at the first package unit with a non-empty picture GUID. An order with no
				// package units reports no picture.
				foreach ( CPackageUnit cPackage in Order.pxlPackageUnits )
				{
					if ( cPackage.psPictureGuid != "" && cPackage.psPictureGuid != null )
					{
						bPictureFound = true;
						break;
					}
				}
				sbStatus.AppendLine ( bPictureFound ? GetRes ( "OrderWorkStatus_PictureYes" ) : GetRes ( "OrderWorkStatus_PictureNo" ) );
				Logging.AddMessage ( new LogMessage ( Logging.LogLevel.Info, "Set picture infos success" ) );
				Logging.AddMessage ( new LogMessage ( Logging.LogLevel.Info, "Get status for Order" ) );

				// The save button is enabled only when the order has at least one status.
				// Otherwise it is disabled and the "no shipment status" line is shown instead.
				if ( Order.pxlStatus.Count > 0 )
				{
					btnSave.pbEnabled = true;
					// Only the last entry of the order's status list counts; this method does no
					// date ordering.
					string status = Order.pxlStatus.Last ().ps4StatusCode;
					string statusinfo = "";


					// Pickup sheet mode looks the code up among the customer status codes, and
					// every other mode among the shipment status codes. In both, the entry under
					// "-1" is fetched by indexer before the lookup, so that key must exist or a
					// KeyNotFoundException is thrown.
					if ( CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet ) 
					{
						CStatusCode shipmentStatusCode = CStatusCode.pDicCustomerStatusCodes.TryGetValue ( status, CStatusCode.pDicCustomerStatusCodes [ "-1" ] );
						CStatusCode pStatusCode = CStatusCode.GetStatusForCode ( shipmentStatusCode.ps4StatusCode, CStatusCode.EStatusType.CustomerStatus );
						string shipmentinfo = ( pStatusCode == null ? "" : pStatusCode.psDescription );
						if ( shipmentStatusCode.ps4StatusCode == "-1" )
						{
							statusinfo = shipmentinfo;
						}
						else
						{
							statusinfo = shipmentinfo;
						}
					}
					else
					{
						CStatusCode shipmentStatusCode = CStatusCode.pdicShipmentStatusCodes.TryGetValue ( status, CStatusCode.pdicShipmentStatusCodes [ "-1" ] );
						// The code found is then resolved again, as an order status, to get its
						// description; a missing entry gives an empty text.
						CStatusCode pStatusCode = CStatusCode.GetStatusForCode ( shipmentStatusCode.ps4StatusCode, CStatusCode.EStatusType.OrderStatus );
						string shipmentinfo = ( pStatusCode == null ? "" : pStatusCode.psDescription );
						if ( shipmentStatusCode.ps4StatusCode == "-1" )
						{
							statusinfo = shipmentinfo;
						}
						else
						{
							statusinfo = shipmentinfo;
						}

					}

					sbStatus.AppendLine ( GetRes ( "OrderDetail_StatusLabel" ) + " " + statusinfo );

				}
				else
				{
					Logging.AddMessage ( new LogMessage ( Logging.LogLevel.Info, "Order status is nort available" ) );
					btnSave.pbEnabled = false;
					sbStatus.AppendLine ( GetRes ( "OrderWorkStatus_NoShipStatus" ) );
				}

				// The text is assigned only after every line has been appended, so a failure
				// partway through leaves the earlier text in place.
				lblAdvancedStatus.pText			= sbStatus.ToString ();
			}
			catch ( Exception ex )
			{
				Console.WriteLine ( "Exception Set advanced label:" + ex.StackTrace );
				Logging.AddMessage ( new LogMessage ( Logging.LogLevel.Error, "Exception Set Advanced label:" + ex.StackTrace ) );

			}
		}


		/// <summary>
		/// Fills one row from an order and wires its controls. Handlers added by removing and then
		/// adding again stay single when a reused row is filled again. Handlers added only when
		/// lvi.pbNew is set are attached once per created row and read the order from lvi.pData at
		/// click time, so they follow whatever order the row shows later. Stueckgut mode takes the
		/// standard branch and every other mode the extended one. The end of the method handles the
		/// summary, selection, colour and icons.
		/// </summary>
		public static void FillListViewItem ( PIListViewItem lvi, COrder Order )
		{
   
			#region configure control events and tags

			// Button status
			#region btnStatus_ListItem 

			PIButton btnSpecial1					= lvi.GetControl<PIButton> ( "btnSpecial1" );
			PIButton btnSpecial2					= lvi.GetControl<PIButton> ( "btnSpecial2" );
			PIButton btnSpecial3					= lvi.GetControl<PIButton> ( "btnSpecial3" );




			// Removing before adding keeps exactly one subscription when a recycled row is filled
			// again. Static method groups compare equal, so the removal matches the earlier
			// addition.
			btnSpecial1.Click					   -= btnSpecial1_click;
			btnSpecial1.Click						+= btnSpecial1_click;

			btnSpecial2.Click					   -= btnSpecial2_click;
			btnSpecial2.Click						+= btnSpecial2_click;

			btnSpecial3.Click					   -= btnSpecial3_click;
			btnSpecial3.Click						+= btnSpecial3_click;

			
			// The click handlers read the order back from pTag, so the tags must be renewed on
			// every fill or a reused row would act on its previous order.
			btnSpecial1.pTag						= Order;
			btnSpecial2.pTag						= Order;
			btnSpecial3.pTag						= Order;


			// The special buttons are hidden once any package unit has a status. The pickup check
			// below hides them for pickups in every case.
			if(Order.pxlPackageUnits.Any(p=>p.pbStatusExists))
			{
				btnSpecial1.pbVisible				= false;
				btnSpecial2.pbVisible				= false;
				btnSpecial3.pbVisible				= false;
			}
			else
			{
				btnSpecial1.pbVisible				= true;
				btnSpecial2.pbVisible				= true;
				btnSpecial3.pbVisible				= true;
			}

			if (Order.peOrderType == COrder.EOrderType.Pickup)
			{
				btnSpecial1.pbVisible				= false;
				btnSpecial2.pbVisible				= false;
				btnSpecial3.pbVisible				= false;
			}

			#endregion

			// Img symbol pickup/delivery
			PIImage img 							= lvi.GetControl<PIImage> ( "symbol" );

			// Label title
			PILabel lblTitle 						= lvi.GetControl<PILabel> ( "txtTitle" );

			// Label company
			PILabel lblCompany						= lvi.GetControl<PILabel> ( "lblCompany" );

			// Label address
			PILabel lblAddress						= lvi.GetControl<PILabel> ( "lblAddress" );

			// Label place
			PILabel lblPlace 						= lvi.GetControl<PILabel> ( "lblPlace" );

			// Label positions
			PILabel lblWeightUnits 					= lvi.GetControl<PILabel> ( "lblWeight" );

			// Label Description
			PILabel lblDescription					= lvi.GetControl<PILabel> ( "lblDescription" );

		
			// save current order
			PIButton btnSaveCurrentOrder 			= lvi.GetControl<PIButton> ( "btnSaveCurrentOrder" );

			// remove order
			PIButton btnRemoveOrder 				= lvi.GetControl<PIButton> ( "btnRemoveOrder" );

			// save order
			PIButton btnSaveWorkOrder 				= lvi.GetControl<PIButton> ( "btnSaveWorkOrder" );

		
			// COD
			PILabel lblCOD 							= lvi.GetControl<PILabel> ( "lblCOD" );

			PILabel lblIndemnity					= lvi.GetControl<PILabel> ( "lblPremiumText" );


			// recipient label
			PILabel lblRecipientLabel 				= lvi.GetControl<PILabel> ( "lblRecipientLabel" );

			// recipient COMPANY
			PILabel lblRecipientCompany				= lvi.GetControl<PILabel> ( "lblRecipientCompany" );



			// recipient Address
			PILabel lblReceiptAddress				= lvi.GetControl<PILabel> ( "lblRecipientAddress" );

			// recipient Place
			PILabel lblReceiptPlace 				= lvi.GetControl<PILabel> ( "lblRecipientPlace" );

			
			PILabel lblCreationDate					= lvi.GetControl<PILabel> ( "lblCreationDate" );



			#region MARK list

			#region PUT handling instructions symbols in MARK list
			// Only instructions whose handling instruction has a picture get an icon, placed in
			// the image slots hi_1 to hi_4 in list order.
			if ( Order.hasInstructions && Order.pxlInstructions != null )
			{
				List<CHandlingInstruction> lHIns = new List<CHandlingInstruction> ();
				foreach ( CInstruction aInstruction in Order.pxlInstructions )
				{
					if ( aInstruction.pHandlingInstractions != null && aInstruction.pHandlingInstractions.pbHasPicture )
					{
						lHIns.Add ( aInstruction.pHandlingInstractions );
					}
				}

				if ( lHIns != null )
				{
					int i = 1;
					// Example: three pictured instructions fill hi_1 to hi_3 and leave i at 4, so
					// the loop hides hi_4. With none, i stays 1 and hi_1 to hi_4 are hidden. With
					// five or more, no slot is changed.
					if ( lHIns.Count < 5 )
					{
						foreach ( CHandlingInstruction hins in lHIns )
						{
							PIImage hiImage = lvi.GetControl<PIImage> ( "hi_" + i );
							hiImage.SetImageFromByteArray ( hins.pHIImage.paIcon );
							hiImage.pbVisible = true;
							i++;
						}

						if ( i < 5 )
						{
							for ( int j = i ; j < 5 ; j++ )
							{
								PIImage hiImage = lvi.GetControl<PIImage> ( "hi_" + j );
								hiImage.pbVisible = false;
							}
						}

					}
				}
			}
			#endregion


			#region PUT indemenity premium text in MARK list
			// Adds one line per key, each taken from the resource "StatusCodePremium_" plus the
			// key; the dictionary's values are not shown. Example: keys 3 and 7 give the texts of
			// StatusCodePremium_3 and StatusCodePremium_7.
			if ( Order.pDictPremiumOrder != null && Order.pDictPremiumOrder.Count > 0 )
			{
				StringBuilder pPremiumText = new StringBuilder ();

				foreach ( KeyValuePair<int, string> pair in Order.pDictPremiumOrder )
				{
					pPremiumText.AppendLine ( GetRes ( "StatusCodePremium_" + pair.Key ) );
				} 

				lblIndemnity.pText = pPremiumText.ToString ();
				lblIndemnity.pbVisible = true;
			}
			else
			{
				lblIndemnity.pbVisible = false;
			}
          
			#endregion

			// Only orders in work get the remove, sleep and save handlers. btnSaveCurrentOrder is
			// bound to the sleep prompt and btnSaveWorkOrder to the save prompt.
			if ( Order.peRecordState == COrder.ERecordState.Work )
			{
				// if order is in work set buttons visible to perform state changes

				// COD
				if ( Order.pr4COD > 0 )
				{
					// The COD label shows only for a cash-on-delivery amount above zero; zero or
					// less hides it.
					lblCOD.pbVisible = true;
				}
				else
				{
					lblCOD.pbVisible = false;
				}
				btnRemoveOrder.Click 					   -= btnRemoveOrder_click;
				btnRemoveOrder.Click						+= btnRemoveOrder_click;

				btnSaveCurrentOrder.Click				   -= btnRejectWorkOrder_click;
				btnSaveCurrentOrder.Click					+= btnRejectWorkOrder_click;

				btnSaveWorkOrder.Click					   -= btnSaveCurrentOrder_click;
				btnSaveWorkOrder.Click						+= btnSaveCurrentOrder_click;

				btnRemoveOrder.pTag							= Order;
				btnSaveCurrentOrder.pTag					= Order;
				btnSaveWorkOrder.pTag						= Order;

			}
			#endregion

			#region COLOR ITEM BEFORE ADD IT TO CHECK LIST
			// A checked order makes the form's multiple-status button visible with the mark text.
			// The row's form must be a frmOrders, or the cast gives null and reading its button
			// throws.
			if ( Order.pbChecked )
			{

				PIButton statusMultipleBtn	= ( lvi.pForm as frmOrders ).btnStatusMultiple;
				if ( statusMultipleBtn != null )
				{
					statusMultipleBtn.pLocalizeText	= "Order_MarkOrders";
					statusMultipleBtn.pbVisible		= true;
				}
			}
			#endregion

            
			lblTitle.pText 							= Order.psReference;

			// Modes other than Stueckgut use the extended layout with load units, load date and
			// deviation. Stueckgut takes the standard branch further down.
			if(CConfig.pCurrent.peAppMode!=CConfig. EApplicationMode.Stueckgut)
			{
				PILabel lblCountry					= lvi.GetControl<PILabel> ( "lblCountry" );
				PILabel lblLoadUnits				= lvi.GetControl<PILabel> ( "lblLoadUnits" );
				PILabel lblLoadDate					= lvi.GetControl<PILabel> ( "lblLoadDate" );
				PILabel lblDeviation				= lvi.GetControl<PILabel> ( "lblDeviation" );

				// Shows the weight with up to two decimals, so 12.5 shows as 12.5 and 12.0 as 12,
				// followed by the resource unit text.
				lblWeightUnits.pHtmlText			= "<b>" + GetRes ( "OrderDetail_Weight" ) +"</b> " + Order.pr4GrossWeight.ToString ( "0.##" ) + " " + GetRes ( "OrderDetail_WeightMeasure" );

				lblLoadUnits.pHtmlText				= "<b>Ladeeinheiten</b>: " + Order.pi4Units;

				// A load date more than ten years in the past, such as default(DateTime), shows
				// N/A instead of a formatted date.
				if(Order.pxtLoadDate > DateTime.Now.AddYears(-10))
				{
					lblLoadDate.pHtmlText				= "<b>Verladetermin: " + Order.pxtLoadDate.ToString ( "MM/dd/yyyy" );
				}
				else
				{
					lblLoadDate.pHtmlText				= "<b>Verladetermin: N/A";
				}

			

				// Makes the deviation label visible as soon as one position is an adjustment, and
				// stops searching at that point.
				foreach ( CPosition cPosition in Order.pxlPositions )
				{
					if ( cPosition.pbIsAdjustment )
					{
						lblDeviation.pbVisible				= true;
						break;
					}
				}

				// Shipments show the recipient and other order types the sender. A null address
				// leaves the company, address and place labels as they were.
				CAddress address					= Order.peOrderType == COrder.EOrderType.Shipment ? Order.pRecipientAddress : Order.pSenderAddress;

				if ( address != null )
				{
					lblCompany.pText 					= address.psName1;
					lblAddress.pText 					= address.psStreet1;

					// Example: zip 12345, city X and no country give "12345 X"; with country Y the
					// text becomes "12345 X, Y".
					if ( String.IsNullOrEmpty ( address.psCountry ) )
					{
						lblPlace.pText 						= address.psZip + " " + address.psCity;
					}
					else
					{
						lblPlace.pText 						= address.psZip + " " + address.psCity + ", " + address.psCountry;
					}

				}

				PIButton btnRecStatus				= lvi.GetControl<PIButton> ( "btnRecStatus" );
				// Sets the status button image and the pickup or delivery icon for each record
				// state. A new delivery ends with the accepted image, because its branch overrides
				// the new image. A cancelled delivery keeps its current icon.
				switch ( Order.peRecordState )
				{
					case COrder.ERecordState.Accept:
						btnRecStatus.SetImageResource ( "btnorderaccepted" );
						if ( Order.peOrderType == COrder.EOrderType.Pickup )
						{
							img.SetImageResource ( "pickupicon_black" );
						}
						else
						{
							img.SetImageResource ( "deliveryicon_black" );
						}
						break;

					case COrder.ERecordState.Cancel:
						btnRecStatus.SetImageResource ( "btnorderrejected" );
						if ( Order.peOrderType == COrder.EOrderType.Pickup )
						{
							img.SetImageResource ( "pickupicon_black" );
						}
						break;

					case COrder.ERecordState.Done:
						btnRecStatus.SetImageResource ( "btnorderclosed" );
						if ( Order.peOrderType == COrder.EOrderType.Pickup )
						{
							img.SetImageResource ( "pickupicon_green" );
						}
						else
						{
							img.SetImageResource ( "deliveryicon_green" );
						}
						break;

					case COrder.ERecordState.New:
						btnRecStatus.SetImageResource ( "btnordernew" );
						if ( Order.peOrderType == COrder.EOrderType.Pickup )
						{
							img.SetImageResource ( "pickupicon_black" );
						}
						else
						{
							btnRecStatus.SetImageResource ( "btnorderaccepted" );
							img.SetImageResource ( "deliveryicon_black" );
						}
						break;

					case COrder.ERecordState.Sent:
						if ( Order.peOrderType == COrder.EOrderType.Pickup )
						{
							img.SetImageResource ( "pickupicon_green" );
						}
						else
						{
							img.SetImageResource ( "deliveryicon_green" );
						}
						btnRecStatus.SetImageResource ( "btnordertransmitted" );
						break;

					case COrder.ERecordState.Work:
						btnRecStatus.SetImageResource ( "btnorderaccepted" );
						if ( Order.peOrderType == COrder.EOrderType.Pickup )
						{
							img.SetImageResource ( "pickupicon_black" );
						}
						else
						{
							img.SetImageResource ( "deliveryicon_black" );
						}
						break;

					case COrder.ERecordState.Sleep:
						btnRecStatus.SetImageResource ( "btnorderaccepted" );
						if ( Order.peOrderType == COrder.EOrderType.Pickup )
						{
							img.SetImageResource ( "pickupicon_yellow" );
						}
						else
						{
							img.SetImageResource ( "deliveryicon_yellow" );
						}
						break;
				}
			}
			else // Standard mode
			{
				// The standard layout puts the weight and the position count on one plain-text
				// line.
				lblWeightUnits.pText = GetRes ( "OrderDetail_Weight" ) + " " + Order.pr4GrossWeight.ToString ( "0.##" ) + " " + GetRes ( "OrderDetail_WeightMeasure" ) + ", " + Order.GetPositionCountString ();

				// The COD text uses two decimals, so 49.9 gives 49.90. It is empty when the amount
				// is zero or less.
				lblCOD.pText						= Order.pr4COD > 0 ? GetRes ( "OrderDetail_COD" ) + " " + Order.pr4COD.ToString ( "0.00" ) + " " + GetRes ( "OrderDetail_CurrencyFormat" ) : "";

				PIButton btnOrderStatus				= lvi.GetControl<PIButton> ( "btnRecStatus" );
				switch ( Order.peRecordState )
				{
					case COrder.ERecordState.Accept:
						btnOrderStatus.SetImageResource ( "btnorderaccepted" );
						if ( Order.peOrderType == COrder.EOrderType.Pickup )
							img.SetImageResource ( "pickupicon_black" );
						else
							img.SetImageResource ( "deliveryicon_black" );
						break;

					case COrder.ERecordState.Cancel:
						btnOrderStatus.SetImageResource ( "btnorderrejected" );
						if ( Order.peOrderType == COrder.EOrderType.Pickup )
							img.SetImageResource ( "pickupicon_black" );
						break;

					case COrder.ERecordState.Done:
						btnOrderStatus.SetImageResource ( "btnorderclosed" );
						if ( Order.peOrderType == COrder.EOrderType.Pickup )
							img.SetImageResource ( "pickupicon_green" );
						else
							img.SetImageResource ( "deliveryicon_green" );
						break;

					case COrder.ERecordState.New:
						if ( Order.peOrderType == COrder.EOrderType.Pickup )
						{
							btnOrderStatus.SetImageResource ( "btnordernew" );
							img.SetImageResource ( "pickupicon_black" );
						}
						else
						{
							btnOrderStatus.SetImageResource ( "btnorderaccepted" );
							img.SetImageResource ( "deliveryicon_black" );
						}
						break;

					case COrder.ERecordState.Sent:
						if ( Order.peOrderType == COrder.EOrderType.Pickup )
							img.SetImageResource ( "pickupicon_green" );
						else
							img.SetImageResource ( "deliveryicon_green" );
						btnOrderStatus.SetImageResource ( "btnordertransmitted" );
						break;

					case COrder.ERecordState.Work:
						btnOrderStatus.SetImageResource ( "btnorderaccepted" );
						if ( Order.peOrderType == COrder.EOrderType.Pickup )
							img.SetImageResource ( "pickupicon_black" );
						else
							img.SetImageResource ( "deliveryicon_black" );
						break;

					case COrder.ERecordState.Sleep:
						btnOrderStatus.SetImageResource ( "btnorderaccepted" );
						if ( Order.peOrderType == COrder.EOrderType.Pickup )
							img.SetImageResource ( "pickupicon_yellow" );
						else
							img.SetImageResource ( "deliveryicon_yellow" );
						break;
				}

				CAddress address					= Order.peOrderType == COrder.EOrderType.Shipment ? Order.pRecipientAddress : Order.pSenderAddress;

				if ( address != null )
				{
					lblCompany.pText 					= address.psName1;
					lblAddress.pText 					= address.psStreet1;

					if ( String.IsNullOrEmpty ( address.psCountry ) )
					{
						lblPlace.pText 						= address.psZip + " " + address.psCity;
					}
					else
					{
						lblPlace.pText 						= address.psZip + " " + address.psCity + ", " + address.psCountry;
					}

				}




				// Pickups also show the recipient block, so a pickup must carry a recipient
				// address to fill those labels. Other order types hide the block.
				if ( Order.peOrderType == COrder.EOrderType.Pickup )
				{
					lblRecipientLabel.pbVisible 			= true;
					lblRecipientCompany.pbVisible 			= true;
					lblReceiptAddress.pbVisible				= true;
					lblReceiptPlace.pbVisible 				= true;

					lblRecipientLabel.pText 				= GetRes ( "OrderDetail_Recipient" );
					CAddress addrR							= Order.pRecipientAddress;

					lblRecipientCompany.pText				= addrR.psName1;
					lblReceiptAddress.pText 				= addrR.psStreet1;
					lblReceiptPlace.pText 					= addrR.psZip + " " + addrR.psCity;
				}
				else
				{
					lblRecipientLabel.pbVisible 			= false;
					lblRecipientCompany.pbVisible 			= false;
					lblReceiptAddress.pbVisible 			= false;
					lblReceiptPlace.pbVisible 				= false;
				}

				#region Inccorperate click listener into btnRecStatus

				// Attached only to a newly created row, so refilling the row does not stack
				// handlers. The clicked order is read from lvi.pData when the click happens.
				if (lvi.pbNew)
				{
					btnOrderStatus.Click += (a, b) =>
					{
						// get order
						COrder clickedOrder = ( ( ( COrderListViewItem ) lvi.pData ).pOrder );
						// for pickups, get Customer confirmation
						if ( clickedOrder.peOrderType == COrder.EOrderType.Pickup )
						{
							// new 
							if ( clickedOrder.peRecordState == COrder.ERecordState.New )
							{
								// New pickup: No cancels the order with the entered text as
								// reason, and Yes accepts it. Each answer updates the button
								// image, and the text-input dialog closes in every case.
								lvi.pParentListView.pForm.AlertBoxWithTextInput (
									GetRes ( "OrderDetail_NewOrder" ), // "Auftrag"
									GetRes ( "OrderDetail_NewOrderAccept" ), // "Auftrag anzunehmen?"
									PIAlertBoxBase.EAlertBoxButtons.YesNo, //"Ja", "Nein"
									PIAlertBoxBase.EDialogIcons.Question,					//  PIAlertBox, question mark icon
									( args ) => {

										//"Nein" , so set cancel
										if ( args.peButton == PIAlertBoxBase.EAlertBoxButtons.No )
										{
											clickedOrder.Cancel ( args.psText );
											btnOrderStatus.SetImageResource ( "btnorderrejected" );
										} // "Ja", then set it to accpted
										else if ( args.peButton == PIAlertBoxBase.EAlertBoxButtons.Yes )
										{
											clickedOrder.Accept ();
											btnOrderStatus.SetImageResource ( "btnorderaccepted" );
										}

										PIAlertBoxWithTextInput.m_cInstance.Close ();
									} );
							}
							// reset cancelled
							else if ( clickedOrder.peRecordState == COrder.ERecordState.Cancel )
							{
								// Cancelled pickup: Yes sets the state back to Accept and writes
								// the order to the database inside the lock. Any other answer only
								// closes the box.
								lvi.pParentListView.pForm.StandardAlertBox (
									GetRes ( "OrderDetail_ResetCancelOrder" ), // "Auftrag zurücksetzen"
									GetRes ( "OrderDetail_ResetCancelOrderMsg" ), //"Den letzten Status zurücksetzen?"
									PIAlertBox.EAlertBoxButtons.YesCancel,
									PIAlertBox.EDialogIcons.Question,
									( args ) => {

										if ( args.peButton == PIAlertBox.EAlertBoxButtons.Yes )
										{
											clickedOrder.peRecordState = COrder.ERecordState.Accept;
											using ( CSQL.LockDb () )
											{
												CSQL.pDBLocked.Update ( clickedOrder );
											}
											btnOrderStatus.SetImageResource ( "btnorderaccepted" );
											img.SetImageResource ( "pickupicon_black" );
										}

										PIAlertBox.Close ();
									} );
							}
							else if ( clickedOrder.peRecordState == COrder.ERecordState.Accept )
							{
								// Accepted pickup: only No acts. It stores the entered text as the
								// cancel reason, cancels the order and updates both images.
								lvi.pParentListView.pForm.AlertBoxWithTextInput (
									GetRes ( "OrderDetail_CancelAcceptedOrder" ), //"Bestätigter Auftrag"
									GetRes ( "OrderDetail_CancelAcceptedOrderMsg" ), //"Bereits bestätigter Auftrag stornieren?"
									PIAlertBoxBase.EAlertBoxButtons.YesNo, // "Ja", "Nein"
									PIAlertBoxBase.EDialogIcons.Question,
									( args ) => {

										// set cancel
										if ( args.peButton == PIAlertBoxBase.EAlertBoxButtons.No )
										{
											clickedOrder.psCancelReason = args.psText;
											clickedOrder.Cancel ( args.psText );

											btnOrderStatus.SetImageResource ( "btnorderrejected" );
											img.SetImageResource ( "pickupicon_black" );
										}

										PIAlertBoxWithTextInput.m_cInstance.Close ();
									}, 2 );
							}


						}
						// for delivery, store transport state saved/released
						else
						{
							// A delivery only shows an information box while it is new; clicks on
							// deliveries in other states do nothing.
							if ( clickedOrder.peRecordState == COrder.ERecordState.New )
							{
								lvi.pParentListView.pForm.StandardAlertBox (
									GetRes ( "OrderDetail_NewOrder" ), // "Auftrag"
									GetRes ( "OrderDetail_NewOrderAutoconfirm" ) ); // "Sendung wird automatisch bestätigt"
							}
						}
					};
				}

				#endregion

			} // Standard mode
			#endregion

			#region Label description
			// Description 2 is joined with a comma only when description 1 exists. Without
			// description 1 the label is hidden, even if description 2 is set.
			if ( Order.psDescription1 != null )
			{
				lblDescription.pbVisible			= true;
				if ( Order.psDescription2 != null )
				{
					lblDescription.pText            = Order.psDescription1 + ", " + Order.psDescription2;
				}
				else
				{
					lblDescription.pText            = Order.psDescription1;
				}
			}
			else
			{
				lblDescription.pbVisible			= false;
			}
			#endregion 
			// The transport start value is stripped of "{ts ", single quotes and "}" before
			// DateTime.Parse. Text that still does not parse throws, and the transport order
			// itself must be set.
			if ( !String.IsNullOrEmpty ( Order.pTransportOrder.psTransportStart ) )
			{
				DateTime dtCreation 		= DateTime.Parse ( Order.pTransportOrder.psTransportStart.Replace ( "{ts ", "" ).Replace ( "'", "" ).Replace ( "}", "" ) );
				lblCreationDate.pText 		= GetRes ( "TransportOrderCreationDate" ) + " " + dtCreation.ToShortDateString ();
			}

            PIButton btnShowAdditionalFile = lvi.GetControl<PIButton>("btnShowAdditionalFile");

            #region click listener for btnShowAdditionalFile

            // Attached once per created row. The tag set below tells the handler which order to
            // open.
            if (lvi.pbNew)
			{

                btnShowAdditionalFile.Click += btnShowAdditionalDialog_click; 
			}
			#endregion

			COrder orderInstruction = Order;
			// The info button shows when the order has COD, free text or instructions; otherwise
			// it is hidden while its click handler stays attached.
			if ( orderInstruction.isCODAvailable == true || orderInstruction.isFreeTextAvailable == true || orderInstruction.hasInstructions == true ) 
			{
				btnShowAdditionalFile.pTag								= orderInstruction;
				btnShowAdditionalFile.Click							   -= btnRemoveOrder_click;
				btnShowAdditionalFile.SetImageResource ( "imginfo" );
				btnShowAdditionalFile.pbVisible							= true; 
			}
			else
			{
				btnShowAdditionalFile.pbVisible							= false; 
			}


			#region Show advanced form

			// The static label is repointed at this row before SetAdvancedStatusLabel writes
			// through it, so these two steps must stay in this order.
			lblAdvancedStatus								= lvi.GetControl<PILabel> ( "lblAdvancedStatus" );
			// Orders in work are forced to checked and show the three action buttons along with
			// the summary. Done and sent orders show only the summary. All other states hide both.
			if ( Order.peRecordState == COrder.ERecordState.Work )
			{
				// order to check order items list
				Order.pbChecked							= true;

				btnSaveCurrentOrder.pbVisible			= true;
				btnRemoveOrder.pbVisible				= true;
				btnSaveWorkOrder.pbVisible				= true;

				SetAdvancedStatusLabel ( Order, btnSaveWorkOrder );

			}
			else
			{
				if ( Order.peRecordState == COrder.ERecordState.Done || Order.peRecordState == COrder.ERecordState.Sent )
				{
					SetAdvancedStatusLabel ( Order, btnSaveWorkOrder );
				}
				else
				{
					lblAdvancedStatus.pbVisible			= false;
				}

				btnSaveCurrentOrder.pbVisible			= false;
				btnRemoveOrder.pbVisible				= false;
				btnSaveWorkOrder.pbVisible 				= false;
			}
			#endregion


			#region FN: Add OrderItems to mark list when selected
			// The checkbox and background follow pbChecked, which the branch for orders in work
			// above may just have set to true.
			PICheckBox chkSelected 						= lvi.GetControl<PICheckBox> ( "chkSelected" );
			chkSelected.pChecked 						= Order.pbChecked;
			SetCheckColor ( lvi );

			// Repeats the icon choice after the layout branches. Pickups in Work or Sent, and
			// deliveries in Cancel or Sent, keep what the earlier switch set.
			if ( Order.peOrderType == COrder.EOrderType.Pickup )
			{
				if ( Order.peRecordState == COrder.ERecordState.New )
				{
					img.SetImageResource ( "pickupicon_black" );
				}
				if ( Order.peRecordState == COrder.ERecordState.Done )
				{
					img.SetImageResource ( "pickupicon_green" );
				}
				if ( Order.peRecordState == COrder.ERecordState.Accept )
				{
					img.SetImageResource ( "pickupicon_black" );
				}
				if ( Order.peRecordState == COrder.ERecordState.Cancel )
				{
					img.SetImageResource ( "pickupicon_black" );
				}
				if ( Order.peRecordState == COrder.ERecordState.Sleep )
				{
					img.SetImageResource ( "pickupicon_yellow" );
				}
			}
			else
			{
				if ( Order.peRecordState == COrder.ERecordState.New )
				{
					img.SetImageResource ( "deliveryicon_black" );
				}
				if ( Order.peRecordState == COrder.ERecordState.Done )
				{
					img.SetImageResource ( "deliveryicon_green" );
				}
				if ( Order.peRecordState == COrder.ERecordState.Accept )
				{
					img.SetImageResource ( "deliveryicon_black" );
				}
				if ( Order.peRecordState == COrder.ERecordState.Work )
				{
					img.SetImageResource ( "deliveryicon_black" );
				}
				if ( Order.peRecordState == COrder.ERecordState.Sleep )
				{
					img.SetImageResource ( "deliveryicon_yellow" );
				}
			}
			// The checkbox writes its state back to the order the row shows now, recolours the row
			// and tells the form that the selection changed.
			if ( lvi.pbNew )
			{
				chkSelected.Click += (a, b) =>
				{
					COrder order						= ( ( ( COrderListViewItem ) lvi.pData ).pOrder );
					order.pbChecked						= chkSelected.pChecked;
					SetCheckColor ( lvi );

					( ( lvi.pForm ) as frmOrders ).SelectionChanged ();
				};

				// A press flashes the row orange. After 500 ms the colour is set again from
				// pbChecked.
				lvi.MouseDown += delegate 
				{
					lvi.SetBackgroundColor ( System.Drawing.Color.Orange );
					BaseLib.PITimer.ExecuteDelayed ( 500, () => SetCheckColor ( lvi ), lvi.pForm );
				};
			}
			#endregion

		} // FillListViewItem


		/// <summary>
		/// Not-delivered path. It offers a dropdown of not-delivered codes. On Ok it writes an OK
		/// status for each package unit, then an order status with the chosen code, then asks
		/// whether to finish the order. Cancel writes nothing.
		/// </summary>
		static void btnSpecial3_click ( object sender, EventArgs e )
		{

			// Debounce: a click within 1000 ms of the last accepted click returns at once, without
			// updating the timestamp.
			if ( SystemClock.ElapsedRealtime () - mLastButtonMenuClickTime < 1000 )
			{
				return;
			}
			mLastButtonMenuClickTime				= SystemClock.ElapsedRealtime ();

			PIButton btnSender						= sender as PIButton;
			COrder order							= (COrder)btnSender.pTag;
			var headerForm							= (FormWithHeader)_listView.pForm;

			List<string> statusDropdown				= new List<string>();
			// The dropdown holds the codes, and statusCodes maps each code to its abbreviation for
			// the dialog.
			Dictionary<string,string> statusCodes	= new Dictionary<string, string> ();
			
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Loop status codes"));
			foreach (var pair in CStatusCode.NotDeliveredStatus())
			{
				statusCodes.Add(pair.Key,pair.Value.psAbbreviation);

				statusDropdown.Add(pair.Key);
			}

			headerForm.AlertBoxWithDropDown(GetRes("OrderDetail_MissingPackageStatus"), "Nicht zugestellt Status auswählen:", PIAlertBoxBase.EAlertBoxButtons.Ok | PIAlertBoxBase.EAlertBoxButtons.Cancel, PIAlertBoxBase.EDialogIcons.Information, (args) =>
				{
					switch (args.peButton)
					{
						case PIAlertBoxBase.EAlertBoxButtons.Ok:
							
							// Each package unit gets a status row with the package-OK code, tied
							// to its order, position and unit OIds. All rows are inserted in one
							// call inside the lock.
							var lPackageUnits		= order.pxlPackageUnits;
							List<CStatus> statusList = new List<CStatus>();
							foreach (var cPackageUnit in lPackageUnits)
							{
								CStatus lStatus                 = new CStatus();
								lStatus.peStatusType            = CStatus.EStatusType.None;
								lStatus.pi4OrderOId             = order.pi4OId;
								lStatus.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;
								lStatus.pi4PositionOId          = cPackageUnit.pi4PositionOId;
								lStatus.pi4PUOId                = cPackageUnit.pi4OId;
								lStatus.pxtCreatedOn            = DateTime.Now;
								lStatus.ps4StatusCode           = CStatusCode.pi4PackageUnitStatusOk;

								statusList.Add(lStatus);
							}


							using (CSQL.LockDb())
							{
								CSQL.pDBLocked.InsertAll(statusList, true);
							}

							var location 		= PIDevice.GetLocation();
							Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create new status"));
							CStatus cStatusPickedStatus = new CStatus();
							cStatusPickedStatus.peStatusType = CStatus.EStatusType.OrderStatus;
							// The chosen code is read from the open dropdown instance. "-1" is
							// stored only when no instance exists.
							cStatusPickedStatus.ps4StatusCode = PIAlertBoxWithDropDown.m_cInstance != null ? PIAlertBoxWithDropDown.m_cInstance.pStatus : "-1";
							cStatusPickedStatus.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;
							cStatusPickedStatus.pi4OrderOId = order.pi4OId;
							cStatusPickedStatus.pxtCreatedOn = DateTime.Now;
							// Coordinates, provider and accuracy are saved only when a location is
							// available and the piSaveGeoCoords setting is 1.
							if (location != null && CConfig.pCurrent.piSaveGeoCoords == 1)
							{
								cStatusPickedStatus.psCoordinateLatitude = location.psLatitude;
								cStatusPickedStatus.psCoordinateLongitude = location.psLongitude;
								cStatusPickedStatus.piProviderType		= location.piProviderType;
								cStatusPickedStatus.pfAccuracy			= location.pfAccuracy;
							}

							using (CSQL.LockDb())
							{
								
								CSQL.pDBLocked.Insert(cStatusPickedStatus);
								Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Insert new status"));
							}


							// Finishing is confirmed in a separate dialog. The statuses are
							// already stored, whatever the answer.
							ExitFormAndSaveState(order,headerForm);

							break;

					}
					// Closes the dropdown after any button, including Cancel.
					PIAlertBoxWithDropDown.m_cInstance.Close();
				}, 0, statusDropdown,statusCodes);

			

		}

		/// <summary>
		/// Put-in-place path. It writes an OK status per package unit and a put-in-place order
		/// status at once. It then opens the picture form, whose close callback continues in
		/// CloseShipStatusPreviewView.
		/// </summary>
		private static void btnSpecial2_click ( object sender, EventArgs e )
		{
			if ( SystemClock.ElapsedRealtime () - mLastButtonMenuClickTime < 1000 )
			{
				return;
			}
			mLastButtonMenuClickTime 				= SystemClock.ElapsedRealtime ();

			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Save current order"));

			COrder Order							= (COrder)(sender as PIButton).pTag;
			var listForm							= (PIForm)_listView.pForm;
			var lPackageUnits						= Order.pxlPackageUnits;
			List<CStatus> statusList				= new List<CStatus>();
			foreach (var cPackageUnit in lPackageUnits)
			{
				CStatus lStatus                 	= new CStatus();
				lStatus.peStatusType            	= CStatus.EStatusType.None;
				lStatus.pi4OrderOId             	= Order.pi4OId;
				lStatus.pi4OIdTranspoDispoServer 	= Order.pi4OIdTranspoDispoServer;
				lStatus.pi4PositionOId          	= cPackageUnit.pi4PositionOId;
				lStatus.pi4PUOId                	= cPackageUnit.pi4OId;
				lStatus.pxtCreatedOn            	= DateTime.Now;
				lStatus.ps4StatusCode           	= CStatusCode.pi4PackageUnitStatusOk;

				statusList.Add(lStatus);
			}


			using (CSQL.LockDb())
			{
				CSQL.pDBLocked.InsertAll(statusList, true);
			}

			var location 							= PIDevice.GetLocation();
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create new status"));
			CStatus cStatus							= new CStatus();
			cStatus.peStatusType					= CStatus.EStatusType.OrderStatus;
			cStatus.pi4OrderOId						= Order.pi4OId;
			cStatus.ps4StatusCode					= CStatusCode.PutInPlaceStatus ().ps4StatusCode;
			cStatus.pi4OIdTranspoDispoServer 		= Order.pi4OIdTranspoDispoServer;
			cStatus.pxtCreatedOn					= DateTime.Now;

			if (location != null && CConfig.pCurrent.piSaveGeoCoords == 1)
			{
				cStatus.psCoordinateLatitude		= location.psLatitude;
				cStatus.psCoordinateLongitude		= location.psLongitude;
				cStatus.piProviderType				= location.piProviderType;
				cStatus.pfAccuracy					= location.pfAccuracy;
			}

			using (CSQL.LockDb())
			{
				CSQL.pDBLocked.Insert(cStatus);
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Insert new status"));
			}
				

			// The form is kept in sf so that the callback can close it. The callback receives the
			// result type and the order.
			sf								= (frmShipmentSpecialPicture)listForm.CreateForm ( typeof ( frmShipmentSpecialPicture ) );
			sf.pOrder 						= Order;
			sf.ClosePreview					= CloseShipStatusPreviewView;
			sf.Show ( false );



		}

		/// <summary>
		/// Closes the picture form if one is stored. For a Save or ReadOnly result it asks for the
		/// signatory name and then goes on to the finish prompt; any other result shows a hint that
		/// the picture is missing. The statuses written earlier remain either way.
		/// </summary>
		static void CloseShipStatusPreviewView ( frmShipmentSpecialPicture.EClosePreviewType result, COrder order )
		{
			var headerForm						= (FormWithHeader)_listView.pForm;

			if(sf != null)
				sf.Close ( true );

			if ( result == frmShipmentSpecialPicture.EClosePreviewType.Save || result == frmShipmentSpecialPicture.EClosePreviewType.ReadOnly  )
			{
				List<object> _list				= new List<object> ();
				_list.Add ( true );
				headerForm.AlertBoxWithTextInputAndKeyboard ( "Unterzeichner", "Unterzeichner angeben",
					PIAlertBoxWithTextInput.EAlertBoxButtons.Ok | PIAlertBoxWithTextInput.EAlertBoxButtons.Cancel, PIAlertBoxWithTextInput.EDialogIcons.Information, ( args ) =>
					{

						if ( args.peButton == PIAlertBoxWithTextInput.EAlertBoxButtons.Ok )
						{
							
							// Only Ok stores a signatory; without a dialog instance an empty
							// string is stored. Cancel leaves the order's signatory unchanged and
							// skips the finish prompt.
							order.psSignatureAsText						= PIAlertBoxWithTextInput.m_cInstance != null ? PIAlertBoxWithTextInput.m_cInstance.getSelectedVal () : "";

							ExitFormAndSaveState(order,headerForm);
						}

						PIAlertBoxWithTextInput.m_cInstance.Close ();
					}, 0, _list );
			}
			else
			{

				Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Shipment status image is missing"));
				headerForm.StandardAlertBox ( GetRes("PicturePreview_Special2Picture") ,GetRes("PicturePreview_Special2PictureText") , PIAlertBox.EAlertBoxButtons.Ok, PIAlertBox.EDialogIcons.Information );

			}

		}


		/// <summary>
		/// Asks whether to save the work. Yes finishes the single order with true as the second
		/// argument, then refreshes the top form's list, which must be a frmOrders, and the
		/// adapter. The save button path passes false instead. Any other answer only closes the
		/// box.
		/// </summary>
		private static void ExitFormAndSaveState(COrder order,FormWithHeader headerForm)
		{
			headerForm.StandardAlertBox ( GetRes ( "Order_SaveWork" ), GetRes ( "Order_SaveWorkMsg" ), PIAlertBox.EAlertBoxButtons.NoYes, PIAlertBox.EDialogIcons.Information, ( args ) =>
				{


					if ( args.peButton == PIAlertBox.EAlertBoxButtons.Yes )
					{

						if(order != null)
						{
							List<COrder> ol = new List<COrder>();
							ol.Add(order);
							order.FinishOrder ( ol, true );
							( PIForm.pTopForm as frmOrders ).UpdateList ();

							_pOrderAdapter.NotifyDataSetChanged ();
						}
						
					}
					PIAlertBox.Close ();
				} );
		}

		/// <summary>
		/// Delivered path. It writes an OK status per package unit and a delivered order status at
		/// once. It then opens the detail form for this order, with the back action set to save the
		/// details.
		/// </summary>
		static void btnSpecial1_click ( object sender, EventArgs e )
		{
			if ( SystemClock.ElapsedRealtime () - mLastButtonMenuClickTime < 1000 )
			{
				return;
			}
			mLastButtonMenuClickTime 				= SystemClock.ElapsedRealtime ();

			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Save current order"));

			COrder order							= (COrder)(sender as PIButton).pTag;
			var headerForm							= (FormWithHeader)_listView.pForm;
			var lPackageUnits						= order.pxlPackageUnits;
			List<CStatus> statusList				= new List<CStatus>();
			foreach (var cPackageUnit in lPackageUnits)
			{
				CStatus lStatus                 	= new CStatus();
				lStatus.peStatusType            	= CStatus.EStatusType.None;
				lStatus.pi4OrderOId             	= order.pi4OId;
				lStatus.pi4OIdTranspoDispoServer 	= order.pi4OIdTranspoDispoServer;
				lStatus.pi4PositionOId          	= cPackageUnit.pi4PositionOId;
				lStatus.pi4PUOId                	= cPackageUnit.pi4OId;
				lStatus.pxtCreatedOn            	= DateTime.Now;
				lStatus.ps4StatusCode           	= CStatusCode.pi4PackageUnitStatusOk;

				statusList.Add(lStatus);
			}



			using (CSQL.LockDb())
			{
				CSQL.pDBLocked.InsertAll(statusList, true);
			}

			var location 				            = PIDevice.GetLocation();
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create new status"));
			CStatus cStatus				            = new CStatus();
			cStatus.peStatusType		            = CStatus.EStatusType.OrderStatus;
			cStatus.pi4OrderOId			            = order.pi4OId;
			cStatus.ps4StatusCode		            = CStatusCode.DeliveredStatus().ps4StatusCode;
			cStatus.pi4OIdTranspoDispoServer            = order.pi4OIdTranspoDispoServer;
			cStatus.pxtCreatedOn		                = DateTime.Now;
			if (location != null && CConfig.pCurrent.piSaveGeoCoords == 1)
			{
				cStatus.psCoordinateLatitude = location.psLatitude;
				cStatus.psCoordinateLongitude = location.psLongitude;
				cStatus.piProviderType		= location.piProviderType;
				cStatus.pfAccuracy		= location.pfAccuracy;
			}

			using (CSQL.LockDb())
			{
				CSQL.pDBLocked.Insert(cStatus);
				Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Insert new status"));
			}

			frmOrderDetail form 						= (frmOrderDetail)headerForm.CreateForm ( typeof ( frmOrderDetail ) );
			form.pxlOrder 								= new List<COrder>() { order };
			form.BackAction 							= form.SaveAndBackDetails;

			// Runs on FormShown, that is after Show is called below, so the third message page is
			// set up on the displayed form.
			form.FormShown += ( a, b ) =>
				{
					form.InitTabMessagePageThreeSpecial();
				
				};
			form.Show ( false );

			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Open order details view"));
		}


        /// <summary>
        /// Opens the handling instructions form for the tagged order, created through the list
        /// view's form. This handler is not debounced.
        /// </summary>
        public static void btnShowAdditionalDialog_click(object sender, EventArgs e)
        {

            COrder order			= (COrder)(sender as PIButton).pTag;
			instructions         = (frmHandlingInstructions)((FormWithHeader)_listView.pForm).CreateForm(typeof(frmHandlingInstructions));
             instructions.pOrder = order;
             instructions.FormClosed += (se, es) =>
             {
                 Console.WriteLine("test");
             };
             instructions.Show(false);
        }




        /// <summary>
        /// Passes the tagged order's additional file reference to PIAdditional.AdditionalFile.
        /// </summary>
        public static void btnShowAdditionalFile_click(object sender, EventArgs e)
        {
            COrder order = (COrder)(sender as PIButton).pTag;
            GUILayer.PIAdditional.AdditionalFile(order.psAdditionalFile);
        }

        static void HandleFormClosed ( object sender, EventArgs e )
		{
		
		}



		/// <summary>
		/// Finishes an order in work after confirmation. Pickups go straight to the prompt. For
		/// other types, a ChkStatusClosedAllowed value of "0" blocks saving while mandatory fields
		/// are missing. Any other value lets a dialog finish the order with the entered text as
		/// status description. With nothing missing, both cases show the plain prompt. Orders not
		/// in work are ignored.
		/// </summary>
		public static void btnSaveCurrentOrder_click ( object sender, EventArgs e )
		{
			if ( SystemClock.ElapsedRealtime () - mLastButtonMenuClickTime < 1000 )
			{
				return;
			}

			mLastButtonMenuClickTime = SystemClock.ElapsedRealtime ();
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Save current order"));
			PIButton pressedBtn = sender as PIButton;
			COrder order = (COrder)pressedBtn.pTag;

			if ( order.peRecordState == COrder.ERecordState.Work )
			{
				if ( order.peOrderType == COrder.EOrderType.Pickup )
				{
					// On Yes, the order is unchecked and finished alone with false. Then the top
					// form's list and the adapter are refreshed.
					PIAlertBox.Show ( _listView.pForm, GetRes ( "Order_SaveWork" ), GetRes ( "Order_SaveWorkMsg" ), PIAlertBox.EAlertBoxButtons.NoYes, PIAlertBox.EDialogIcons.Information, ( args ) =>
						{
							if(args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
							{

								frmOrders listForm 					= PIForm.pTopForm as frmOrders;
								order.pbChecked						= false;
								List<COrder> ol						= new List<COrder>();
								ol.Add(order);
								order.FinishOrder ( ol, false );
								listForm.UpdateList ();

								_pOrderAdapter.NotifyDataSetChanged ();
							}

							PIAlertBox.Close();
						} );
					return;
				}

				// Single throws unless exactly one advanced setting has this key, so the
				// configuration must contain it exactly once.
				if ( CConfig.pAdvancedConfigList ().Single ( c => c.psKey == "ChkStatusClosedAllowed" ).psValue == "0" )
				{
					// check if mandatory field are not fullfilled
					string sMissing						= CheckMandatoryFieldsForOrder(order);
					if ( sMissing != "" )
					{
						PIExtraMessageBox.StatusClosedAllowedMessage ( _listView.pForm, sMissing );
						return;
					}

					PIAlertBox.Show ( _listView.pForm, GetRes ( "Order_SaveWork" ), GetRes ( "Order_SaveWorkMsg" ), PIAlertBox.EAlertBoxButtons.NoYes, PIAlertBox.EDialogIcons.Information, ( args ) =>
						{
							if ( args.peButton == PIAlertBox.EAlertBoxButtons.Yes )
							{
								frmOrders listForm = PIForm.pTopForm as frmOrders;
								order.pbChecked = false;
								List<COrder> ol = new List<COrder>();
								ol.Add(order);
								order.FinishOrder ( ol, false );
								listForm.UpdateList ();

								_pOrderAdapter.NotifyDataSetChanged ();
							}

							PIAlertBox.Close ();
						} );
					return;
				}

				string sMissingFields					= CheckMandatoryFieldsForOrder(order);
				if ( sMissingFields != "" )
				{
					// The dialog's callback finishes the order directly, with the entered text
					// stored as status description. After that only the top form's list is
					// refreshed.
					PIExtraMessageBox.StatusClosedNotAllowedMessage ( _listView.pForm, ( text ) =>
						{
							order.pbChecked						= false;
							order.psStatusDescription			= text;
							List<COrder> ol						= new List<COrder>();
							ol.Add(order);
							order.FinishOrder ( ol, false );
							( PIForm.pTopForm as frmOrders ).UpdateList ();
						}, sMissingFields );
					return;
				}

				PIAlertBox.Show ( _listView.pForm, GetRes ( "Order_SaveWork" ), GetRes ( "Order_SaveWorkMsg" ), PIAlertBox.EAlertBoxButtons.NoYes, PIAlertBox.EDialogIcons.Information, ( args ) =>
					{
						if ( args.peButton == PIAlertBox.EAlertBoxButtons.Yes )
						{
							frmOrders listForm = PIForm.pTopForm as frmOrders;
							order.pbChecked = false;
							List<COrder> ol = new List<COrder>();
							ol.Add(order);
							order.FinishOrder ( ol, false );
							listForm.UpdateList ();

							_pOrderAdapter.NotifyDataSetChanged ();
						}

						PIAlertBox.Close ();
					} );
			}
		}


		/// <summary>
		/// Bound to btnSaveCurrentOrder. For an order in work it asks first, and on Yes puts the
		/// order to sleep, unchecks it and notifies the adapter without refreshing the form's list.
		/// </summary>
		public static void btnRejectWorkOrder_click(object sender, EventArgs e)
		{
			if ( SystemClock.ElapsedRealtime () - mLastButtonMenuClickTime < 1000 )
			{
				return;
			}
			mLastButtonMenuClickTime = SystemClock.ElapsedRealtime ();
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Reject working order"));
			PIButton pressedBtn = sender as PIButton;
			COrder order = (COrder)pressedBtn.pTag;
			if (order.peRecordState == COrder.ERecordState.Work)
			{
				PIAlertBox.Show(_listView.pForm, GetRes("Order_Sleep"), GetRes("Order_SleepMsg"), PIAlertBox.EAlertBoxButtons.NoYes, PIAlertBox.EDialogIcons.Information, ( args ) =>
				{
					if(args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
					{
						frmOrders listForm = PIForm.pTopForm as frmOrders;
						order.SleepOrder ();
						order.pbChecked = false;
						_pOrderAdapter.NotifyDataSetChanged ();
					}

					PIAlertBox.Close();
				} );
			}
		}


		/// <summary>
		/// For an order in work, Yes resets the order with SetDefaultOrder and unchecks it. It then
		/// refreshes the top form's list and the adapter.
		/// </summary>
		public static void btnRemoveOrder_click(object sender, EventArgs e)
		{
			if ( SystemClock.ElapsedRealtime () - mLastButtonMenuClickTime < 1000 )
			{
				return;
			}
			mLastButtonMenuClickTime = SystemClock.ElapsedRealtime ();
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Remove order"));
			PIButton pressedBtn = sender as PIButton;
			COrder order = (COrder)pressedBtn.pTag;
			if (order.peRecordState == COrder.ERecordState.Work)
			{
				PIAlertBox.Show(_listView.pForm, GetRes("Order_Remove"), GetRes("Order_RemoveMsg"), PIAlertBox.EAlertBoxButtons.NoYes, PIAlertBox.EDialogIcons.Information, ( args ) =>
				{
					if(args.peButton == PIAlertBox.EAlertBoxButtons.Yes)
					{
						frmOrders listForm = PIForm.pTopForm as frmOrders;
						order.SetDefaultOrder ();
						order.pbChecked = false;
						listForm.UpdateList ();
						_pOrderAdapter.NotifyDataSetChanged ();
					}
	
					PIAlertBox.Close();
				} );
			}
		}


		/// <summary>
		/// Returns one resource line per missing item, or an empty string when nothing is missing;
		/// callers compare the result with "". The signature and signatory checks apply only
		/// without a paper signature. Example: a required signature that is absent, plus a required
		/// status whose last code is "0", gives two lines.
		/// </summary>
		static string CheckMandatoryFieldsForOrder ( COrder order )
		{
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Check for mandatory fields"));
			StringBuilder sbMissing					= new StringBuilder ();
			CMTSettings lSettings     				= order.pTransportOrder.pSetting;
			CMTGeneralSettings GeneralSettings         = CDriver.GetCurrentDriver().pGeneralSettings;

			// With a paper signature, neither the drawn signature nor the signatory name is
			// required, whatever the settings say.
			if ( !order.pbSignatureBon )
			{
				if (lSettings.pbPVSignature)
				{
						if (order.psSignature == "" || order.psSignature == null)
						{
							sbMissing.AppendLine ( GetRes ( "OrderWorkStatus_Signature" ) );
						}
				}

				if (lSettings.pbPVSignatory)
				{
						if (order.psSignatureAsText == "" || order.psSignatureAsText == null)
						{
							sbMissing.AppendLine ( GetRes ( "OrderWorkStatus_Signatory" ) );
						}
				}
			}

			// The shipment status is missing when the order has no status, or when its last code
			// is "-1" or "0".
			if (lSettings.pbPVShipmentState)
			{
					if (order.pxlStatus.Count == 0)
					{
						sbMissing.AppendLine ( GetRes ( "OrderWorkStatus_ShipmentStatus" ) );
					}
					else if (order.pxlStatus.LastOrDefault().ps4StatusCode == "-1" || order.pxlStatus.LastOrDefault().ps4StatusCode == "0")
					{
						sbMissing.AppendLine ( GetRes ( "OrderWorkStatus_ShipmentStatus" ) );
					}
			}

			return sbMissing.ToString();
		}
            
		/// <summary>
		/// Returns true when damage-pattern checking is set to 1 and some package unit without a
		/// picture has its last status among the codes of the first CDamageCode row. A null order
		/// gives false, and so does any other setting value. The row is read again for each unit
		/// without a picture.
		/// </summary>
		static bool CheckForDamageStatus ( COrder order )
		{
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Check for damage status"));
			bool bIsMissing							= false;
			if (CConfig.pCurrent.piChkDamagePattern == 1 && order != null)
			{
				foreach (CPackageUnit cPackageUnit in order.pxlPackageUnits)
				{
					if (cPackageUnit.psPictureGuid == null || cPackageUnit.psPictureGuid == "")
					{
						CDamageCode cDamageCode			= null;
						using ( CSQL.LockDb () )
						{
							cDamageCode					= CSQL.pDBLocked.Table<CDamageCode> ().FirstOrDefault ();
						}
						if (cDamageCode != null)
						{
							List<string> lCodes			= cDamageCode.pilDmgStatus;
							// Units without any status are skipped, and only a unit's last status
							// is compared with the damage codes.
							if (cPackageUnit.pxlStatus.Count() > 0 && lCodes.Contains(cPackageUnit.pxlStatus.LastOrDefault ().ps4StatusCode) )
							{
								bIsMissing				= true;
							}
						}
					}
				}
			}
			return bIsMissing;
		}


		#region Helper


		/// <summary>
		/// Orange marks a checked order and white an unchecked one. The colour follows the order
		/// now held in lvi.pData.
		/// </summary>
		static void SetCheckColor(PIListViewItem lvi)
		{
			if(( ( COrderListViewItem ) lvi.pData ).pOrder.pbChecked )
			{
				lvi.SetBackgroundColor ( System.Drawing.Color.Orange );
			}
			else
			{
				lvi.SetBackgroundColor ( System.Drawing.Color.White );
			}
		}

  
		/// <summary>
		/// Creates a resource string reader on each call and returns the text stored for the given
		/// key.
		/// </summary>
		public static string GetRes ( string res )
		{
			var format = new PIResourceStrings ();
			return format.GetStringResource ( res );

		}

		#endregion


	} // OrderAdapterSpecial

}
