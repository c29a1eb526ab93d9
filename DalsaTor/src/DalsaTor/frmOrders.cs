/*
 * Sets up the order list screen. InitForm looks up its tab buttons, tab control and two list
 * controls by name, then uses the app mode and the driver's general settings to decide which tab
 * buttons show. It also decides which list is visible: the classic list view or the layout-based
 * linear list. The first transport order in the database picks the list adapter or layout
 * template. The method then loads imported orders, picks the start tab, fills the list and
 * attaches the click, data-import and close handlers; every database read happens inside a
 * CSQL.LockDb scope that is disposed in a finally block.
 */
namespace DalsaTor {
    using DatabaseLib;
    using Fennenix.Mobil.BaseLib;
    using GUILayer;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    
    
    public partial class frmOrders : FormWithHeader {
        
        private System.Collections.Generic.List<COrder> m_xlOrders;
        
        /// <summary>
        /// Classic list view found under the control name auftragslist; visible when
        /// pbShowLinearLayout is false, and its adapter type is chosen in InitForm.
        /// </summary>
        private GUILayer.PIListView lstOrders;
        
        /// <summary>
        /// Layout-based list found under auftragslist_linear; the visibility switch acts on its
        /// parent container, not on the list itself.
        /// </summary>
        private GUILayer.PILayoutListForOrder lstOrderNew;
        
        private bool m_bCurrentShowMultipleStatus;
        
        // A Tabellansicht
        private GUILayer.PITabControl m_tabControl;
        
        /// <summary>
        /// Labelled with the localisation key DeleteAllFinished; its clicks go to
        /// btnDeleteDoneOrders_Click.
        /// </summary>
        private GUILayer.PIButton btnDeleteDoneOrders;
        
        private long mLastOrderListFieldClickTime;
        
        /// <summary>
        /// This field and btnMultiple are both looked up under the control name btnStatusMultiple
        /// in InitForm.
        /// </summary>
        public GUILayer.PIButton btnStatusMultiple;
        
        public GUILayer.PIButton btnMultiple;
        
        private static long mLastButtonMenuClickTime;
        
        /// <summary>
        /// Set in InitForm from the NewLayoutList multi-setting and true only when its value is
        /// "1"; if the key is absent, the property keeps whatever value it already had.
        /// </summary>
        public bool pbShowLinearLayout { get; set; }
        
        public override int aFormTag {
            get {
                return 147;
            }
        }
        
