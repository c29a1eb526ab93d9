/*
 * Builds the order list screen: it fills the driver, parking lot, comment and crew fields, wires
 * the header, search, filter, reload, seal and debug delete buttons, and defines how each order
 * row is drawn. The InitControl delegate draws one row per COrder in three kinds: additional
 * point, cluster point and standard order, where the standard row shows a status button derived
 * from the saved database part or from the record state. Sorting is set up as delegates on the
 * list, and a handler on FilterService re-runs UpdateOrderList whenever a filter is applied. A
 * Scan tap from this screen closes it for the default scan only when the configured default scan
 * recorder is frmPackage.
 */
using System;
using GUILayer;
using System.Collections.Generic;
using System.Linq;
using Fennenix.Mobil.BaseLib;
using DatabaseLib;
using ThreadInterface;
using DalsaTor.NonGUI;

namespace DalsaTor
{
    public partial class frmOrders : FormWithHeader
    {
        /// <summary>
        /// The tag comes from the FormTags enum, unlike the fixed numbers used by other screens.
        /// </summary>
        public override int aFormTag
        {
            get { return (int)FormTags.OrderList; }
        }

        #region Init Form
        /// <summary>
        /// Overrides the base InitForm without calling it, so the header is inserted here and only
        /// the Orders button gets its highlight; no header Click handlers are wired by this method.
        /// </summary>
        public override void InitForm()
		{
			// Clearing the filter handler first leaves the one added at the end of this method as
			// the only subscriber, even when the form is initialised again.
			FilterService.instance.pFilterAppliedEventHandler = null;
			
			Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Start form Orders"));

			PIContainer header = GetControl<PIContainer>("headerspace");
			InsertLayout (header, "header");

			tbxName.Text = CDriver.GetCurrentDriver().psCannonicalName;

            PIButton btnReloadOrders = GetControl<PIButton>("btnReloadOrders");

            PIButton btnSeal = GetControl<PIButton>("btnSeal");

            PIButton btnOrders = GetControl<PIButton>("btnOrders");
            btnOrders.SetBackgroundResource(PIResourceExternal.GetIdForResource("button_orange_right"));

            //ORDER SEARCHING
            PITextBox tbxOrderSearch = GetControl<PITextBox>("tbxOrderSearch");
            
            PIButton btnOrderSearch = GetControl<PIButton>("btnOrderSearch");
            // Search only runs when the barcode scanner was enabled, because bar is created
            // further down only in that case.
            btnOrderSearch.Click += new EventHandler((a,b) =>
            {
                if (bar != null)
                    bar.SetOrderSearch(tbxOrderSearch.pText);
            });           
            
            PIButton btnShow = GetControl<PIButton>("btnShow");
            btnShow.Click += new EventHandler((a,b) => 
            {
                // Opened through CreateFormAndHandleHeader, so a header choice made on the filter
                // page is passed back here.
                frmSettings_Filter filterPage = (frmSettings_Filter)CreateFormAndHandleHeader(typeof(frmSettings_Filter));
                filterPage.tabIndex = 1;
                filterPage.Show(true);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Open frmSettings_Filter from Orders without header"));
            });
           
            this.pOrdersList = GetControl<PIListLayout>("orderlist");

            btnReloadOrders.Click += new EventHandler(reloadOrders);
            btnSeal.Click += new EventHandler(btnSeal_Click);         

            // During an active night operation the orders are reloaded from the server straight
            // away instead of waiting for the reload button.
            var nightModel = PackageBarcodeModel.GetInstance() as IPackageBarcodeNightModel;
            if (nightModel != null && nightModel.bIsNightOperationActive)
            {
                reloadOrders(null, null);
            }

            // Each saved manual entry is read by its eManualScan kind; an empty parking lot makes
            // the form ask for one at once.
            tbxParkingLot.Text = CManualScan.Load((int)eManualScan.ParkingLot, true).psData;
            if (string.IsNullOrEmpty(tbxParkingLot.Text))
                RequestParkingLot();

            tbxComment.Text = CManualScan.Load((int)eManualScan.Comment, true).psData;

            // Human ressources
            tbxDriver.Text = CManualScan.Load((int)eManualScan.Driver, true).psData;

            tbxMate.Text = CManualScan.Load((int)eManualScan.Mate, true).psData;

			pOrdersList.pDefaultLayout = "order_light_item";

			
			// Runs for each row: sender is the row container and obj is the COrder it shows.
			pOrdersList.InitControl += delegate(PIContainer sender, object obj) {

				PILabel lblAddress = sender.GetControl<PILabel>("lblAddress");

				PIButton btnOrderStatus = sender.GetControl<PIButton>("btnOrderStatus");

				btnOrderStatus.SetBackgroundResource(PIResourceExternal.GetIdForResource("order_button"));

				PIContainer itemContainer = sender.GetControl<PIContainer>("ordercontentspace");

				PIImageButton img = sender.GetControl<PIImageButton>("img");
				 
				COrder order = (COrder) obj;

                // Additional and cluster points show a marker icon when the visited address is not
                // marked with it, while the standard branch below shows it when the order is
                // marked.
                if (order.isAdditionalPointOfOrder)
                {
                    img.SetImageResource(PIResourceExternal.GetIdForResource("additional_plus"));

                    PIImageButton imgMail = sender.GetControl<PIImageButton>("imgMessageDirect");
                    imgMail.pbVisible = !order.GetVisitedAddress().IsMarked(CMarking.MessageDirect);

                    PIImageButton imgEmpty = sender.GetControl<PIImageButton>("imgEmpty");
                    imgEmpty.pbVisible = !order.GetVisitedAddress().IsMarked(CMarking.Special);

                    PIImageButton imgHandling = sender.GetControl<PIImageButton>("imgHandling");
                    imgHandling.pbVisible = !order.GetVisitedAddress().IsMarked(CMarking.Handling);

                    PIImageButton imgDanger = sender.GetControl<PIImageButton>("imgDanger");
                    imgDanger.pbVisible = !order.GetVisitedAddress().IsMarked(CMarking.Danger);
                }
                else if (order.isClusterpointOfOrder)
                {
                    // The cluster label starts with the cluster name; without positions it adds
                    // the count of other orders, so a cluster C7 with 3 orders reads C7+2 and with
                    // a single order just C7.
                    CCluster cluster = CCluster.GetByClusterNo(order);
                    string ordNoStr = cluster.psCluster;
                    if (CConfig.pCurrent.pbClusterWithPositions)
                    {
                        ordNoStr += order.psOrderNo + " / ";
                    }
                    else
                    {
                        ordNoStr += cluster.GetOrdersInCluster().Count == 1 ? "" : "+" + (cluster.GetOrdersInCluster().Count - 1);
                    }
                       
                    ((PIImageButton)sender.GetControl<PIImageButton>("img")).SetImageResource("cluster");

                    itemContainer.GetControl<PILabel>("lblOrderNo").pText = ordNoStr;
                    // Cluster rows have no status button and use their own icon matrix layout.
                    btnOrderStatus.pbVisible = false;
                    itemContainer.InsertLayout("iconmatrix_cluster");
                    lblAddress.pText = order.psVisitedAddress;

                    PIImageButton imgMail = sender.GetControl<PIImageButton>("imgMessageDirect");
                    imgMail.pbVisible = !order.GetVisitedAddress().IsMarked(CMarking.MessageDirect);

                    PIImageButton imgEmpty = sender.GetControl<PIImageButton>("imgEmpty");
                    imgEmpty.pbVisible = !order.GetVisitedAddress().IsMarked(CMarking.Special);

                    PIImageButton imgHandling = sender.GetControl<PIImageButton>("imgHandling");
                    imgHandling.pbVisible = !order.GetVisitedAddress().IsMarked(CMarking.Handling);

                    PIImageButton imgDanger = sender.GetControl<PIImageButton>("imgDanger");
                    imgDanger.pbVisible = !order.GetVisitedAddress().IsMarked(CMarking.Danger);
                }
                else //Standard order
				{
					lblAddress.pText = order.psVisitedAddress;

                    // This order number text is replaced further down by the counting string,
                    // which is what the row shows in the end.
                    string ordNoStr = CGeneralFunctions.GetOrderNo(order);
                    if (CConfig.pCurrent.pbClusterWithPositions)
                    {
                        ordNoStr += order.psOrderNo + " / ";
                    }
                    else
                    {
                        ordNoStr += order.psCounting;
                    }
                    itemContainer.GetControl<PILabel>("lblOrderNo").pText = ordNoStr;

                    // Once part of the order is saved in the database, the status button reflects
                    // the saved data; otherwise it reflects the record state.
                    if (order.IsOrderPartlySavedInDB())
                    {
                        COrder saved = order.GetSavedOrderPartFromDB();


                        // The scan checks only apply with mobile hardware and when the order or
                        // its saved part is collected or delivered; in every other saved case the
                        // button just reads as saved.
                        if ((order.peStatus == COrder.EStatus.Collected || order.peStatus == COrder.EStatus.Delivered  
						     || saved.peStatus == COrder.EStatus.Collected || saved.peStatus == COrder.EStatus.Delivered)
						  	&& CConfig.pCurrent.pbWithMobileHardware)
                        {
                            //if the simple available scann is incomplete
                            if (!order.isAvailableScanComplete())
                            {
                                btnOrderStatus.pText = "PARTIAL";
                                btnOrderStatus.SetBackgroundResource(PIResourceExternal.GetIdForResource("order_saved_notcomplete"));
                            }//if the available scann is complete, but doublecheck is incomplete - may only happen for "collected" orders.
                            else if (!order.isDoubleCheckComplete(false))
                            {
                                //if the SecondCheck is complete.
                                if (saved.isDoubleCheckComplete(false))
                                {
                                    btnOrderStatus.pText = "COMPLETE";
                                    btnOrderStatus.SetBackgroundResource(PIResourceExternal.GetIdForResource("order_saved"));
                                }//if the secondCheck is NOT complete..
                                else
                                {
                                    btnOrderStatus.pText = "PARTIAL";
                                    btnOrderStatus.SetBackgroundResource(PIResourceExternal.GetIdForResource("order_saved_notcomplete"));
                                }
                            }//the available scann and doublecheck (optional) is complete.
                            else
                            {
                                btnOrderStatus.pText = "COMPLETE";
                                btnOrderStatus.SetBackgroundResource(PIResourceExternal.GetIdForResource("order_saved"));
                            }
                        }
                        else
                        {
                            btnOrderStatus.pText = Language.lngSaved;
                            btnOrderStatus.SetBackgroundResource(PIResourceExternal.GetIdForResource("order_saved"));
                        }
                    }
                    else
                    {
                        // Check, Accept, Working and Sleeping change the row icon; StandbyCheck
                        // leaves the row as the layout drew it.
                        switch (order.peRecordState)
                        {
                            case COrder.ERecordState.Check:
                                img.SetImageResource("pickupicon");
                                break;
                            case COrder.ERecordState.AdHoc:
                            case COrder.ERecordState.New:
                                btnOrderStatus.SetBackgroundResource(PIResourceExternal.GetIdForResource("order_button"));
                                btnOrderStatus.pText = "";
                                break;
                            case COrder.ERecordState.Accept:
                                img.SetImageResource("pickupicon_black");
                                btnOrderStatus.SetImageResource("btnorderaccepted");
                                btnOrderStatus.pText = "";
                                break;
                            case COrder.ERecordState.StandbyCheck:
                                break;
                            case COrder.ERecordState.Working:
                            case COrder.ERecordState.Sleeping:
                                img.SetImageResource("pickupicon_black");
                                // Working and Sleeping rows show a timer started from the current
                                // time; only a Working button that is detached gets attached to
                                // its parent again.
                                btnOrderStatus.GetControl<PIContainer>("timerSpace").pbVisible = true;
                                btnOrderStatus.pTimer = DateTime.Now;
                                btnOrderStatus.SetBackgroundResource(PIResourceExternal.GetIdForResource("btnorderstart"));
                                btnOrderStatus.pText = "";

                                if (order.peRecordState == COrder.ERecordState.Working && btnOrderStatus.IsDetachedFromParent)
                                {
                                    btnOrderStatus.AttachToParent();
                                }

                                break;
                            default:
                                btnOrderStatus.SetBackgroundResource(PIResourceExternal.GetIdForResource("order_button"));
                                btnOrderStatus.pText = "";
                                break;
                        }
                    }

                    // For orders with package control the launcher of the first available scan is
                    // appended, or nothing if there is none.
                    string countingString = order.psCounting;

                    if (order.HasPackageControl())
						countingString += " " + tryFindLauncherText(order);

                    itemContainer.GetControl<PILabel>("lblOrderNo").pText = countingString;
					itemContainer.InsertLayout("iconmatrix_new");
                    PILabel lblActionOfOrder = sender.GetControl<PILabel>("lblActionOfOrder");
					// A package order is labelled as packager whatever its direction; other orders
					// get pickup, delivery or a general label with a matching background colour.
					if (order.peKindOf.Equals(COrder.EOrderKind.Package))
                    {
						lblActionOfOrder.pText = Language.lngPackager;
						lblActionOfOrder.SetBackgroundResource(PIResourceExternal.GetIdForResource("label_order_main_backgroundPink"));
					}
					else if (!order.peDirection.Equals(COrder.EDirection.None))
					{
						if (order.peDirection.Equals(COrder.EDirection.Pickup))
						{
							lblActionOfOrder.pText = Language.lngPickup;
							lblActionOfOrder.SetBackgroundResource(PIResourceExternal.GetIdForResource("label_order_main_backgroundGreen"));
						}
						else
						{
							lblActionOfOrder.pText = Language.lngDelivery;
							lblActionOfOrder.SetBackgroundResource(PIResourceExternal.GetIdForResource("label_order_main_backgroundBlue"));
						}
					}
					else
					{
						lblActionOfOrder.pText = Language.lngalleasure;
						lblActionOfOrder.SetBackgroundResource(PIResourceExternal.GetIdForResource("label_order_main_background"));
					}
					PIImageButton imgMail = sender.GetControl<PIImageButton>("imgMessageDirect");
					imgMail.pbVisible = order.IsMarked(CMarking.MessageDirect);
                    PIImageButton imgEmpty = sender.GetControl<PIImageButton>("imgEmpty");
                    imgEmpty.pbVisible = order.IsMarked(CMarking.Special);
                    PIImageButton imgHandling = sender.GetControl<PIImageButton>("imgHandling");
                    imgHandling.pbVisible = order.IsMarked(CMarking.Handling);
                    PIImageButton imgDanger = sender.GetControl<PIImageButton>("imgDanger");
                    imgDanger.pbVisible = order.IsMarked(CMarking.Danger);
				}

				//notes
                if (order.isAdditionalPointOfOrder)
                    sender.GetControl<PILabel>("lblOrderNumber").pText = CGeneralFunctions.GetOrderNo(order) + " / " + order.psOrderNo;
                
                //fingerdead area for long click   
                sender.GetControl<PILabel>("txtsenderfinger").LongClick += new EventHandler((a,b)=>sender.pParent.LongClick());
            
            };
			
			// The list holds at most 500 items, and rows get their layout from
			// COrderLayoutManager.
			pOrdersList.pMaximumItems = 500;
			pOrdersList.pLoadLayout = new COrderLayoutManager();

            PIButton btnDeleteOrders = GetControl<PIButton>("btnDeleteOrders");

            CStatus lastStat = null;
            // The database lock is held only for the query, which reads the newest ScanNew status
            // by rowid; with no such status the scanner field is left empty.
            using (CSQL.LockDb ())
            {
				lastStat = CSQL.pDBLocked.Query<CStatus>("select * from tCStatus where peStatusType = ? order by rowid desc limit 1",
				                                         CStatus.EStatusType.ScanNew).FirstOrDefault();
            }
            if (lastStat != null)
            {
                tbxScanner.Text = lastStat.psScannerOrderId;
            } else {
                tbxScanner.Text = "";
            }

            // The delete button is shown and wired only in development mode.
            if (ConfigurationService.instance.pConfig.pbDevelopmentMode)
            {
                btnDeleteOrders.pbVisible = true;
                btnDeleteOrders.Click += deleteOrders;
            }

            // With the barcode scanner enabled, the scanner form is created and the order
            // addresses are updated through a new API client.
            if (CConfig.pCurrent.bBarcodeScannerEnabled())
            {
                bar = new frmBarcode(this);
                DalsaTor.NonGUI.CAppDB.UpdateOrdersAddresses(this.CreateApiClient());
            }

            barFocus = new frmBarcodeFocus(this);

			RequestOrderStatuses();

			//Hide Order optional info Frame in non Mobil mode
			if (!CConfig.pCurrent.pbWithMobileHardware)
				GetControl<PIControl>("order_optional_info").pbVisible = false;

            // By default the planned time frame of each order is calculated first, then the list
            // is ordered by it.
            pOrdersList.pSortFunc = () =>
            {
                foreach (COrder order in pOrdersList)
                {
                    order.CalculatePlannedTimeFrame();
                }
                return pOrdersList.OrderBy(o => { return o.pPlannedTimeFrame; });
            };

            // when the group mode is selected, sort by address
            List<COrder> groupedList = DalsaTor.NonGUI.COrdersService.instance.pGroupedList;
            // A non-empty grouped list from COrdersService replaces that sort with ordering by
            // visited address.
            if (groupedList != null && groupedList.Count > 0)
            {
                pOrdersList.pSortFunc = () => { 
                  return 
                    from order 
                    in pOrdersList
                    orderby order.psVisitedAddress
                    select order;
                  };  
            }

            // set default sort filter
            FilterDataModel filter = FilterService.instance.CreateFilter();
            // A new filter starts out sorted by ascending planned time, and the SortFunc delegate
            // passes its current sortBy to COrdersService; this is set separately from pSortFunc
            // above.
            filter.sortBy = (int)FilterModel.Sort.PlannedTimeAsc;
            pOrdersList.SortFunc = delegate() {
                return DalsaTor.NonGUI.COrdersService.instance.Sort(pOrdersList, filter.sortBy);
            };

            


            // refresh list when filter value is applied
            FilterService.instance.pFilterAppliedEventHandler += (sender, e) => {
                UpdateOrderList();
            };

            ((UIControlData)pOrdersList).ReevaluateVisibleChildWithLayout();
        }

