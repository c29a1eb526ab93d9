/*
 * Shows the details of one order or of several orders together, and lets the driver record a
 * status, a comment, a signature, photos and barcodes for them. InitForm does all the setup. It
 * takes the order list from the property, or from an application-wide data entry when the property
 * is unset. It reads the transport-order and driver settings, then fills the info text, the icon,
 * the status boxes and the position list, and locks the inputs for read-only orders. The button,
 * tab and list handlers it subscribes drive the rest of the form. The handlers shown here toggle
 * save buttons, return from the signature page and persist the first-view flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Fennenix.Mobil.BaseLib;
using GEOTrackingModule;
using DatabaseLib;
using GUILayer;
using ThreadInterface;


namespace DalsaTor
{
    public partial class frmOrderDetail : FormWithHeader
    {
        private PIButton btnCancel;
        private PIButton btnPhoto;
        private PIButton btnSave;
        private PIButton btnSignature;
        private DatabaseLib.CConfigPreference pref;
        private PISpinnerAdvanced<int> cmbQuittung;
        private PIImage imgSymbol;
        private long mLastClickTime;
        private long mLastSignatureClickTime;
        private long mLastBarcodeListFieldClickTime;
        private PIListView lstPositions;
        private PIListView lstStatus;
        private PISpinnerAdvanced<string> cmbCustomerState;
        private PISpinnerAdvanced<string> cmbState;
        private MultiSpinner cmbStateNew;
        private PIWebViewTextBox txtInfo;
        private PIWebViewTextBox txtInfoPage2;
        private PITextBox txtComment;
        private PITabControl tabMessage;
        private PIButton btnCancelSignature;
        private bool m_bSignatureRecorded;
        private PITextBox txtCommentPage2;
        private PIAutoCompleteBox<string> cmbSignature;
        private PIButton btnSignaturePhotoPreview;
        private PITabControl tabTitle;
        private PILinearLayout layoutBarcodes;
        private PIButton btnSavePage2;
        private PIButton btnCancelPage2;
        public frmAddPositions addPositions;
        private PILabel lblDauer;
        private PILabel lblBarcodeHeaderLabel;
        private PILabel lblMinutes;
        private PITextBox txtMessageTime;
        public bool isLaunched;
        private frmBarcode bar;
        private frmCipherLabBarcode clBar;
        private frmBarcodeFocus barFocus;
        private frmZXingBarcode barZXing;
        private frmSignaturePhoto sigPhoto;
        private frmShipmentStatusPicture shipStatusPicture;
        private bool isSignaturePictureAvailable;
        private List<PackageItemValues> lstPackageItems;
        private PITabControl m_tabControl;
        private CMTSettings setting;
        private PIButton btnSaveSignature;
        private CMTGeneralSettings generalSetting;
        public bool isHideKeyboard;
        private List<CStatusCode> pSortedPack;
        private List<PISpinnerMultiItem<string>> pxlStatusCodeInCMBox;
        private List<CStatusCode> statusCodesWithRulesMark;
        public bool fillStatusBox;

        /// <summary>
        /// Orders the form works on. Exactly one order gives the single-order view through
        /// pSingleOrder, and more than one gives the combined view. InitForm stores it in, or
        /// restores it from, the application data entries.
        /// </summary>
        public List<COrder> pxlOrder { get; set; }

        /// <summary>
        /// Yields the one order only when the list has exactly one entry. For example, a list of 1
        /// returns that order, while a list of 3 orders, or no list, returns null. That null is
        /// what switches InitForm and the handlers to the multi-order branches.
        /// </summary>
        private COrder pSingleOrder
        {
            get
            {
                if (pxlOrder == null)
                {
                    return null;
                }
                else if (pxlOrder.Count == 1)
                {
                    return pxlOrder.First();
                }
                else
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "Order list is null"));
                    return null;
                }
            }
        }

        public bool pbShortView { get; set; }

        public string psStatusRemark { get; set; }

        /// <summary>
        /// Iterator that flattens the positions of every order, in list order. It reads pxlOrder
        /// each time it is enumerated, so it reflects the list current at that moment.
        /// </summary>
        private IEnumerable<CPosition> pAllPositions
        {
            get
            {
                foreach (COrder order in pxlOrder)
                {
                    foreach (var position in order.pxlPositions)
                    {
                        yield return position;
                    }
                }
            }
        }

        /// <summary>
        /// Same flattening as pAllPositions, but for the package units of every order.
        /// </summary>
        private IEnumerable<CPackageUnit> pAllPackageUnits
        {
            get
            {
                foreach (COrder order in pxlOrder)
                {
                    foreach (var packageUnit in order.pxlPackageUnits)
                    {
                        yield return packageUnit;
                    }
                }
            }
        }

        public override int aFormTag
        {
            get { return 150; }
        }

        public override void InitForm()
        {
            // The base setup runs first. The controls below are then looked up by their layout
            // ids.
            base.InitForm();

            btnSave = GetControl<PIButton>("btnSave");
            btnCancel = GetControl<PIButton>("btnCancel");
            btnCancelSignature = GetControl<PIButton>("btnCancel3");
            lstPositions = GetControl<PIListView>("positionlist");

            lblBarcodeHeaderLabel = GetControl<PILabel>("lblBarcodeHeaderLabel");
            // Only the VELROREX customer setting replaces the barcode header text. Other customers
            // keep the layout text.
            if (Application.peCustomerSetting == Application.ECustomerSetting.VELROREX)
            {
                lblBarcodeHeaderLabel.pText = GetRes("BarcodeHeaderLabelVelrorex");
            }

            lstStatus = GetControl<PIListView>("lstStatus");
            // Status rows are drawn by CStatusAdapter.
            lstStatus.SetAdapterType(typeof(CStatusAdapter));
            cmbQuittung = GetControl<PISpinnerAdvanced<int>>("cmbQuittung");

            btnPhoto = GetControl<PIButton>("btnPhoto");
            btnPhoto.Click += btnPhotoClick;
            btnSignature = GetControl<PIButton>("btnSignature");

            m_tabControl = GetControl<PITabControl>("tabControl");
            m_tabControl.ActivePageChanged += m_tabControl_ActivePageChanged;

            tabMessage = GetControl<PITabControl>("tabMessage");
            tabMessage.ActivePageChanged += m_tabMessage_ActivePageChanged;

            tabTitle = GetControl<PITabControl>("tabTitle");
            btnSavePage2 = GetControl<PIButton>("btnSavePage2");
            btnCancelPage2 = GetControl<PIButton>("btnCancelPage2");
            btnSignaturePhotoPreview = GetControl<PIButton>("btnSignaturePhotoPreview");
            btnSignaturePhotoPreview.Click += btnSignaturePhotoPreview_Click;

            txtInfo = GetControl<PIWebViewTextBox>("txtInfo");
            txtInfoPage2 = GetControl<PIWebViewTextBox>("txtInfoPage2");
            cmbSignature = GetControl<PIAutoCompleteBox<string>>("cmbSignature");

            GetControl<PILabel>("lblHeaderStatus").pLocalizeText = "OrderDetail_HeaderStatus";
            GetControl<PILabel>("lblHeaderWhen").pLocalizeText = "OrderDetail_HeaderWhen";
            GetControl<PILabel>("lblHeaderComment").pLocalizeText = "OrderDetail_HeaderComment";
            GetControl<PILabel>("lblHeaderTitle").pLocalizeText = "OrderDetail_HeaderTitle";
            cmbSignature.SetPrompt(GetRes("OrderDetail_SignaturHint"));

            var tab2 = GetControl<PIButton>("tabButton2");
            var tab1 = GetControl<PIButton>("tabButton1");

            // Work that needs the form on screen is left to frmOrderDetail_FormShown.
            FormShown += frmOrderDetail_FormShown;

            lblDauer = GetControl<PILabel>("lblDauer");
            lblMinutes = GetControl<PILabel>("lblMinutes");
            txtMessageTime = GetControl<PITextBox>("txtMessageTime");

            // When the form is built without orders, the list stored under
            // "frmOrderDetails_pxlorder" is taken back. When orders were passed in, any old entry
            // under that key is removed and the new list is stored, so a later rebuild without
            // orders finds the current list.
            if (pxlOrder == null)
            {
                var entry = Application.pxlDataEntries.TryGetValue("frmOrderDetails_pxlorder");
                if (entry != null)
                    pxlOrder = (List<COrder>)entry.pDataEntry;
            }
            else
            {
                if (Application.pxlDataEntries.ContainsKey("frmOrderDetails_pxlorder"))
                {
                    Application.pxlDataEntries.Remove("frmOrderDetails_pxlorder");
                }

                var dataEntry = new DataEntry();
                dataEntry.pDataEntry = pxlOrder;
                Application.pxlDataEntries.Add("frmOrderDetails_pxlorder", dataEntry);
            }

            // With several orders, the transport-order settings of the first order stand for all
            // of them.
            if (pxlOrder.Count > 1)
            {
                setting = pxlOrder.FirstOrDefault().pTransportOrder.pSetting;
            }
            else
            {
                setting = pSingleOrder.pTransportOrder.pSetting;
            }

            // generalSetting may be null here, yet pbAlriraActive and pdxlMultiSetting are
            // read from it further down without a check.
            generalSetting = CDriver.GetCurrentDriver().pGeneralSettings;

            if (generalSetting != null)
                btnPhoto.pbVisible = generalSetting.pbAllowPhotoOnOrder;

            // The detail-view setting picks the tabs. Both shows both tabs and opens page 0, Order
            // shows only tab 2 and opens page 1, and Status shows only tab 1 and opens page 0.
            // With no setting, the tabs keep their layout state.
            if (setting != null)
            {
                if (setting.pePVDetailTransportOrderState == CMTSettings.EDetailView.Both)
                {
                    tab1.pbEnabled = true;
                    tab1.pbVisible = true;
                    tab2.pbEnabled = true;
                    tab2.pbVisible = true;
                    m_tabControl.pi4ActivePage = 0;
                }
                else if (setting.pePVDetailTransportOrderState == CMTSettings.EDetailView.Order)
                {
                    tab2.pbEnabled = true;
                    tab2.pbVisible = true;
                    tab1.pbEnabled = false;
                    tab1.pbVisible = false;
                    m_tabControl.pi4ActivePage = 1;
                }
                else if (setting.pePVDetailTransportOrderState == CMTSettings.EDetailView.Status)
                {
                    tab2.pbEnabled = false;
                    tab2.pbVisible = false;
                    tab1.pbEnabled = true;
                    tab1.pbVisible = true;
                    m_tabControl.pi4ActivePage = 0;
                }
            }

            // A single order gets its full info string on both info pages, and a prefilled
            // signature name if it has one. Each order, single or combined, is passed to
            // SendSpecialMessageToMTC.
            if (pSingleOrder != null)
            {
                if (pSingleOrder.peOrderType == COrder.EOrderType.Pickup)
                {
                    txtInfo.pSetFontSize = 12f;
                    txtInfoPage2.pSetFontSize = 12f;
                }
                else
                {
                    txtInfo.pSetFontSize = 12f;
                    txtInfoPage2.pSetFontSize = 12f;
                }

                txtInfo.pHtmlText = pSingleOrder.GetInfoString();
                if (!string.IsNullOrEmpty(pSingleOrder.psSignatureAsText))
                {
                    cmbSignature.pSelectedValueText = pSingleOrder.psSignatureAsText;
                }

                txtInfoPage2.pHtmlText = pSingleOrder.GetInfoString();
                SendSpecialMessageToMTC(pSingleOrder);
            }
            else
            {
                btnPhoto.pbVisible = false;

                // Combined view: a bold shipment label followed by every order reference, each
                // followed by ", ".
                txtInfo.pHtmlText = "<b>" + GetRes("OrderDetail_ShipmentNr") + " ";

                foreach (COrder order in pxlOrder)
                {
                    txtInfo.pHtmlText += order.psReference + ", ";
                    SendSpecialMessageToMTC(order);
                }

                // Drops the last two characters of the text, the trailing ", " from the loop, and
                // closes the bold tag. The multi-order summary follows.
                txtInfo.pHtmlText = txtInfo.pText.Substring(0, txtInfo.pText.Length - 2) + "</b>";
                txtInfo.pHtmlText += "<br/><br/>" + GetMultiOrdersString();

                // The second tab is hidden in the combined view.
                tab2.pbEnabled = false;
                tab2.pbVisible = false;
            }

            imgSymbol = GetControl<PIImage>("symbol");
            // The nested checks run only when all orders are Shipments or all orders are Pickups.
            if (pxlOrder.All(order => order.peOrderType == COrder.EOrderType.Shipment) ||
                pxlOrder.All(order => order.peOrderType == COrder.EOrderType.Pickup))
            {
                // For example, two Pickup orders that are both in Sleep state get
                // "pickupicon_yellow". If one of them has another state, they get
                // "pickupicon_black". A mix of Pickup and Shipment orders falls to "iconorder".
                if (pxlOrder.All(order => order.peLastStatus == COrder.ERecordState.Sleep))
                {
                    if (pxlOrder.All(order => order.peOrderType == COrder.EOrderType.Pickup))
                    {
                        imgSymbol.SetImageResource("pickupicon_yellow");
                    }
                    else
                    {
                        imgSymbol.SetImageResource("deliveryicon_yellow");
                    }
                }
                else
                {
                    if (pxlOrder.All(order => order.peOrderType == COrder.EOrderType.Pickup))
                    {
                        imgSymbol.SetImageResource("pickupicon_black");
                    }
                    else
                    {
                        imgSymbol.SetImageResource("deliveryicon_black");
                    }
                }
            }
            else
            {
                imgSymbol.SetImageResource("iconorder");
            }

            txtComment = GetControl<PITextBox>("txtComment");
            txtCommentPage2 = GetControl<PITextBox>("txtCommentPage2");
            txtCommentPage2.pHint = GetRes("OrderDetail_CommentHint");
            txtComment.pHint = GetRes("OrderDetail_CommentHint");

            // Only a single order prefills its stored comment.
            if (pSingleOrder != null)
            {
                txtComment.pText = pSingleOrder.psComment;
            }

            cmbCustomerState = GetControl<PISpinnerAdvanced<string>>("cmbStatePage2");

            // With pbAlriraActive, only customer codes marked "Start" or "Stop" that the first
            // order has not yet recorded are offered. If all of them are recorded, or the order
            // has no status list, the box is disabled. Without that setting, every code except the
            // "-1" placeholder is listed.
            if (generalSetting.pbAlriraActive)
            {
                if (pxlOrder.FirstOrDefault() != null)
                {
                    COrder order = pxlOrder.FirstOrDefault();

                    var statusNotPreset = new Dictionary<string, CStatusCode>();

                    if (order.pxlStatus != null)
                    {
                        // Collects the Start or Stop codes that are missing from the first order's
                        // status list. For example, with code "10" marked Start and "20" marked
                        // Stop, an order that already holds "10" leaves only "20" to offer.
                        foreach (var codeOther in CStatusCode.pDicCustomerStatusCodes.Where(c => c.Key != "-1" && (c.Value.pxlSpecialMeaning.Contains("Start") || c.Value.pxlSpecialMeaning.Contains("Stop"))))
                        {
                            if (!order.pxlStatus.Any(s => s.ps4StatusCode == codeOther.Key))
                            {
                                statusNotPreset.Add(codeOther.Key, codeOther.Value);
                            }
                        }
                    }

                    // The filter inside Fill repeats the one above, so every collected code is
                    // listed.
                    if (statusNotPreset.Count > 0)
                    {
                        cmbCustomerState.Fill(statusNotPreset.Where(c => c.Key != "-1" && (c.Value.pxlSpecialMeaning.Contains("Start") || c.Value.pxlSpecialMeaning.Contains("Stop"))).
                                Select(Code => new PISpinnerAdvancedItem<string>(Code.Value.psDescription, Code.Key)).ToList());
                    }
                    else
                    {
                        cmbCustomerState.pbEnabled = false;
                    }
                }
            }
            else
            {
                cmbCustomerState.Fill(CStatusCode.pDicCustomerStatusCodes.Where(c => c.Key != "-1").Select(Code => new PISpinnerAdvancedItem<string>(Code.Value.psDescription, Code.Key)).ToList());
            }

            // The customer box uses cmbState_ValueChanged, which enables the page-2 save button
            // only for a real code.
            cmbCustomerState.ValueChanged += cmbState_ValueChanged;

            // The multi-select status box is found directly through the Android activity by its
            // resource id, not through GetControl.
            cmbStateNew = (MultiSpinner)((Activity)GetMForm()).FindViewById(PIResourceExternal.GetId("cmbStateNew"));

            FillStatusCmbNew();

            // Assigned through the MultiSpinner type rather than the cmbStateNew instance, so it
            // points at this form's StatusClickListener.
            MultiSpinner.OnStatusChangedClickListener = StatusClickListener;

            cmbStateNew.ValueChanged += cmbStateNew_ValueChanged;
            btnSave.Click += btnSave_Click;
            btnCancel.Click += btnCancel_Click;
            btnCancelPage2.Click += btnCancel_Click;
            btnSavePage2.Click += btnSavePage2_Click;
            btnCancelSignature.Click += btnCancel3_Click;
            btnSignature.Click += btnSignature_Click;
            // -2 marks that no visited address was found; a -2 from the lookup below keeps that
            // meaning. In that case the customer box falls back to "-1".
            int i4CurrentAddressOid = -2;

            if (pSingleOrder == null)
            {
                if (pxlOrder != null)
                    i4CurrentAddressOid = pxlOrder.FirstOrDefault().GetVisitedAddress().pi4OId;
            }
            else
                i4CurrentAddressOid = pSingleOrder.GetVisitedAddress().pi4OId;

            if (i4CurrentAddressOid == -2)
            {
                cmbCustomerState.pSelectedValue = "-1";
            }
            else
            {
                // Preselects the newest status recorded for the visited address, ordered by
                // creation time. The database lock is held only for the query.
                CStatus pxlStat = null;
                using (CSQL.LockDb())
                {
                    pxlStat =
                        CSQL.pDBLocked.Table<CStatus>()
                            .Where(st => st.pi4AddressOId == i4CurrentAddressOid)
                            .OrderByDescending(x => x.pxtCreatedOn)
                            .FirstOrDefault();
                }

                if (pxlStat != null)
                {
                    cmbCustomerState.pSelectedValue = pxlStat.ps4StatusCode;
                }
                else
                {
                    cmbCustomerState.pSelectedValue = "-1";
                }
            }

            // Stueckgut mode sets the default status, may show the handling instructions, and
            // picks the barcode area and position adapter. Other modes use the PUS adapter on
            // title page 0.
            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.Stueckgut)
            {
                if (CConfig.pCurrent.pi4OrderDefaultState >= 0)
                {
                    var storageCode = CStatusCode.DefaultShipmentStatusCode();

                    if (pSingleOrder != null)
                    {
                        // The default shipment status code is put in the box when no real status
                        // is selected or the single order has no status history. With no default
                        // code, "-1" is used.
                        if (string.IsNullOrEmpty(cmbStateNew.pSelectedValue) ||
                            cmbStateNew.pSelectedValue == "-1" ||
                            pSingleOrder.pxlStatus == null ||
                            pSingleOrder.pxlStatus.Count == 0)
                        {
                            cmbStateNew.pSelectedValue = storageCode != null
                                ? storageCode.ps4StatusCode
                                : "-1";
                        }
                    }
                    else if (string.IsNullOrEmpty(cmbStateNew.pSelectedValue) ||
                             cmbStateNew.pSelectedValue == "-1" ||
                             (pxlOrder.Any(o => o.pxlStatus == null) ||
                             pxlOrder.Any(o => o.pxlStatus.Count == 0)))
                    {
                        cmbStateNew.pSelectedValue = storageCode != null
                                ? storageCode.ps4StatusCode
                                : "-1";
                    }
                }

                if (pSingleOrder != null)
                {
                    // On the first view of an order with instructions, COD or free text, the
                    // handling instructions open. Their closing clears the flag in frm_FormClosed.
                    if (pSingleOrder.pbFirstView)
                    {
                        if (pSingleOrder.hasInstructions
                            || pSingleOrder.isCODAvailable
                            || pSingleOrder.isFreeTextAvailable)
                        {
                            var form = (frmHandlingInstructions)CreateFormAndHandleHeader(typeof (frmHandlingInstructions));
                            form.pOrder = pSingleOrder;
                            form.FormClosed += frm_FormClosed;
                            form.Show(false);
                        }
                    }
                }

                var lblAddBarcode = GetControl<PILabel>("lblAddBarcode");
                var btnAddBarcode = GetControl<PIButton>("btnAddBarcode");
                layoutBarcodes = GetControl<PILinearLayout>("layoutBarcodes");
                layoutBarcodes.pbVisible = true;

                // Automotive adapter and title page 2 are used when the
                // "ShipmentPickupAutomotiveMode" setting is "1", unless the order has positions
                // and package units. Package units, the combined view, or the setting off all give
                // the SG adapter on page 1.
                if (pSingleOrder != null)
                {
                    if (pSingleOrder.pxlPositions.Count == 0)
                    {
                        if (generalSetting.pdxlMultiSetting.ContainsKey("ShipmentPickupAutomotiveMode") &&
                            generalSetting.pdxlMultiSetting.TryGetValue("ShipmentPickupAutomotiveMode") == "1")
                        {
                            lstPositions.SetAdapterType(typeof(CPositionAdapter_Automotive));
                            tabTitle.pi4ActivePage = 2;
                        }
                        else
                        {
                            lstPositions.SetAdapterType(typeof(CPositionAdapter_SG));
                            tabTitle.pi4ActivePage = 1;
                        }
                    }
                    else if (pSingleOrder.pxlPackageUnits.Count > 0)
                    {
                        lstPositions.SetAdapterType(typeof(CPositionAdapter_SG));
                        tabTitle.pi4ActivePage = 1;
                    }
                    else
                    {
                        if (generalSetting.pdxlMultiSetting.ContainsKey("ShipmentPickupAutomotiveMode") &&
                            generalSetting.pdxlMultiSetting.TryGetValue("ShipmentPickupAutomotiveMode") == "1")
                        {
                            lstPositions.SetAdapterType(typeof(CPositionAdapter_Automotive));
                            tabTitle.pi4ActivePage = 2;
                        }
                        else
                        {
                            lstPositions.SetAdapterType(typeof(CPositionAdapter_SG));
                            tabTitle.pi4ActivePage = 1;
                        }
                    }
                }
                else
                {
                    lstPositions.SetAdapterType(typeof(CPositionAdapter_SG));
                    tabTitle.pi4ActivePage = 1;
                }

                if (pSingleOrder != null)
                {
                    // Pickups in PickupSheet mode never offer adding barcodes. Other single orders
                    // offer it when they have no package units, or at least one unit with the Add
                    // status type.
                    if ((pSingleOrder.peOrderType == COrder.EOrderType.Pickup) &&
                    (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet))
                    {
                        btnAddBarcode.pbVisible = false;
                        lblAddBarcode.pbVisible = false;
                    }
                    else
                    {
                        if (pSingleOrder != null)
                        {
                            if (pSingleOrder.pxlPackageUnits.Count() == 0 || (pSingleOrder.pxlPackageUnits.Any(pu => pu.pePuStatusType == CPackageUnit.EPUStatusType.Add)))
                            {
                                btnAddBarcode.pbVisible = true;
                                lblAddBarcode.pbVisible = true;

                                btnAddBarcode.Click += btnBarcodeAdd_Clicked;
                            }
                            else
                            {
                                btnAddBarcode.pbVisible = false;
                                lblAddBarcode.pbVisible = false;
                            }
                        }
                        else
                        {
                            btnAddBarcode.pbVisible = false;
                            lblAddBarcode.pbVisible = false;
                        }
                    }
                }
            }
            else
            {
                lstPositions.SetAdapterType(typeof(CPositionAdapter_PUS));
                tabTitle.pi4ActivePage = 0;
            }

            foreach (COrder order in pxlOrder)
            {
                // A scan start older than one hour is reset to now and saved. For example, 90
                // minutes ago gives 1.5 hours and is reset, while 30 minutes is kept.
                if ((DateTime.Now - order.pxtStartScan).TotalHours > 1)
                {
                    order.pxtStartScan = DateTime.Now;
                    using (CSQL.LockDb())
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Trace, "DB update order"));
                        CSQL.pDBLocked.Update(order);
                    }
                }
            }

            // Fills the list after its adapter type has been chosen above.
            FillPositionList();

            lstPositions.ItemClicked += lstPositions_ItemClicked;

            // In the combined view, one read-only order is enough to lock every input for all
            // orders; the loop stops at the first one found.
            if (pSingleOrder == null)
            {
                if (pxlOrder != null)
                {
                    foreach (COrder order in pxlOrder)
                    {
                        if (order.pbReadOnly)
                        {
                            cmbCustomerState.pbEnabled = false;
                            cmbStateNew.pbEnabled = false;
                            txtComment.pbEnabled = false;
                            txtCommentPage2.pbEnabled = false;
                            btnSavePage2.pbEnabled = false;
                            cmbSignature.pbEnabled = false;
                            btnPhoto.pbEnabled = false;
                            cmbQuittung.pbEnabled = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                if (pSingleOrder.pbReadOnly)
                {
                    cmbCustomerState.pbEnabled = false;
                    cmbStateNew.pbEnabled = false;
                    txtComment.pbEnabled = false;
                    txtCommentPage2.pbEnabled = false;
                    btnSavePage2.pbEnabled = false;
                    cmbSignature.pbEnabled = false;
                    btnPhoto.pbEnabled = false;
                    cmbQuittung.pbEnabled = false;
                }
            }
        }

        /// <summary>
        /// The customer status on page 2 can be saved only once a real status is chosen.
        /// </summary>
        private void cmbState_ValueChanged(object sender, EventArgs e)
        {
            btnSavePage2.pbEnabled = cmbCustomerState.pSelectedValue != "-1";
        }

        /// <summary>
        /// A status chosen in the status box counts as selected again (scanForm_FormClosed resets
        /// the flag before the box is refilled).
        /// </summary>
        private void cmbStateNew_ValueChanged(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "State changed"));
            isCMBStateSelect = true;
        }

        private void btnSignature_Click(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Signature is clicked"));
            // The text currently in the signature name box is handed to the signature view.
            ShowSignatureView(cmbSignature.GetBoxLabel());
        }

        /// <summary>
        /// Leaves the signature page and gives back the controls InitTabMessagePageThree hid.
        /// </summary>
        private void btnCancel3_Click(object sender, EventArgs e)
        {
            // Page 0 of the message tabs is the main detail page.
            tabMessage.pi4ActivePage = 0;
            // The position list click handler is subscribed again as the list comes back into
            // view.
            lstPositions.ItemClicked += lstPositions_ItemClicked;
            layoutBarcodes.pbVisible = true;
            lstPositions.pbVisible = true;
            btnPhoto.pbVisibleNormal = true;
            btnSave.pbVisibleNormal = true;
            btnCancel.pbVisibleNormal = true;
        }

        private void btnBarcodeAdd_Clicked(object sender, EventArgs e)
        {
            AddBarcodeUnits();
        }

        /// <summary>
        /// Once the handling instructions were shown, the order no longer counts as first viewed.
        /// </summary>
        private void frm_FormClosed(object sender, EventArgs e)
        {
            // Only subscribed in the single-order branch of InitForm, so pSingleOrder is set here.
            // The flag is saved at once, so the instructions do not open again for this order.
            pSingleOrder.pbFirstView = false;
            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.Update(pSingleOrder);
            }
        }
    }
}