        /// <summary>
        /// Steps run in a fixed order: tab-button visibility, list choice, adapter or layout
        /// choice, imported-data update, start tab, list fill, tab-for-work-status, then event
        /// wiring.
        /// </summary>
        public override void InitForm() {
            base.InitForm();
            this.btnStatusMultiple = base.GetControl<PIButton>("btnStatusMultiple");
            PIButton btnShowReaskMenu = base.GetControl<PIButton>("tabButtonShipment");
            PIButton btnShowPickUpMenu = base.GetControl<PIButton>("tabButtonPickup");
            PIButton btnShowAllOrderMenu = base.GetControl<PIButton>("tabButtonAll");
            PIButton btnShowAllOrdersMenu = base.GetControl<PIButton>("tabButtonAllOrders");
            this.btnDeleteDoneOrders = base.GetControl<PIButton>("btnDeleteDoneOrders");
            this.btnDeleteDoneOrders.pLocalizeText = "DeleteAllFinished";
            this.btnDeleteDoneOrders.Click += new System.EventHandler(this.btnDeleteDoneOrders_Click);
            // In pickup-sheet mode the shipment, all and all-orders buttons are hidden, and the
            // pickup button keeps its existing visibility.
            if ((CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)) {
                btnShowReaskMenu.pbVisible = false;
                btnShowAllOrderMenu.pbVisible = false;
                btnShowAllOrdersMenu.pbVisible = false;
            }
            else {
                // pi4ShowOrderDetails picks the button set. 1 shows only the all button and leaves
                // shipment unchanged. 2 shows pickup and all. 4 shows all and all-orders. Any
                // other value shows shipment and all and leaves pickup unchanged.
                CMTGeneralSettings xlSettings = CDriver.GetCurrentDriver().pGeneralSettings;
                if ((xlSettings.pi4ShowOrderDetails == 1)) {
                    btnShowAllOrdersMenu.pbVisible = false;
                    btnShowPickUpMenu.pbVisible = false;
                    btnShowAllOrderMenu.pbVisible = true;
                }
                else if ((xlSettings.pi4ShowOrderDetails == 2)) {
                    btnShowAllOrdersMenu.pbVisible = false;
                    btnShowPickUpMenu.pbVisible = true;
                    btnShowReaskMenu.pbVisible = false;
                    btnShowAllOrderMenu.pbVisible = true;
                }
                else if ((xlSettings.pi4ShowOrderDetails == 4)) {
                    btnShowAllOrdersMenu.pbVisible = true;
                    btnShowPickUpMenu.pbVisible = false;
                    btnShowReaskMenu.pbVisible = false;
                    btnShowAllOrderMenu.pbVisible = true;
                }
                else {
                    btnShowAllOrdersMenu.pbVisible = false;
                    btnShowReaskMenu.pbVisible = true;
                    btnShowAllOrderMenu.pbVisible = true;
                }
            }
            XLog.DebugLog(XLog.EDebugLogLevel.eImportant, "Init form frmOrders");
            PIButton btnScanCode = base.GetControl<PIButton>("btnScan");
            // Search form for control "tabControl"
            this.m_tabControl = base.GetControl<PITabControl>("tabControl");
            m_tabControl.ActivePageChanged += new System.EventHandler(m_tabControl_ActivePageChanged);
            // find the options and load it
            CMTGeneralSettings xlSettings2 = CDriver.GetCurrentDriver().pGeneralSettings;
            if (xlSettings2.pdxlMultiSetting.ContainsKey("NewLayoutList"))
            {
                var descValue = xlSettings2.pdxlMultiSetting.TryGetValue("NewLayoutList");
                if (descValue == "1")
                {
                    pbShowLinearLayout = true;
                }
                else
                {
                    pbShowLinearLayout = false;
                }
            }

            lstOrders = base.GetControl<PIListView>("auftragslist");

            lstOrderNew = base.GetControl<PILayoutListForOrder>("auftragslist_linear");
            // The default template is set here before the transport order is read; the unit-load
            // linear branch below may call InitLayout again with a customer-specific template.
            lstOrderNew.InitLayout("order_type_2_new", PILayoutListForOrder.EOrderViewType.ShowSimple); 
            lstOrderNew.pShowNormalViewAction = ShowNormalView;

            // Only one of the two lists is visible at a time.
            if (pbShowLinearLayout)
            {
                lstOrderNew.pParent.pbVisible = true;
                lstOrders.pbVisible = false;
            }
            else
            {
                lstOrderNew.pParent.pbVisible = false;
                lstOrders.pbVisible = true;
            }

            CTransportOrder xlTransportOrder = null;

            // Only the first transport order row is read, and its type decides the adapter for the
            // whole list.
            IDisposable dispLock = CSQL.LockDb();

            try
            {
                xlTransportOrder = CSQL.pDBLocked.Table<CTransportOrder>().FirstOrDefault();
            }
            finally
            {
                if (dispLock != null) dispLock.Dispose();
            }
            // With no transport order, the else branch repeats the unit-load choice, except that
            // the linear and classic paths always use the generic templates and never the
            // customer-specific ones.
            if ((xlTransportOrder != null)) {
                if ((xlTransportOrder.peTransportOrderType == CTransportOrder.ETransportOrderType.DirectLoad)) {
                    // The direct-load adapter's delivery and pickup callbacks are set through the
                    // type, not an instance, and point at this form's detail methods.
                    lstOrders.SetAdapterType(typeof(OrderDirectLoadAdapter));
                    OrderDirectLoadAdapter.pDeliveryDetails = ShowDeliveryDetails;
                    OrderDirectLoadAdapter.pPickupDetails = ShowPickupDetails;
                }
                else if ((xlTransportOrder.peTransportOrderType == CTransportOrder.ETransportOrderType.UnitLoad)) {
                    // Choice order: pickup-sheet mode first, then linear layout, then the
                    // SpecialWorkflow setting, and finally the default classic template. Any
                    // exception falls back to OrderAdapter.
                    try {
                        if ((CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)) {
                            List<COrder> xlOrders = new List<COrder>();

                            dispLock = CSQL.LockDb();

                            try
                            {
                                xlOrders = CSQL.pDBLocked.Table<COrder>().ToList();
                            }
                            finally
                            {
                                if (dispLock != null) dispLock.Dispose();
                            }

                            // Only the first order's demo flag is checked; when it is set, the
                            // list uses the order_type_1 cell template with OrderAdapter.
                            // Otherwise this branch sets no adapter type.
                            if(xlOrders != null && (xlOrders.FirstOrDefault().pbIsDemoData)) {
                                CConfig.pCurrent.psOrderCellType = "order_type_1";
                                lstOrders.SetAdapterType(typeof(OrderAdapter));
                            }
                        }
                        else if (pbShowLinearLayout)
                        {
                            // In linear mode the classic list's adapter is not set; only the
                            // layout template changes for one customer setting, and the
                            // normal-view action is assigned again.
                            if (Application.peCustomerSetting == Application.ECustomerSetting.VELROREX)
                            {
                                lstOrderNew.InitLayout("order_type_2_new_velrorex", PILayoutListForOrder.EOrderViewType.ShowSimple);
                            }
                            else
                            {
                                lstOrderNew.InitLayout("order_type_2_new", PILayoutListForOrder.EOrderViewType.ShowSimple);
                            }

                            lstOrderNew.pShowNormalViewAction = ShowNormalView;

                        }

                        else if (xlSettings2.pdxlMultiSetting.ContainsKey("SpecialWorkflow"))
                        {
                            // A value of "1" picks a special adapter, with a separate variant for
                            // one customer setting. Any other value uses the plain OrderAdapter,
                            // and no cell type is written.
                            var descValue = xlSettings2.pdxlMultiSetting.TryGetValue("SpecialWorkflow");
                            if (descValue == "1")
                            {

                                if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
                                {
                                    lstOrders.SetAdapterType(typeof(OrderAdapterSpecialObvovio));
                                }
                                else
                                {
                                    lstOrders.SetAdapterType(typeof(OrderAdapterSpecial));
                                }                                    
                            }
                            else
                            {
                                lstOrders.SetAdapterType(typeof(OrderAdapter));
                            }
                        }
                        else {

                            // The default classic path writes the cell template name into the
                            // shared CConfig.pCurrent, using a customer-specific name for one
                            // setting, then uses OrderAdapter.
                            if (Application.peCustomerSetting == Application.ECustomerSetting.VELROREX)
                            {
                                CConfig.pCurrent.psOrderCellType = "order_type_2_velrorex";
                            }
                            else
                            {
                                CConfig.pCurrent.psOrderCellType = "order_type_2";
                            }

                            lstOrders.SetAdapterType(typeof(OrderAdapter));
                        }
                    }
                    catch (Exception ex) {
                        // Only the stack trace is logged, at FATAL level, and the form carries on
                        // with the default adapter.
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.FATAL, "Adapter set go to default " + ex.StackTrace));
                        lstOrders.SetAdapterType(typeof(OrderAdapter));
                    }
                }
            }
            else {
                try {
                    if ((CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)) {
                        List<COrder> xlOrders = new List<COrder>();

                        dispLock = CSQL.LockDb();

                        try
                        {
                            xlOrders = CSQL.pDBLocked.Table<COrder>().ToList();
                        }
                        finally
                        {
                            if (dispLock != null) dispLock.Dispose();
                        }

                        if(xlOrders != null && (xlOrders.FirstOrDefault().pbIsDemoData)) {
                            CConfig.pCurrent.psOrderCellType = "order_type_1";
                            lstOrders.SetAdapterType(typeof(OrderAdapter));
                        }
                    }
                    else if (pbShowLinearLayout)                               
                    {
                        // Same as the unit-load linear path, but always with the generic
                        // order_type_2_new template.
                        lstOrderNew.InitLayout("order_type_2_new", PILayoutListForOrder.EOrderViewType.ShowSimple);
                        lstOrderNew.pShowNormalViewAction = ShowNormalView;

                    }
                    else if (xlSettings2.pdxlMultiSetting.ContainsKey("SpecialWorkflow"))
                    {
                        var descValue = xlSettings2.pdxlMultiSetting.TryGetValue("SpecialWorkflow");
                        if (descValue == "1")
                        {
                            if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
                            {
                                lstOrders.SetAdapterType(typeof(OrderAdapterSpecialObvovio));
                            }
                            else
                            {
                                lstOrders.SetAdapterType(typeof(OrderAdapterSpecial));
                            }
                        }
                        else
                        {
                            lstOrders.SetAdapterType(typeof(OrderAdapter));
                        }
                    }
                    else {
                        // Without a transport order the generic order_type_2 template is used,
                        // whatever the customer setting.
                        CConfig.pCurrent.psOrderCellType = "order_type_2";
                        lstOrders.SetAdapterType(typeof(OrderAdapter));
                    }
                }
                catch (Exception ex) {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.FATAL, "Adapter set go to default " + ex.StackTrace));
                    lstOrders.SetAdapterType(typeof(OrderAdapter));
                }
            }
            // Imported orders are handled before UpdateList fills the list below.
            this.UpdateImportedOrders();

            // Update active tab
            if ((xlSettings2.pi4ShowOrderDetails == 2)) {
                m_tabControl.pi4ActivePage = 1;
            }
            else if ((xlSettings2.pi4ShowOrderDetails == 4)) {
                m_tabControl.pi4ActivePage = 2;
            }
            else {
                m_tabControl.pi4ActivePage = 0;
            }

            this.UpdateList();
            // Runs after the list is filled and after the settings-based tab has been set.
            this.SetActiveTabForWorkStatus();
            // Item clicks are attached only to the classic list; the linear list instead got
            // ShowNormalView through pShowNormalViewAction.
            this.lstOrders.ItemClicked += new GUILayer.ItemEventHandler(this.listView_ItemClicked);
            PIContainer btnAuftragslistAddItem = base.GetControl<PIContainer>("verticalLayout1");
            // Fetched under the same control name as btnStatusMultiple; its label becomes
            // Order_MarkOrders and its clicks go to btnMultiple_Click.
            this.btnMultiple = base.GetControl<PIButton>("btnStatusMultiple");
            this.btnMultiple.pLocalizeText = "Order_MarkOrders";
            this.btnMultiple.Click += new System.EventHandler(this.btnMultiple_Click);
            // The import handler is attached to the application-wide message worker thread, an
            // object that outlives this form, and the close handler is attached next.
            Application.pMessageWorkerThread.pOnDataImported += new System.Action<object, MessageWorkerProcess.NewDataEventArgs>(this.pTXNetThread_pOnDataImported);
            base.BeforeClose += new System.EventHandler(this.frmOrders_BeforeClose);
        }
    }
}