        /// <summary>
        /// Gives the launcher of the first available scan, or an empty string when the list is
        /// empty or the call throws.
        /// </summary>
        private string tryFindLauncherText(COrder order)
        {
            try
            {
                return order.ListAvailableScann()[0].psLauncher;
            }
            catch (Exception)
            {

            }
            return "";
        }



        /// <summary>
        /// Seal asks the HTTP model to load the order statuses.
        /// </summary>
        private void btnSeal_Click(object sender, EventArgs e)
		{  
            HttpModel.GetInstance().LoadOrderStatus();
		}

        #endregion

        /// <summary>
        /// Runs inside one database lock: it empties the order, package unit, position, status,
        /// activity, address, message, attachment and expense tables and runs a raw delete on
        /// tCOrder.
        /// </summary>
        private void deleteOrders(object sender, EventArgs e)
        {
            using (CSQL.pDBLocked.Lock())
            {
                CSQL.pDBLocked.DeleteAll<COrder>();
                CSQL.pDBLocked.DeleteAll<CPackageUnit>();
                CSQL.pDBLocked.DeleteAll<CPosition>();
                CSQL.pDBLocked.DeleteAll<CStatus>();
                CSQL.pDBLocked.DeleteAll<CActivity>();
                CSQL.pDBLocked.DeleteAll<CAddress>();
                CSQL.pDBLocked.DeleteAll<CMessage>();
                CSQL.pDBLocked.DeleteAll<CAttachment>();
                CSQL.pDBLocked.DeleteAll<CExpense>();
                CSQL.pDBLocked.ExecuteScalar<int>("delete from tCOrder");
            }

            // After the tables are emptied, the stored execution time is set to 0, the app data
            // are reset and the main menu is shown.
            ConfigurationService.instance.WriteParameter(eConfgurationKey.ExecutionTime, 0);

            NonGUI.CAppDB.ResetData();

            FormsService.instance.Show(FormNames.MainMenu);
        }


        /// <summary>
        /// Reloads the data from the server and show the list of orders
        /// </summary>
        private void reloadOrders(object sender, EventArgs e)
        {
            // Reload sends the markups through a new API client; the list itself is refreshed
            // elsewhere.
            DalsaTor.NonGUI.CAppDB.InsertMarkups(this.CreateApiClient());
        }

        protected override void OnBarcodeScanClicked(out bool bDefaultScan)
        {
            // The default scan closes this screen only when the configured default scan recorder
            // has the type name frmPackage; with any other name the Scan tap does nothing here.
            bDefaultScan = DatabaseLib.CConfig.pCurrent.psDefaultMobilePositionScanRecorder.Equals(typeof(frmPackage).Name);
        }
    }
}
