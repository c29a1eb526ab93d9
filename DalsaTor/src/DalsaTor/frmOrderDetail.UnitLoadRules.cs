/*
 * Manages the detail screen of one order. It adds or updates package units from a scanned or given
 * barcode, fills the status spinners from status codes and status-code rules, and opens the
 * signature editor with a summary caption. SetupCustomerOrder is the entry point: it binds the
 * signature event, registers spinner load callbacks in SetupRows, then takes either the shipment
 * trip-status path or SetupOnStatusChanged. AddBarcodeUnits branches on the package-unit reference
 * mode of the order's current status. It either creates a new unit or restamps an existing one,
 * and writes orders back through CSQL.pDBLocked. Much state is shared across methods:
 * pSingleOrder, pxlOrder, pxlCurrentOrder, the spinner fields, sTripStatusCode, sUnloadStatusCode
 * and the static CPackageUnit.StatusReceived.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;

using Fennenix.Mobil;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using Fennenix.Mobil.SQLite;
using Fennenix.Mobil.BarcodeLib;
using Fennenix.Mobil.MeapCollection;
using Fennenix.Mobil.PanasonicLib;
using Fragment = Android.Support.V4.App.Fragment;
using DatabaseLib;
using Org.Apache.Http.Client;
using ComLib;


namespace DalsaTor
{
    public partial class frmOrderDetail : FormWithHeader
    {
        /// ORDER DETAIL - Work with single order - Adding Units for unit loads, Changing Statuses or Save order

        #region TEMP VARIABLES

        #endregion

        #region Rules / Always needed


        void BindEvent()
        {
            // Attaches the signature-box handler. Because this uses +=, each call to BindEvent
            // adds one more handler, so it should run once per screen setup. The handler builds a
            // four-line caption: signature title and box label, status title and description,
            // package progress, and order reference. It then opens the signature editor with
            // SignatureRead as the result callback.
            cmbSignature.BoxClickedEvent += (sender, e) =>
            {
                string signatoryTitle = cmbSignature.GetBoxLabel();
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Signature is clicked"));
                // A missing order and a null stored signature both end up as an empty string, so
                // the signature editor always receives a non-null starting value.
                string signature = pSingleOrder != null ? pSingleOrder.psSignature : "";
                if (signature == null)
                    signature = "";
                string signTitle = PIResourceStrings.GetStringResForLanguage("OrderDetail_Signatur", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode));
                string statusTitle = PIResourceStrings.GetStringResForLanguage("OrderDetail_StatusLabel", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode));
                var statusdescription = "";
                // In PickupSheet mode the value selected in cmbStateNew is resolved as a customer
                // status. In every other mode it is resolved as an order status in the customer's
                // language. An unknown code leaves the description empty instead of failing.
                if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Current mode is pickup sheet"));
                    var sc = CStatusCode.GetStatusForCode(cmbStateNew.pSelectedValue, CStatusCode.EStatusType.CustomerStatus);
                    statusdescription = (sc == null) ? "" : sc.psDescription;
                }
                else
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Current mode is Unit load"));
                    var sc = CStatusCode.GetStatusForCodeWithLanguage(cmbStateNew.pSelectedValue, CStatusCode.EStatusType.OrderStatus, CDriver.GetCurrentDriver().GetCustomerLanguageCode);
                    statusdescription = (sc == null) ? "" : sc.psDescription;
                }
                // The reference line is the localized shipping-order label followed by a space and
                // the order's reference.
                string orderRefText = PIResourceStrings.GetStringResForLanguage("ShipingOrderNr", CDefLanguage.GetLanguageCode(CDriver.GetCurrentDriver().GetCustomerLanguageCode)) + " " + pSingleOrder.psReference;
                string morePackages = "";
                try
                {
                    // With several orders loaded, progress is summed over all of them. The
                    // denominator adds each order's pi4Units, while the single-order branch below
                    // uses pi4PackageUnitCounts. Orders without positions add nothing to the
                    // scanned count but still add their units.
                    if (pxlOrder.Count > 1)
                    {
                        int Units = 0;
                        int PUCounts = 0;
                        foreach (COrder o in pxlOrder)
                        {
                            if (o.pxlPositions != null)
                                foreach (var p in o.pxlPositions)
                                {
                                    foreach (var pu in p.pxlPackageUnits)
                                    {
                                        if (pu.pbStatusExists)
                                        {
                                            // A unit counts as scanned when it has at least one
                                            // status entry whose code is not the "missing"
                                            // package-unit status. LastOrDefault() != null is true
                                            // exactly when such an entry exists. Example: three
                                            // units, one holding only the missing status and two
                                            // holding other statuses, with 5 units in total, gives
                                            // "…: 2 / 5".
                                            if (pu.pxlStatus.Where(Entry => Entry.ps4StatusCode != CStatusCode.pi4PackageUnitStatusMissing ).LastOrDefault() != null)
                                                PUCounts++;
                                        }

                                    }
                                }
                            Units += o.pi4Units;
                        }
                        morePackages = GetRes("OrderDetail_MorePackages") + ": " + PUCounts + " / " + Units;
                    }
                    else
                    {
                        // Single-order case: the same scanned-unit rule, measured against the
                        // order's own package-unit count.
                        int Units = 0;
                        int PUCounts = 0;
                        if (pSingleOrder.pxlPositions != null)
                            foreach (var p in pSingleOrder.pxlPositions)
                            {
                                foreach (var pu in p.pxlPackageUnits)
                                {
                                    if (pu.pbStatusExists)
                                    {
                                        if (pu.pxlStatus.Where(Entry => Entry.ps4StatusCode != CStatusCode.pi4PackageUnitStatusMissing).LastOrDefault() != null)
                                            PUCounts++;
                                    }
                                }
                            }
                        Units += pSingleOrder.pi4PackageUnitCounts;
                        morePackages = GetRes("OrderDetail_MorePackages") + ": " + PUCounts + " / " + Units;
                    }
                }
                catch( Exception xe )
                {
                    // Any failure while counting, such as a null unit list on a position, only
                    // drops the progress line. The caption is still built with an empty third
                    // line, and the stack trace goes to the log.
                    morePackages = "";
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception package counts:" + xe.StackTrace));

                }
                string signaturman = signTitle + " " + signatoryTitle + "\n" + statusTitle + " " + statusdescription + "\n" + morePackages + "\n" + orderRefText;
                // The package item list and all loaded orders are handed over as well, so the
                // signature editor can work with the whole selection and not only pSingleOrder.
                frmSignature.EditSignature(this, signature, signaturman, SignatureRead, lstPackageItems, pxlOrder);
            };
        }

        /// <summary>
        /// Set to true by SignatureRead once a signature comes back. Nothing in the methods shown
        /// sets it back to false.
        /// </summary>
        bool SignatureHasChanged;
        /// <summary>
        /// Callback for a finished signature, registered both with EditSignature and as the
        /// "resultAction" metadata of cmbSignature in SetupRows. It marks the order as no longer
        /// first-viewed, persists it while holding the database lock, and then raises
        /// SignatureHasChanged.
        /// </summary>
        private void SignatureRead(string sign, DateTime time)
        {
            pSingleOrder.pbFirstView = false;
            lock (CSQL.LockDb())
            {
                CSQL.pDBLocked.Update(pSingleOrder);
            }
            SignatureHasChanged = true;
        }
        #endregion

        #region Rules / Changing Mode before saving

        /// <summary>
        /// Scanner success hook. It passes no package unit, so AddBarcodeUnits reads the last
        /// decoded barcode and its scan time from the barcode handler.
        /// </summary>
        void notifyBarcodeSuccess(object sender, EventArgs e)
        {
            AddBarcodeUnits();
        }

        /// <summary>
        /// Clears the first-view flag and writes the order row, so the order is no longer treated
        /// as unseen on its next load.
        /// </summary>
        void notifyOrderViewed(object sender, EventArgs e)
        {
            pSingleOrder.pbFirstView = false;
            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.Update(pSingleOrder);
            }
        }

        /// <summary>
        /// Adds or updates a package unit for a barcode. With PU null, the barcode, scan time and
        /// status come from the last scan, and the status is resolved in the customer's language.
        /// With PU given, its reference and the current time are used, and the status is resolved
        /// by code alone. The current status's pePackageUnitRef picks the action: ShipmentAddRef
        /// creates a unit, the two update modes restamp an existing unit, and any other mode only
        /// shows a toast.
        /// </summary>
        private void AddBarcodeUnits(CPackageUnit PU = null)
        {
            string BarcodeLastScan = "";
            DateTime LastScanTime;
            CStatusCode OrderStatus;
            if (PU == null)
            {
                BarcodeLastScan = CBarcodeDecodingHandler.GetLastScannedBarcode();
                LastScanTime = CBarcodeDecodingHandler.GetLastScanTime();
                OrderStatus = CStatusCode.GetStatusForCodeWithLanguage(pSingleOrder.psStatusCode, CStatusCode.EStatusType.OrderStatus, CDriver.GetCurrentDriver().GetCustomerLanguageCode);
            }
            else
            {
                BarcodeLastScan = PU.psPuRef;
                LastScanTime = DateTime.Now;
                OrderStatus = CStatusCode.GetStatusForCode(pSingleOrder.psStatusCode);
            }

           

            // An empty barcode ends the method silently, with no toast and no database change.
            if (BarcodeLastScan != "")
            {
                switch (OrderStatus.pePackageUnitRef)
                {
                    case CStatusCode.EPackageUnitRef.ShipmentAddRef:
                        //CREATE NEW ADD PU
                        
                        CPackageUnit AddPU;
                        // A reference that already exists as a real package unit for the current
                        // customer is rejected. The phone vibrates, a red toast shows the existing
                        // unit's reference, and the method returns before anything is written.
                        if (CPackageUnit.GetForRealPuRef(BarcodeLastScan, CDriver.GetCurrentDriver().GetCustomerCode()) != null)
                        {
                            //Erst prüfen ob der Barcode nicht in den inventory units drin ist
                            var aPu = CPackageUnit.GetForRealPuRef(BarcodeLastScan, CDriver.GetCurrentDriver().GetCustomerCode());
                            Vibrate();
                            Mensch.ShowToast(this, PIResourceStrings.GetStringResForLanguage("OrderDetail_ValidateBarcodeToast", GUILayer.CPILanguage.CurrentLanguageCode) + ":\n" + aPu.psPuRef, ToastLength.Long, Android.Graphics.Color.Red);
                            return;
                        }


                        // Partial orders are changed through the order row reloaded by reference
                        // from the Orders table, not through pSingleOrder. Whether adding is
                        // allowed is decided with form type OrderDetail for full orders and
                        // PartialOrder otherwise.
                        if (pSingleOrder.IsPartialOrder(true))
                        {
                            int posNoForPU = pSingleOrder.GetNextPackageUnitPosNo();
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create new PU, Package Position No: " + posNoForPU));

                            List<COrder> OrderList = (CSQL.pDBLocked.Query<COrder>(@"SELECT * FROM Orders WHERE [Order.psReference] = ?", pSingleOrder.psReference));
                            COrder orderPartial = OrderList.FirstOrDefault();
                            var AddPossible = CStatusCodeRule.CheckIfAddingIsAllowed(orderPartial.psStatusCode, CStatusCodeRule.EFormTypes.OrderDetail);
                            if (orderPartial.IsFullOrder())
                                AddPossible = CStatusCodeRule.CheckIfAddingIsAllowed(orderPartial.psStatusCode, CStatusCodeRule.EFormTypes.OrderDetail);
                            else
                                AddPossible = CStatusCodeRule.CheckIfAddingIsAllowed(orderPartial.psStatusCode, CStatusCodeRule.EFormTypes.PartialOrder);
                            
                                if (AddPossible)
                            {
                                AddPU = new CPackageUnit(orderPartial.psStatusCode, posNoForPU);
                                AddPU.psPuRef = BarcodeLastScan;
                                AddPU.pP_CustomerCode = CDriver.GetCurrentDriver().GetCustomerCode();
                                dynamic[] result = new dynamic[2];

                                result[0] = orderPartial.psReference;
                                result[1] = AddPU.psPuRef;

                                // sUnitLoad is read as text and converted to an integer. A missing
                                // row gives null, which Convert.ToInt32 turns into 0. Both that
                                // case and any value of 0 or less fall to the BarcodeAddError2
                                // branch and do not add the unit.
                                var res = CSQL.pDBLocked.ExecuteScalar<String>(@"SELECT sUnitLoad FROM Packages WHERE sOrderNo = ?", orderPartial.psReference);
                                if (Convert.ToInt32(res) > 0)
                                {
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Checking if Package unit reference exists. PU ref: " + BarcodeLastScan));

                                    // The order reference and the scanned reference are passed
                                    // together in one two-element array. A null result means the
                                    // unit is not yet attached to this order, which is the only
                                    // case that goes on to add it. Otherwise BarcodeAddError1 is
                                    // logged after a red toast.
                                    if (CPackageUnit.DoesPUExistForOrderNo(result) == null)
                                    {
                                        int AddSignStatusCode = CStatusCode.pi4AddtoUnitLoadSign;
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Checking if Package unit is allready added to unit load. Sign code: " + AddSignStatusCode));
                                        // The order-level pair (current status plus the
                                        // add-to-unit-load sign status) is written only once per
                                        // order. If the sign code is already in the order's status
                                        // list, this block is skipped, but the new unit below
                                        // still gets both statuses.
                                        if (!orderPartial.pxlStatus.Exists(entry => entry.ps4StatusCode == AddSignStatusCode.ToString()))
                                        {
                                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Adding Pu + Sign Status"));
                                            int size = orderPartial.pxlPositions.Count;
                                            var rulePG = new CStatusCodeRule();
                                            // Looks up the PG value for the current status. "-1"
                                            // means no PG, and then rulePG keeps the instance
                                            // created just above. For any other value the rule
                                            // comes from GetForPU for the add-reference mode on
                                            // the partial-order form.
                                            var res2 = CSQL.pDBLocked.ExecuteScalar<String>(@"SELECT pPG FROM States WHERE pStatusCode = ?", pSingleOrder.psStatusCode);
                                            if (res2 != "-1")
                                            {
                                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "PG given, applying rules"));
                                                rulePG = CStatusCodeRule.GetForPU(res2, orderPartial.psStatusCode, CStatusCode.EPackageUnitRef.ShipmentAddRef, CStatusCodeRule.EFormTypes.PartialOrder);

                                            }
                                            if(orderPartial.pxlStatus == null)
                                            {
                                                orderPartial.pxlStatus = new List<CStatus>();
                                            }
                                            // Both statuses use position 1 and the current driver
                                            // number. SetPartialOrderStatus recomputes the order's
                                            // partial state from the extended list before the row
                                            // is written, all while holding the database lock.
                                            lock (CSQL.LockDb())
                                            {
                                                orderPartial.pxlStatus.Add(new CStatus(orderPartial.psStatusCode, DateTime.Now, 1, psExternalDriverNo: pSingleOrder.psExternalDriverNo));
                                                orderPartial.pxlStatus.Add(new CStatus(AddSignStatusCode.ToString(), DateTime.Now, 1, psExternalDriverNo: pSingleOrder.psExternalDriverNo));
                                                orderPartial.SetPartialOrderStatus();
                                                CSQL.pDBLocked.Update(orderPartial);
                                            }

                                        }
                                        // The position id is taken before the new position is
                                        // appended, so it is one past the highest existing
                                        // Add-type unit. See GetPositionIdForNewPos for the exact
                                        // rule.
                                        int PositionId = GetPositionIdForNewPos(orderPartial);
                                        AddPU.pxlStatus.Add(new CStatus(orderPartial.psStatusCode, DateTime.Now, PositionId, psExternalDriverNo: pSingleOrder.psExternalDriverNo));
                                        AddPU.pxlStatus.Add(new CStatus(AddSignStatusCode.ToString(), DateTime.Now, PositionId, psExternalDriverNo: pSingleOrder.psExternalDriverNo));

                                        // When a PG rule is present, its customer status code
                                        // becomes a third status on the new unit, stamped with the
                                        // same position id.
                                        if (rulePG != null)
                                        {
                                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Adding Pu Status from PG"));
                                            AddPU.pxlStatus.Add(new CStatus(rulePG.ps4CustomerStatusCode, DateTime.Now, PositionId, psExternalDriverNo: pSingleOrder.psExternalDriverNo));
                                        }

                                        if (orderPartial.pxlPositions == null)
                                        {
                                            orderPartial.pxlPositions = new List<CPosition>();
                                        }
                                        // The unit is stored by wrapping it in a new position, and
                                        // the whole order row, positions included, is then written
                                        // back.
                                        orderPartial.pxlPositions.Add(new CPosition(AddPU));
                                        using (CSQL.LockDb())
                                        {
                                            CSQL.pDBLocked.Update(orderPartial);
                                        }

                                        Mensch.ShowToast(this, PIResourceStrings.GetStringResForLanguage("BarcodeAdded", GUILayer.CPILanguage.CurrentLanguageCode), ToastLength.Short, Android.Graphics.Color.DarkGreen);
                                        // StatusReceived is static and shared with later code. It
                                        // is set to the status the scan was made under before
                                        // moving on with NextOrder.
                                        CPackageUnit.StatusReceived = OrderStatus;
                                        NextOrder();
                                    }
                                    else
                                    {
                                        Vibrate();
                                        Mensch.ShowToast(this, PIResourceStrings.GetStringResForLanguage("OrderDetail_ValidateBarcodeToast", GUILayer.CPILanguage.CurrentLanguageCode) + ":\n" + BarcodeLastScan, ToastLength.Long, Android.Graphics.Color.Red);
                                        string messageConfirmation = string.Format(PIResourceStrings.GetStringResForLanguage("OrderDetail_BarcodeAddError1", GUILayer.CPILanguage.CurrentLanguageCode), BarcodeLastScan, pSingleOrder.psReference);
                                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, messageConfirmation));
                                        return;
                                    }
                                }
                                else
                                {
                                    Vibrate();
                                    Mensch.ShowToast(this, PIResourceStrings.GetStringResForLanguage("OrderDetail_ValidateBarcodeToast", GUILayer.CPILanguage.CurrentLanguageCode) + ":\n" + BarcodeLastScan, ToastLength.Long, Android.Graphics.Color.Red);
                                    string messageConfirmation = string.Format(PIResourceStrings.GetStringResForLanguage("OrderDetail_BarcodeAddError2", GUILayer.CPILanguage.CurrentLanguageCode), BarcodeLastScan);
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, messageConfirmation));
                                    return;

                                }

                            }
                            else
                            {
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Barcode was not added succesfully to order" + pSingleOrder.psReference));
                                Vibrate();
                                Mensch.ShowToast(this, PIResourceStrings.GetStringResForLanguage("OrderDetail_ValidateBarcodeToast", GUILayer.CPILanguage.CurrentLanguageCode) + ":\n" + BarcodeLastScan, ToastLength.Long, Android.Graphics.Color.Red);
                                return;

                            }
                        }
                        else
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Order not partial"));
                            // Non-partial orders take the next free package position number from
                            // pSingleOrder itself.
                            int NextPosNo = this.pSingleOrder.GetNextPackageUnitPosNo();
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Next PosNo is: " + NextPosNo));

                            //Check if PU has been added to UL -> with value other than -1
                            if(pSingleOrder.pxlPackageUnits.Count > 0 && pSingleOrder.pxlPackageUnits.FirstOrDefault(entry => entry.piPosNo == NextPosNo)?.piPosNo >= 0 )
                            {
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Current PosNo is valid" ));
                                NextPosNo = pSingleOrder.pxlPackageUnits.FirstOrDefault(entry => entry.piPosNo == NextPosNo).piPosNo;
                            }
                       // Wenn Nächster Status Forscher Stop mit Gescannt auch der StopStatus angehängt werden
                        CStatus FS = null;
                        // Reads the status code of the higher-level state linked to the order's
                        // current status, via fiStatusIdHL, and parses it as an integer. int.Parse
                        // throws if the query returns null or non-numeric text. Only the values 11
                        // and 21 trigger the stop-status handling below.
                        int StatusHLId = int.Parse(CSQL.pDBLocked.ExecuteScalar<string>("SELECT sStatusCode FROM States WHERE sStatusId = (SELECT fiStatusIdHL FROM States WHERE sStatusCode = ?)", pSingleOrder.psStatusCode));
                        if (StatusHLId == 11 || StatusHLId == 21)
                        {
                            lock (CSQL.LockDb())
                            {
                                int check = CSQL.pDBLocked.Delete<CStatus>("WHERE fsStatusCode IN(SELECT sStatusCode FROM States WHERE fiStatusIdHL = ? AND (sPackageUnitStatus LIKE '%I%' OR sPackageUnitStatus LIKE '%i%') AND fiPriority = 94) " +
                                                                            "AND [Status.piDeviceNo] = ? AND [Status.psOrderKey] = ?", StatusHLId, this.pxlCurrentOrder.psDeviceNo, this.pxlCurrentOrder.psOrderKey);
                                if (check == 1)
                                {
                                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Deleted former status from database"));
                                }
                            }
                        }

                        // For 11 the status is pe4Forscher_Stop, and for 21 it is
                        // pe4Forscher_Stop_Lager. It is stamped with NextPosNo and added to
                        // pxlCurrentOrder's status list in memory. Any other value adds no stop
                        // status.
                        if (StatusHLId == 11)
                        {
                            FS = new CStatus(pxlCurrentOrder.psOrderKey, DateTime.Now, CStatusCodeRule.pe4Forscher_Stop, pxlCurrentOrder.psDeviceNo, NextPosNo);
                            pxlCurrentOrder.pxlStatus.Add(FS);
                        }
                        else if (StatusHLId == 21)
                        {
                            FS = new CStatus(pxlCurrentOrder.psOrderKey, DateTime.Now, CStatusCodeRule.pe4Forscher_Stop_Lager, pxlCurrentOrder.psDeviceNo, NextPosNo);
                            pxlCurrentOrder.pxlStatus.Add(FS);
                        }
                        
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create new PU, Package Position No: " + NextPosNo));
                            AddPU = new CPackageUnit(this.pSingleOrder.psStatusCode, NextPosNo);
                            
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Barcode created: " + BarcodeLastScan));
                            AddPU.psPuRef = BarcodeLastScan;
                            AddPU.pP_CustomerCode = CDriver.GetCurrentDriver().GetCustomerCode();

                            //Check if PU reference allready exist. If yes than show toast and dont allow to add barcode 
                            bool IsPuRefExist = pxlCurrentOrder.pxlPackageUnits.Any(p => p.psPuRef == AddPU.psPuRef);
                            // A reference not yet present on the current order is added as a unit
                            // and also recorded in pinPuRefByScan. A duplicate gives a red toast
                            // and returns before any auto-signing or saving.
                            if (!IsPuRefExist)
                            {
                                pSingleOrder.pxlPackageUnits.Add(AddPU);
                                pSingleOrder.pinPuRefByScan.Add(AddPU.psPuRef);
                            }
                            else
                            {
                                CPackageUnit pu = AddPU;
                                string referenceNoScanned = pu.psPuRef;
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, pu.psPuRef + " already exists for the package position " + pu.piPosNo + "in the order " + this.pSingleOrder.psReference));
                                Vibrate();
                                Mensch.ShowToast(this, PIResourceStrings.GetStringResForLanguage("OrderDetail_ValidateBarcodeToast", GUILayer.CPILanguage.CurrentLanguageCode) + ":" + pu.psPuRef, ToastLength.Long, Android.Graphics.Color.Red);
                                return;

                            }

                            // Auto-signing runs only when the config flag is on, exactly one order
                            // is loaded and the signature is the empty string. A null signature
                            // does not match here. If the status is not "I" and a signature rule
                            // exists for the current and last status, the rule's signature status
                            // is applied once. It is skipped when a status with that code is
                            // already on the order.
                            if (CConfigForPI.Me.pbAutoSigning && pxlOrder.Count == 1 && pSingleOrder.psSignature == "")
                            {
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Autosigning: Scanning... is signature null?"));
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Autosigning: " + pSingleOrder.psSignature));
                                var LastStatusCode = CStatusCode.GetStatusForCode(pSingleOrder.psStatusCode);
                                if (LastStatusCode.psPackageUnitStatus != "I")
                                {
                                    if (CStatusCodeRule.GetSignatureIdentifierForStatus(pSingleOrder.psStatusCode, pSingleOrder.pxlStatus.LastOrDefault().ps4StatusCode) != null)
                                    {
                                        var CStatusCodeSigned = CStatusCodeRule.GetSignatureIdentifierForStatus(pSingleOrder.psStatusCode, pSingleOrder.pxlStatus.LastOrDefault().ps4StatusCode);
                                        // The identifier and every status entry's fsStatusCode are
                                        // parsed as integers. A non-numeric code in either place
                                        // throws out of this method.
                                        int StatusCodeToCheckSigned = int.Parse(CStatusCodeSigned.ps4SignatureIdentifier);
                                        bool DoesStatusAlreadyExist = pSingleOrder.pxlStatus.Exists(entry => Int32.Parse(entry.fsStatusCode) == StatusCodeToCheckSigned);
                                        if (!DoesStatusAlreadyExist)
                                        {
                                            if (pSingleOrder.psSignature == null)
                                            {
                                                // A single space makes the signature non-empty, so
                                                // later checks treat the order as signed without a
                                                // drawn signature. Example: "" becomes " ".
                                                pSingleOrder.psSignature = " ";
                                            }
                                            else if (pSingleOrder.psSignature == "")
                                            {
                                                pSingleOrder.psSignature += " ";
                                            }
                                            CPackageUnit.StatusReceived = CStatusCode.GetStatusForCode((int.Parse(CStatusCodeSigned.ps4SignatureIdentifier)));
                                            var StatusParsed = CStatusCode.GetStatusForCode((int.Parse(CStatusCodeSigned.ps4SignatureIdentifier)));
                                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Autosigning status status parsed: " + StatusParsed));
                                            CPackageUnit.StatusReceived = StatusParsed;
                                            pSingleOrder.pbFirstView = false;
                                            lock (CSQL.LockDb())
                                            {
                                                CSQL.pDBLocked.Update(pSingleOrder);
                                            }
                                        }

                                    }
                                }

                            }



                            // Only UnitLoad mode finishes the scan here. With auto save, the order
                            // takes the status in StatusReceived and is persisted, and SaveOrder
                            // runs. Without it, a green toast is shown and StatusReceived is reset
                            // to the scan's status. Both ways then advance with NextOrder. Other
                            // modes leave the unit in memory without a toast.
                            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.UnitLoad)
                            {
                                if (CConfigForPI.Me.pbAutoSaveAndNext)
                                {
                                    // StatusReceived holds the signature status if auto-signing
                                    // set it just above. Otherwise it holds whatever an earlier
                                    // call left in this static field.
                                    pSingleOrder.psStatusCode = CPackageUnit.StatusReceived.ps4StatusCode;
                                    pSingleOrder.psSignature = pSingleOrder.psSignature;
                                    lock (CSQL.LockDb())
                                    {
                                        CSQL.pDBLocked.Update(pSingleOrder);
                                    }
                                    SaveOrder();
                                }

                                if (!CConfigForPI.Me.pbAutoSaveAndNext)
                                {
                                    Mensch.ShowToast(this, PIResourceStrings.GetStringResForLanguage("BarcodeAdded", GUILayer.CPILanguage.CurrentLanguageCode), ToastLength.Short, Android.Graphics.Color.DarkGreen);
                                    CPackageUnit.StatusReceived = OrderStatus;

                                }


                                NextOrder();
                            }
                        }
                        break;
                    // Both update modes share one path: the barcode has to match an existing
                    // package unit, which is then restamped with the current order status.
                    case CStatusCode.EPackageUnitRef.ShipmentUpdateRef:
                    case CStatusCode.EPackageUnitRef.ShipmentUpdateOrNoneRef:
                        //FIND EXISTING PU AND UPDATE
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Find existing PU, Barcode: " + BarcodeLastScan));
                       
                        // An existence check by exact reference against the PackageUnits table. A
                        // null or empty result means no such unit, and the scan is rejected with
                        // BarcodeUpdateError1.
                        String PU_REF = CSQL.pDBLocked.ExecuteScalar<String>(@"SELECT [PackageUnit.psPuRef] FROM PackageUnits WHERE [PackageUnit.psPuRef] = ?", BarcodeLastScan);
                        if (PU_REF == "" || PU_REF == null)
                        {
                            Vibrate();
                            Mensch.ShowToast(this, PIResourceStrings.GetStringResForLanguage("OrderDetail_ValidateBarcodeToast", GUILayer.CPILanguage.CurrentLanguageCode) + ":\n" + BarcodeLastScan, ToastLength.Long, Android.Graphics.Color.Red);
                            string messageConfirmation = String.Format(PIResourceStrings.GetStringResForLanguage("OrderDetail_BarcodeUpdateError1", GUILayer.CPILanguage.CurrentLanguageCode), BarcodeLastScan, pSingleOrder.psReference);
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, messageConfirmation));
                            return;
                        }


                        lock (CSQL.LockDb())
                        {
                            // Loads the order whose reference equals the unit's psOrderKey and
                            // processes each matching order while holding the database lock. This
                            // covers every write in the delegate, including the partial-order
                            // update further down.
                            CSQL.pDBLocked.Query<COrder>(@"SELECT * FROM Orders WHERE [Order.psReference] = (SELECT [PackageUnit.psOrderKey] FROM PackageUnits WHERE [PackageUnit.psPuRef] = ?)", BarcodeLastScan).ForEach(
                                delegate (COrder ORDER)
                                {
                                    // Makes sure a position list exists and derives the next
                                    // position id from the positions present before any append.
                                    int size = (ORDER.pxlPositions ?? (ORDER.pxlPositions = new List<CPosition>())).Count;

                                    int positionId = GetPositionIdForNewPos(ORDER);


                                    bool Exist_Status = false;

                                    if (ORDER.pxlStatus == null)
                                    {
                                        ORDER.pxlStatus = new List<CStatus>();
                                    }
                                    if (ORDER.pxlPositions == null)
                                    {
                                        ORDER.pxlPositions = new List<CPosition>();
                                    }

                                    // The check covers customer statuses as well. When the scan's
                                    // status is not on the order yet, it is added with position 0
                                    // together with a new empty position carrying the computed id.
                                    foreach (CStatus STATUS in ORDER.pxlAllStatusWithCustomerStatus)
                                    {
                                        if (STATUS.psStatusCode == OrderStatus.ps4StatusCode)
                                        {
                                            Exist_Status = true;
                                            break;
                                        }

                                    }

                                    if (false == Exist_Status)
                                    {
                                        ORDER.pxlStatus.Add(new CStatus(OrderStatus.ps4StatusCode, DateTime.Now, 0, psExternalDriverNo: ORDER.psExternalDriverNo));
                                        ORDER.pxlPositions.Add(new CPosition(positionId));
                                    }

                                    for (int iPA = 0; iPA < ORDER.pxlPackageUnits.Count; iPA++)
                                    {
                                        CPackageUnit PU = ORDER.pxlPackageUnits[iPA];

                                        if (PU.psPuRef == BarcodeLastScan)
                                        {
                                            // Same normalization as in auto-signing: a null or
                                            // empty signature becomes a single space.
                                            if (ORDER.psSignature == null)
                                            {
                                                ORDER.psSignature = " ";
                                            }
                                            else if(ORDER.psSignature == "")
                                            {
                                                ORDER.psSignature += " ";
                                            }
                                            //Prüfen ob bereits gleicher Status, dann kein add
                                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Barcode already exited, with PosNo: " + PU.piPosNo));
                                            // In UnitLoad mode a unit whose package-unit status
                                            // already contains the scan's status code is rejected
                                            // as already delivered. In any other mode the unit is
                                            // always restamped. Restamping replaces the unit's
                                            // whole status list with one entry at its own position
                                            // number, and the scan's status becomes
                                            // StatusReceived.
                                            if (!PU.psPackageUnitStatus.Contains(OrderStatus.ps4StatusCode) || CConfig.pCurrent.peAppMode != CConfig.EApplicationMode.UnitLoad )
                                            {
                                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "PU status is not allready Delivered"));
                                                PU.pxlStatus = new List<CStatus>();
                                                PU.pxlStatus.Add(new CStatus(OrderStatus.ps4StatusCode, DateTime.Now, PU.piPosNo));
                                                CPackageUnit.StatusReceived = OrderStatus;
                                            }
                                            else
                                            {
                                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, string.Format("PU {0} status {1} is already delivered", BarcodeLastScan, PU.psPackageUnitStatus)));
                                                Vibrate();
                                                Mensch.ShowToast(this, PIResourceStrings.GetStringResForLanguage("OrderDetail_ValidateBarcodeToast", GUILayer.CPILanguage.CurrentLanguageCode) + ":" + BarcodeLastScan, ToastLength.Long, Color.Red);
                                                string messageConfirmation = String.Format(PIResourceStrings.GetStringResForLanguage("OrderDetail_BarcodeUpdateError2", GUILayer.CPILanguage.CurrentLanguageCode), BarcodeLastScan,OrderStatus.psDescription);
                                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, messageConfirmation));
                                                // This return leaves only the ForEach delegate for
                                                // the current order, not AddBarcodeUnits. Any status
                                                // added to this order above stays in memory unsaved.
                                                return;
                                            }

                                            
                                            // For a partial order, the row reloaded by
                                            // pSingleOrder's reference gets the current signature,
                                            // with null turned into an empty string, and the
                                            // scanned barcode in pinPuRefByScan. The status pair
                                            // and the row update happen only when
                                            // ORDER.IsFullOrder() also returns true.
                                            if ( ORDER.peFullPartialState == COrder.EFullPartialState.Partial )
                                            {
                                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Order is partial"));

                                                List<COrder> OrderList = (CSQL.pDBLocked.Query<COrder>(@"SELECT * FROM Orders WHERE [Order.psReference] = ?", pSingleOrder.psReference));
                                                COrder orderPartial = OrderList.FirstOrDefault();


                                                orderPartial.psSignature = pSingleOrder.psSignature != null ? pSingleOrder.psSignature : "";
                                                orderPartial.pinPuRefByScan.Add(BarcodeLastScan);
                                                int SignNo = CStatusCode.pi4AddtoUnitLoadSign;
                                                if (ORDER.IsFullOrder())
                                                {
                                                    orderPartial.pxlStatus.Add(new CStatus(OrderStatus.ps4StatusCode,DateTime.Now, PU.piPosNo));
                                                    orderPartial.pxlStatus.Add(new CStatus(SignNo.ToString(), DateTime.Now, PU.piPosNo));
                                                    orderPartial.SetPartialOrderStatus();
                                                    CSQL.pDBLocked.Update(orderPartial);
                                                }

                                            }


                                            // Same UnitLoad completion as in the add path, but
                                            // here the loaded ORDER is updated with StatusReceived
                                            // and pSingleOrder's signature. The return after
                                            // NextOrder stops the scan of this order's units.
                                            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.UnitLoad)
                                            {
                                                if (CConfigForPI.Me.pbAutoSaveAndNext)
                                                {
                                                    ORDER.psStatusCode = CPackageUnit.StatusReceived.ps4StatusCode;
                                                    ORDER.psSignature = pSingleOrder.psSignature;
                                                    lock (CSQL.LockDb())
                                                    {
                                                        CSQL.pDBLocked.Update(ORDER);
                                                    }
                                                    SaveOrder();
                                                }

                                                if (!CConfigForPI.Me.pbAutoSaveAndNext)
                                                {
                                                    Mensch.ShowToast(this, PIResourceStrings.GetStringResForLanguage("BarcodeAdded", GUILayer.CPILanguage.CurrentLanguageCode), ToastLength.Short, Android.Graphics.Color.ForestGreen);
                                                    CPackageUnit.StatusReceived = OrderStatus;

                                                }


                                                NextOrder();
                                                return;
                                            }

                                        }
                                    }
                                }
                            );
                        }

                        break;
                    // Modes other than add or update change nothing. They only show a toast naming
                    // the barcode and the status description, without vibration.
                    default:
                        this.Mensch.ShowToast(this,
                                              string.Format(PIResourceStrings.GetStringResForLanguage("OrderDetail_BarcodeWrongMode", GUILayer.CPILanguage.CurrentLanguageCode), BarcodeLastScan, OrderStatus.psDescription),
                                              ToastLength.Long
                        );
                        break;
                }
            }
        }

        /// <summary>
        /// Next position id for a new unit or position. pxlPositions must not be null, because
        /// Where throws on a null source; both callers make sure it exists. Example: Add-type units
        /// at 3 and 7 give 8. With no Add-type units, positions numbered 0, 2 and -1 give 3. If
        /// every position is -1, or there are none, the result is 0.
        /// </summary>
        public int GetPositionIdForNewPos(COrder ORDER)
        {
            // Positions without a unit list are skipped. Sorting by piPosNo and taking the last
            // element yields the Add-type unit with the highest position number.
            var maxPU = ORDER.pxlPositions.Where(pos => pos.pxlPackageUnits != null).SelectMany(pos => pos.pxlPackageUnits.Where(pu => pu.pePuStatusType == CPackageUnit.EPUStatusType.Add)).OrderBy(pu => pu.piPosNo).LastOrDefault();
            if (maxPU == null)
            {
                if (ORDER.pxlPositions.FirstOrDefault(pos => pos.pi4PosNo != -1) != null)
                {
                    return ORDER.pxlPositions.Where(pos => pos.pi4PosNo != -1).Max(pos => pos.pi4PosNo) + 1;
                }
                else
                {
                    return 0;
                }
            }

            return maxPU.piPosNo + 1;
        }

        #endregion

        #region Rules / Add Unit Loads

        void OnClickActionAddPackage(object s, EventArgs e)
        {

            TextView tbNewPackage = FindViewById<TextView>(Resource.Id.orderdetail_new_package_number);
            // Trimming makes a field holding only spaces count as empty.
            string PuRef = tbNewPackage.Text.Trim();
            // An empty field adds nothing. It triggers the discrepancy warnings with the
            // validate-barcode text, logs that text and returns.
            if (PuRef == "")
            {
                Log.Debug("Create PopupDialog with own info about each order");

                string ConfimationString = PIResourceStrings.GetStringResForLanguage("ListItem_OrderSignAndSaveEmpty", GUILayer.CPILanguage.CurrentLanguageCode);
                {
                    WarnOnDiscrepancyAsync(this);
                    WarnOnDiscrepancy(PIResourceStrings.GetStringResForLanguage("OrderDetail_ValidateBarcodeToast", GUILayer.CPILanguage.CurrentLanguageCode));
                }
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, PIResourceStrings.GetStringResForLanguage("OrderDetail_ValidateBarcodeToast", GUILayer.CPILanguage.CurrentLanguageCode)));
                return;

            }


            CPackageUnit PU = new CPackageUnit();
            PU.psPuRef = PuRef;
            PU.pP_CustomerCode = CDriver.GetCurrentDriver().GetCustomerCode();

        }



        #endregion

        #region Rules / Show Popup

        #endregion

        #region NEW SPINNERS

        /// <summary>
        /// Builds the GUI status models and fills the action, package-top and status spinners.
        /// Which follow-up statuses appear depends on the order's status history and the matching
        /// status-code rules. It runs directly for non-shipment orders and as the load callback of
        /// lstPackageStatusTop from SetupRows. The spinners it touches have to exist already.
        /// </summary>
        private void SetupOnStatusChanged()
        {
            // A shipment status is shown as a root entry when its parent id equals its own id.
            var dic = CStatusCode.pdicShipmentStatusCodes.Select(stat => new KeyValuePair<string, GUILayer.CPIStatusCode>(stat.Key, new GUILayer.CPIStatusCode()
            {
                psStatusCode = stat.Value.psStatusCode,
                psDescription = stat.Value.psDescription,
                psSpecialMeaning = stat.Value.psSpecialMeaning,
                mlstRules = stat.Value.pxlRules.ConvertAll(entry => entry.parseToPI()).ToList(),
                plstAllPackageUnitStatus = stat.Value.pxlAllPackageUnitStatus,
                piStatusId = stat.Value.pi4StatusId,
                piStatusIdHl = stat.Value.pi4StatusIdHL,
                piStatusIdParent = stat.Value.pi4StatusIdParent,
                pbShowAsRoot = stat.Value.pi4StatusIdParent == stat.Value.pi4StatusId
            }));

            statusForStateCodes = dic;
            // Package-unit statuses whose dictionary value is null become empty CPIStatusCode
            // objects, so the dictionary keeps every key.
            mdicAllPackageUnitStatus = CStatusCode.pdicPackageUnitStatusCodes.ToDictionary(stat => stat.Key, stat =>
            {
                GUILayer.CPIStatusCode retVal = new GUILayer.CPIStatusCode();
                CStatusCode item = stat.Value;
                if (item != null)
                {
                    retVal.psStatusCode = item.psStatusCode;
                    retVal.psDescription = item.psDescription;
                    retVal.psSpecialMeaning = item.psSpecialMeaning;
                    retVal.mlstRules = item.pxlRules.ConvertAll(entry => entry.parseToPI());
                    retVal.plstAllPackageUnitStatus = item.pxlAllPackageUnitStatus;
                }
                return retVal;

            });
            //Map vars to order obj

            List<GUILayer.CPIStatusCode> lstBaseItems = pSingleOrder.psStatusCode == "-1" ?
                statusForStateCodes.Where(Code => Code.Key != "-1").Select(Code => Code.Value).ToList() : pSingleOrder.pdicStatusForState.Values.ToList();

            GUILayer.CPIStatusCode currentItem;
            // The pre-selected item prefers the value chosen in cmbStateNew and falls back to the
            // order's stored status when the spinner still holds "-1". The candidates are all
            // shipment statuses except "-1" when the order's status is "-1", and the order's own
            // pdicStatusForState values otherwise.
            if (cmbStateNew.pSelectedValue != "-1") //Check if a current state is set!
            {
                currentItem = lstBaseItems.FirstOrDefault(item => item.psStatusCode == cmbStateNew.pSelectedValue);
            }
            else
            {
                currentItem = lstBaseItems.FirstOrDefault(item => item.psStatusCode == pSingleOrder.psStatusCode);
            }

            // Reads the state row for the status code currently stored on the order. Indexing with
            // [0] throws when no row matches.
            GUILayer.CPIStatusCode currentCode = CSQL.pDBLocked.Query<CStatusCode>(@"SELECT * FROM [States] WHERE [State.pStatusCode] = (SELECT [Order.psStatusCode] FROM [Orders] WHERE [Order.psReference] = ?)", pSingleOrder.psReference).ConvertAll(stat => new GUILayer.CPIStatusCode() { psStatusCode = stat.ps4StatusCode, psDescription = stat.psDescription })[0];
            
            // lstItems and lstStatusForStateItems are built from the same source but are separate
            // lists with separate items. Narrowing lstItems, or colouring and marking entries of
            // the other list, does not affect its twin.
            List<PISpinnerMultiItem<string>> lstItems = statusForStateCodes.Where(Code => Code.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText, Code.Key, Code.Value.pbShowAsRoot)).ToList();
            List<PISpinnerMultiItem<string>> lstAllPackageStatusItems = mdicAllPackageUnitStatus.Where(Code => Code.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText, Code.Key, Code.Value.pbShowAsRoot)).ToList();
            List<PISpinnerMultiItem<string>> lstStatusForStateItems = statusForStateCodes.Where(Code => Code.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText, Code.Key, Code.Value.pbShowAsRoot)).ToList();
            // Without any status on the order, the action spinner simply lists every state item
            // (else branch). With statuses it starts from the full list and is then narrowed by
            // rules.
            if (pSingleOrder.pxlStatus != null && pSingleOrder.pxlStatus.Count > 0)
            {
                lstActionItems.SetItems(CPISpinner.EAdvancedMode.Advanced, lstStatusForStateItems);

                //Rules for items below
                List<CStatus> lstFiltered = pSingleOrder.pxlStatus.Where(c => c.peStatusType != CStatus.EStatusType.CustomerStatus).ToList();
                // Rules are gathered twice for the OrderDetail form and the update-or-none mode:
                // those that follow the last non-customer status, plus those with no predecessor.
                // PGRules holds the add-reference rules for the current status.
                List<CStatusCodeRule> rules = lstFiltered.Count == 0 ? new List<CStatusCodeRule>() : CStatusCodeRule.GetListForFilter(lstFiltered.LastOrDefault().ps4StatusCode, pSingleOrder.psStatusCode, CStatusCodeRule.EFormTypes.OrderDetail, CStatusCode.EPackageUnitRef.ShipmentUpdateOrNoneRef);
                rules.AddRange(CStatusCodeRule.GetListForFilter(null, pSingleOrder.psStatusCode, CStatusCodeRule.EFormTypes.OrderDetail, CStatusCode.EPackageUnitRef.ShipmentUpdateOrNoneRef));
                List<CStatusCodeRule> PGRules = CStatusCodeRule.GetListForFilter(null, pSingleOrder.psStatusCode, CStatusCodeRule.EFormTypes.OrderDetail, CStatusCode.EPackageUnitRef.ShipmentAddRef);

                // If no rule propagates the shipment status, or the order is read-only, the
                // default codes of the add-reference rules are removed from the offered items.
                if (!rules.Any(r => r.pbIsShpStatusPropagationRule) || pSingleOrder.pbReadOnly)
                {
                    lstItems = lstItems.Where(item => !PGRules.Any(pg => pg.ps4DefaultStatusCode == item.key)).ToList();
                }

                //Define rows items - which packagestatus should be available in items
                bool foundRule = false;
                // Walks every status, customer statuses included, and stops at the first one a
                // rule accepts. A rule accepts a status when it lists that code among its
                // package-unit codes, or when its default code equals the order's current status.
                // A rule of the second kind therefore matches the very first status. The match
                // narrows the items to that rule's default and colours state items already on the
                // order.
                foreach (CStatus status in pSingleOrder.pxlAllStatusWithCustomerStatus)
                {
                    CStatusCodeRule rule = rules.FirstOrDefault(r => r.pxlPUStatusCode.Contains(status.ps4StatusCode) || r.ps4DefaultStatusCode == pSingleOrder.psStatusCode);

                    if (rule != null)
                    {
                        lstItems = lstItems.Where(item => item.key == rule.ps4DefaultStatusCode).ToList();
                        foreach (var item in lstStatusForStateItems)
                        {
                            CStatus stateItem = pSingleOrder.pxlStatus.ToList().FirstOrDefault(c => c.ps4StatusCode == item.key);
                            if (stateItem != null)
                            {
                                item.slMetadata["colorString"] = rule.GetRuleColor();
                            }
                        }

                        lstActionItems.SetItems(CPISpinner.EAdvancedMode.Advanced, lstItems.Where(item => rules.Any(r => r.ps4DefaultStatusCode == item.key)).ToList());
                        // Set the Adapter now
                        foundRule = true;
                        break;
                    }
                }

                // Fallback when nothing matched: the non-customer statuses are searched newest
                // first with the same rule test. A hit marks the rule's default status as
                // required, both on the order entry and on the spinner item.
                if (!foundRule)
                {
                    List<CStatus> lstFilteredStatus = pSingleOrder.pxlAllStatusWithCustomerStatus.Where(s => s.peStatusType != CStatus.EStatusType.CustomerStatus).ToList();
                    List<CStatus> lstFilteredStatusPackageStatus = pSingleOrder.pxlAllStatusWithCustomerStatus.Where(s => s.peStatusType == CStatus.EStatusType.CustomerStatus).ToList();

                    if (lstFilteredStatus.LastOrDefault() != null)
                    {
                        lstActionItems.SetItems(CPISpinner.EAdvancedMode.Advanced, lstStatusForStateItems);

                        //Define rows items - which packagestatus should be available in items
                        foundRule = false;
                        int i;
                        for (i = lstFilteredStatus.Count - 1; i >= 0; i--)
                        {
                            CStatus status = lstFilteredStatus[i];
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Status: " + status.ps4StatusCode));
                            foreach (CStatusCode code in rules.Select(entry => CStatusCode.pdicShipmentStatusCodes[entry.ps4DefaultStatusCode]))
                            {
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Found rule: " + code.ps4StatusCode + " / " + code.psDescription));
                            }
                            CStatusCodeRule rule = rules.FirstOrDefault(r => r.pxlPUStatusCode.Contains(status.ps4StatusCode) || r.ps4DefaultStatusCode == pSingleOrder.psStatusCode);
                            if (rule != null)
                            {
                                CStatus stateItem = pSingleOrder.pxlStatus.ToList().FirstOrDefault(c => c.ps4StatusCode == rule.ps4DefaultStatusCode);

                                if (stateItem != null)
                                {
                                    stateItem.pbRuleIsRequired = true;
                                }
                                lstStatusForStateItems.FirstOrDefault(i2 => i2.key == rule.ps4DefaultStatusCode).pbRequired = true;
                                lstActionItems.SetItems(CPISpinner.EAdvancedMode.Advanced, lstItems.Where(item => item.key == rule.ps4DefaultStatusCode).ToList());
                                foundRule = true;
                                break;
                            }
                        }

                        // With still no rule, the action spinner offers only the item whose key
                        // equals the last non-customer status code.
                        if (!foundRule)
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "No Rules found, lastFilteredStatus Length: " + lstFilteredStatus.Count));
                            CStatusCode lastStatus = CStatusCode.pdicShipmentStatusCodes[lstFilteredStatus.LastOrDefault().ps4StatusCode ];
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "LastStatus: " + (lastStatus == null ? "NULL" : lastStatus.ToString())));
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "LastStatus Code: " + (lastStatus == null ? "NULL" : lastStatus.psStatusCode)));

                            
                            lstActionItems.SetItems(CPISpinner.EAdvancedMode.Advanced, lstItems.Where(item => item.key == lstFilteredStatus.LastOrDefault().ps4StatusCode).ToList());
                        }
                    }
                }
            }
            else //CASE 1: CURRENT STATUS IS ON TOP / PRE-SELECT FIRST ONE
            {
                lstActionItems.SetItems(CPISpinner.EAdvancedMode.Advanced, lstStatusForStateItems);
            }

            // Second-level choices are the child states of the current status, grouped by
            // description. If there are none, every package-unit status except "-1" is used
            // instead, labelled by description or, when that is null, by code.
            List<PISpinnerAdvancedItem<string>> lstBaseItems2 = CSQL.pDBLocked.Query<CStatusCode>(@"SELECT * FROM States WHERE fsParentStatus = ? GROUP BY psDescription", pSingleOrder.psStatusCode).Select(x => new PISpinnerAdvancedItem<string>(x.psDescription, x.ps4StatusCode)).ToList();

            List<PISpinnerAdvancedItem<string>> lstItems2 = lstBaseItems2;
            if (lstBaseItems2.Count <= 0 && pSingleOrder != null)
            {
                lstBaseItems2 = CStatusCode.pdicPackageUnitStatusCodes.Select(x => new PISpinnerAdvancedItem<string>(x.Value.psDescription ?? x.Value.psStatusCode, x.Value.psStatusCode)).Where(x => x.key != "-1").ToList();
                lstItems2 = lstBaseItems2;
            }
            if (pSingleOrder != null && pSingleOrder.pxlStatus != null && pSingleOrder.pxlStatus.Count > 0)
            {
                List<CStatus> lstFiltered = pSingleOrder.pxlStatus.Where(c => c.peStatusType != CStatus.EStatusType.CustomerStatus).ToList();
                List<CStatusCodeRule> rules = lstFiltered.Count == 0 ? new List<CStatusCodeRule>() : CStatusCodeRule.GetListForFilter(lstFiltered.LastOrDefault().ps4StatusCode, pSingleOrder.psStatusCode, CStatusCodeRule.EFormTypes.OrderDetail, CStatusCode.EPackageUnitRef.ShipmentUpdateRef);

                if (!rules.Any(r => r.pbIsShpStatusPropagationRule) || pSingleOrder.pbReadOnly)
                {
                    lstItems = lstItems.Where(item => item.key != CStatusCodeRule.pe4Forscher_Stop).ToList();
                }
            }
            // The package-top spinner always lists every package-unit status except "-1".
            lstPackageStatusTop.SetItems(CPISpinner.EAdvancedMode.Advanced, lstAllPackageStatusItems);
            // The status spinner is filled only while it is still empty. Its default status comes
            // from the "portalStatusCode" metadata of the base item matching currentItem. Outside
            // PickupSheet mode, a background task resolves the filtered default status. It shows
            // that single status and also overwrites pSingleOrder.psStatusCode. Any failure,
            // including a missing match, is only logged.
            if (lstStatus.pItemsSource.Count <= 0)
            {
                lstStatus.pItemsSource = lstStatusForStateItems.ToDictionary(a => a.key, a => new CPIStatusCode() { psStatusCode = a.key, psDescription = a.value });
                CPIStatusCode sItem = currentItem;
                CStatusCode defStatusCode = lstBaseItems2.FirstOrDefault(a => a.key == sItem.psStatusCode).slMetadata.TryGetValue("portalStatusCode") as CStatusCode;

                if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                {

                    lstStatus.SetDataSource(new List<string>(), CPISpinner.EAdvancedMode.Advanced);
                }
                else
                _ = Task.Run(async () =>
                {
                    try
                    {
                        lstStatus.SetDataSource(new List<string>(), CPISpinner.EAdvancedMode.Advanced);
                        CStatusCode statussee = await CStatusCode.GetCodeFromDefaultForDefaultStatusFiltered(defStatusCode.ps4StatusCode, currentCode.psStatusCode, pSingleOrder.psOrderCategoryCode);
                        lstStatus.SetDataSource(lstBaseItems2.Where(x => x.key == statussee.ps4StatusCode).Select(x => new CPIStatusCode() { psStatusCode = statussee.ps4StatusCode, psDescription = statussee.psDescription }).ToList(), CPISpinner.EAdvancedMode.Advanced);
                        pSingleOrder.psStatusCode = statussee.ps4StatusCode;
                    }
                    catch (Exception x)
                    {
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Error in Spinner: " + x.Message));
                    }
                });
            }
            // In PickupSheet mode the latest customer status is pre-selected in both the
            // package-top and status spinners. Without one, non-return orders get the package
            // status whose key equals the order's category code, if such a key exists.
            if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet )
            {
                var bp = (from s in pSingleOrder.pxlStatus where s.pxlCStatus.peStatusType == CStatus.EStatusType.CustomerStatus select s.pxlCStatus).LastOrDefault();
                if (bp != null)
                {
                    lstPackageStatusTop.IncreaseSelectionForKey(bp.psStatusCode);
                    lstStatus.SetDataSource(lstBaseItems2.Where(x => x.key == bp.ps4StatusCode).Select(x => new CPIStatusCode() { psStatusCode = bp.ps4StatusCode, psDescription = bp.psDescription }).ToList(), CPISpinner.EAdvancedMode.Advanced);
                }
                else
                {
                    if (pSingleOrder.pePkgType != COrder.EPkgType.Return ) 
                    {




                // Select the Package Status
                CStatusCode states = CStatusCode.pdicPackageUnitStatusCodes.ContainsKey(pSingleOrder.psOrderCategoryCode)? 
                CStatusCode.pdicPackageUnitStatusCodes[pSingleOrder.psOrderCategoryCode] : null;
               
                if(states != null)
                    lstPackageStatusTop.IncreaseSelectionForKey(states.psStatusCode);


                    }
                }
            }
        }

        /// <summary>
        /// Default status codes of shipment-propagation rules whose default is a trip status with a
        /// depot code different from its own code. Filled by SetupCustomerOrder for shipments.
        /// </summary>
        private List<string> lstStatusCodesForDepot;
        /// <summary>
        /// Click handler of cmbStateNew and lstStatusCm. "-1" is ignored. The candidates are the
        /// status-spinner items whose key equals sTripStatusCode. Rules come from the last
        /// non-customer status and the selected status-spinner value, so that value must be a key
        /// of the item source. The first propagation rule's default is remembered in
        /// sUnloadStatusCode, or null if there is none.
        /// </summary>
        private void OnStatusChanged(object sender, string sdStatus)
        {
            //Check if Status was valid with CStatusCodes.StatusRules
            Log.Debug("OnStatusChanged: " + sdStatus);
            if (sdStatus == "-1")return;
            List<PISpinnerMultiItem<string>> lstBaseItems = lstStatus.pItemsSource.Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText, Code.Key, Code.Value.pbShowAsRoot)).ToList();
            List<PISpinnerMultiItem<string>> lstItems2 = lstBaseItems.Where(i2 => i2.key == sTripStatusCode).ToList();
            List<PISpinnerMultiItem<string>> lstItems5 = lstItems2;
            List<PISpinnerMultiItem<string>> lstItems4 = lstItems5;
            List<PISpinnerMultiItem<string>> lstItems3 = lstItems4;
            List<PISpinnerMultiItem<string>> lstItems = lstItems3 ;

            List<CStatus> lstFiltered = pSingleOrder.pxlStatus.Where(c => c.peStatusType != CStatus.EStatusType.CustomerStatus).ToList();
            string defStatus = lstStatus.pItemsSource[lstStatus.pSelectedValue].psStatusCode;
            List<CStatusCodeRule> rules = lstFiltered.Count == 0 ? new List<CStatusCodeRule>() : CStatusCodeRule.GetListForFilter(lstFiltered.LastOrDefault().ps4StatusCode, defStatus);

            sUnloadStatusCode = rules.FirstOrDefault(r => r.pbIsShpStatusPropagationRule)?.ps4DefaultStatusCode;

            int selectedIndex = -1;
            // The extra filtering applies only when there are orders for the same customer and the
            // rest spinner has entries. lstItems1 holds the customer statuses except "-1", and
            // also without pe4Unloading_Stop when a propagation rule exists.
            if (this.pxlCurrentOrder.pxlOrdersForSameCustomer != null)
            {
                
                if (lstRest.pAdapter.Count > 0 ) //IF CMBREST HAS ENTRIES?
                {

                    List<PISpinnerMultiItem<string>> lstItems1 = pSingleOrder.pdicStatusForCustomer.Where(status => status.Key != "-1")
                                                                                                                    .Select(status => new PISpinnerMultiItem<string>(text: status.Value.psText,
                                                                                                                                                       key : status.Key, 
                                                                                                                                                       pbIsRoot: status.Value.pbShowAsRoot))
                                                                                                                    .Where(item => !rules.Any(r => r.pbIsShpStatusPropagationRule) || item.key != CStatusCodeRule.pe4Unloading_Stop )
                                                                                                                    .ToList();

                    if (lstItems.Count > 0)
                    {
                        // When the remembered unload code belongs to a propagation rule, customer
                        // statuses are taken out of the candidates. Otherwise only candidates
                        // found in lstCmStatusCodes, which OnRestOrderChanged fills, are kept.
                        if (sUnloadStatusCode != null && rules.Any(r => r.pbIsShpStatusPropagationRule && r.ps4DefaultStatusCode == sUnloadStatusCode))
                        {
                            lstItems.RemoveAll(item => lstItems1.Any(r => r.key == item.key));
                        }
                        else
                        {
                            string source = lstItems1[0].key;
                            lstItems = lstItems.Where(item => lstCmStatusCodes.Any(codes => codes.ps4StatusCode == item.key)).ToList();
                            lstItems1.ToList().RemoveAll(item => lstItems.Any(r => r.key == item.key));
                        }
                        
                    }
                }
                
            }

            // Duplicate keys are collapsed, keeping the first item per key. Each remaining item
            // whose key is a rule's default gets that rule's colour, as long as it has metadata.
            foreach(var item in  lstItems.DistinctBy(a => a.key))
            {
                CStatusCodeRule rule = rules.FirstOrDefault(r => r.ps4DefaultStatusCode == item.key);
                if (rule != null && item.slMetadata != null)
                {
                    item.slMetadata["colorString"] = rule.GetRuleColor();
                } 
            }
            
            // The customer status spinner is refreshed with the de-duplicated candidates. The
            // original selection is then put back into cmbStateNew.
            lstStatusCm.SetItems(CPISpinner.EAdvancedMode.Advanced, lstItems.DistinctBy(a => a.key).ToList());
            lstStatusCm.RequestDataSourceUpdate(0, false);
            if( selectedIndex >= 0 )
                lstStatusCm.pSelectedIndex = selectedIndex;
           

            cmbStateNew.SelectItem(sdStatus, false);
        }
        #endregion

        #region SPINNER SELECTED
        /// <summary>
        /// The status spinners of the detail screen. The first four, lstBaseFilter, lstActionItems,
        /// lstStatus and lstPackageStatusTop, are created by SetupTripStatusCode or
        /// SetupUnitLoadOrder.
        /// </summary>
        private CPISpinner lstBaseFilter;
        private CPISpinner lstActionItems;
        private CPISpinner lstStatusCm;
        private CPISpinner lstStatus;
        private CPISpinner cmbStateNew;
        private CPISpinner lstPackageStatusTop;

        /// <summary>
        /// Last status code of a shipment order, set in SetupCustomerOrder. OnStatusChanged keeps
        /// only items with this key.
        /// </summary>
        private string sTripStatusCode;

        //Remembers last recognized unload state [to delte unnecessary statuses in the list!]
        private string sUnloadStatusCode;

        /// <summary>
        /// Prepares the screen for the order at i4Position. It binds the signature event, registers
        /// spinner callbacks, logs the selection, aligns category codes, builds the description and
        /// colour, and fills the category spinner. Then it takes the shipment path (rest row, depot
        /// codes, trip status) or, for other order types, SetupOnStatusChanged.
        /// </summary>
        private void SetupCustomerOrder(int i4Position)
        {
            BindEvent();
            SetupRows();
            CSQL.pDBLocked.Insert(new CLog()
            {
                psText = "[ORDER_DETAIL]selected order:" + pxlOrder[i4Position].psOrderKey
            });


            // In UnitLoad mode the category comes from CheckCurrentModeForOrderCategory and is
            // copied onto every loaded order. In other modes the first order's category is used,
            // and only pSingleOrder is updated when it differs from the selected order's category.
            var newCategoryCode = CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.UnitLoad?
                                        CPIFormsLogic.CheckCurrentModeForOrderCategory(CConfig.pCurrent.peAppMode, pxlOrder[i4Position].psOrderCategoryCode) :
                                        pxlOrder.First().psOrderCategoryCode;

            if (newCategoryCode != pxlOrder[i4Position].psOrderCategoryCode)
            {
                var i = 0;

                if(CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.UnitLoad)
                foreach(var item in pxlOrder)
                {
                    pxlOrder[i].psOrderCategoryCode = newCategoryCode;
                    i++;
                }

                pSingleOrder.psOrderCategoryCode = newCategoryCode;
            }

            TextView txtCustomer = FindViewById<TextView>(Resource.Id.orderdetail_person);
            GUILayer.CPIStatusCode cPIStatusCode = new GUILayer.CPIStatusCode();

            // Builds the customer description text. It also returns, through cPIStatusCode, the
            // status model whose colour values tint the status item below.
            txtCustomer.Text = GUILayer.CPIFormsLogic.BuildOrderDescriptionString(pxlOrder, pxlOrder, CConfigForPI.Me.pMoskitoConfig, pSingleOrder.psStatusCode, pSingleOrder.psOrderCategoryCode, out cPIStatusCode);

            FindViewById<LinearLayout>(Resource.Id.row_stateAction_new).Visibility = btCompletingSignatureExist ? ViewStates.Visible : ViewStates.Invisible;
            // The tint is built from up to four colour values. An alpha of 0 is treated as 255, so
            // the colour is fully opaque, and missing components become 0. Example: [0, 200, 30,
            // 30] gives Argb(255, 200, 30, 30), and [128] gives Argb(128, 0, 0, 0).
            txtStatusItem.BackgroundTintList = Android.Content.Res.ColorStateList.ValueOf(Color.Argb(Convert.ToInt32(cPIStatusCode.psBackColorARGB[0]) == 0 ? 255 : Convert.ToInt32(cPIStatusCode.psBackColorARGB[0]), (cPIStatusCode.psBackColorARGB.Length > 1 ? Convert.ToInt32(cPIStatusCode.psBackColorARGB[1]) : 0), (cPIStatusCode.psBackColorARGB.Length > 2 ? Convert.ToInt32(cPIStatusCode.psBackColorARGB[2]) : 0), (cPIStatusCode.psBackColorARGB.Length > 3 ? Convert.ToInt32(cPIStatusCode.psBackColorARGB[3]) : 0)));

            cmbDetailType.SetDataSource(CDefOrderCategories.GetListOfForeignKey().ConvertAll(dfOrderCategory => dfOrderCategory.psOrderCategoryCode), CPISpinner.EAdvancedMode.Normal);
            // With a single order, its category is set to pSingleOrder's so the category spinner
            // shows the same value.
            if (pxlOrder.Count == 1 && pSingleOrder.psOrderCategoryCode != pxlOrder[0].psOrderCategoryCode)
            {
                pxlOrder[0].psOrderCategoryCode = pSingleOrder.psOrderCategoryCode;
            }
            cmbDetailType.SelectItem(pxlOrder[0].psOrderCategoryCode);
            Log.Debug(pxlOrder[0].psOrderCategoryCode);
            Log.Debug(pSingleOrder.psOrderCategoryCode);
            cmbDetailType.BeforeMyClickEvent += (o, a) => { ;  };
            //For shipments
            if (pSingleOrder.peOrderType == COrder.EOrderType.Shipment)
            {
                // About one second after the rest spinner loads, a main-thread step runs. It shows
                // the rest row when the order has more than one status and disables the category
                // spinner when the trip status code is "33". The spinner is then refreshed.
                lsttRestStatusText = new CPISpinner.TOnLoadCallback((a) => { Task.Delay(1000).RunInMainThread((x) => { if (pSingleOrder.pxlStatus.Count > 1) FindViewById<LinearLayout>(Resource.Id.orderdetail_rest_row).Visibility = ViewStates.Visible; if (pSingleOrder.psHhTripStatusCode == "33") cmbDetailType.Enabled = false; }); (a as CPISpinner).RefreshItems(); return 0; });
                lstRest.RequestDataSourceUpdate(0, false, lsttRestStatusText);
                //Item source for shipment cmbStatus
                List<string> Items = CStatusCode.pdicTripStatusCodes.Where( entry => entry.Value.psDepStatusCode != entry.Value.ps4StatusCode).Select(entry => entry.Value.ps4StatusCode).ToList();
                // The IN clause gets one "?" per trip status; for example, three codes give "?, ?,
                // ?". Aggregate without a seed needs at least one item, so Items must not be empty
                // here.
                lstStatusCodesForDepot = CSQL.pDBLocked.Query<CStatusCodeRule>(@"SELECT * FROM StatusRules WHERE [StatusRule.psShpStatPropRule] = '1' AND [StatusRule.psDefaultStatusCode] IN (" + Enumerable.Range(0, Items.Count).Select(original => "?").Aggregate((a, b) => a + ", " + b) + ")", Items.ToArray()).Select(rule => rule.ps4DefaultStatusCode).ToList();
               

                if (pSingleOrder.pxlStatus.LastOrDefault() != null)
                    sTripStatusCode = pSingleOrder.pxlStatus.LastOrDefault().ps4StatusCode;



                CStatusCode tripStatusCode = new CStatusCode();
                // If the last status is "33" and any status belongs to group 2, shipment code "32"
                // is used. Otherwise the trip code is mapped through
                // GetCodeFromDefaultForDepotStatus.
                if (sTripStatusCode == "33" && pSingleOrder.pxlStatus.Exists(a => CStatusCode.pdicShipmentStatusCodes[a.ps4StatusCode]?.pi4FenneNixGroup == 2))
                    tripStatusCode = CStatusCode.pdicShipmentStatusCodes["32"];
                else
                    tripStatusCode = CStatusCode.GetCodeFromDefaultForDepotStatus(CStatusCode.pdicTripStatusCodes[sTripStatusCode].ps4StatusCode);

                // The customer spinner gets at most that one code. OnStatusChanged is then called
                // directly, so the candidates are filled without waiting for a click.
                lstStatusCm.SetDataSource(tripStatusCode != null ? new List<string> { tripStatusCode.ps4StatusCode } : new List<string>(), CPISpinner.EAdvancedMode.Advanced);
                OnStatusChanged(this, lstStatusCm.pSelectedValue);
                

            }
            else
            {
                SetupOnStatusChanged();
            }
        }

        /// <summary>
        /// Registers the load callbacks of the spinners. Handlers that depend on a loaded spinner
        /// are posted through a Handler, so they run later on the looper and not inside the load
        /// callback. The package-top spinner's load triggers SetupOnStatusChanged. All spinner
        /// fields used here must already be assigned.
        /// </summary>
        private void SetupRows()
        {



            cmbSignature.RequestDataSourceUpdate(0, false, new CPISpinner.TOnLoadCallback(a =>
            {
                ((CPISpinner)a).mdicProperties["resultAction"] = (Action<string, DateTime>)SignatureRead;
                that.RunOnUiThread(() => ((CPISpinner)a).RefreshItems());
                return 0;
            }));            
            cmbStatus.RequestDataSourceUpdate(0, false, new CPISpinner.TOnLoadCallback(a => { that.RunOnUiThread(() => (a as CPISpinner).RefreshItems()); return 0; }));
            cmbRest.RequestDataSourceUpdate(0, false, new CPISpinner.TOnLoadCallback(a => { that.RunOnUiThread(() => (a as CPISpinner).RefreshItems()); return 0; }));

            TextView hiddenText1 = FindViewById<TextView>(Resource.Id.textview_HiddenView1);

            cmbStateNew.pClickEvent = OnStatusChanged;
            cmbStateNew.RequestDataSourceUpdate(100, () => { Handler handler = new Handler(); handler.Post(() => { OnStatusChanged(cmbStateNew, cmbStateNew.pSelectedValue); }); }, false);

            //Rules item fill-up
            lstBaseFilter.RequestDataSourceUpdate(100, delegate
            {
                // The base filter spinner shows the state rows whose code equals the order's
                // current status.
                List<PISpinnerMultiItem<string>> lstBaseItems = CSQL.pDBLocked.Query<CStatusCode>(@"SELECT * FROM [States] WHERE [State.pStatusCode] = ?", pSingleOrder.psStatusCode).ConvertAll(stat => new PISpinnerMultiItem<string>(stat.psDescription, stat.ps4StatusCode, false));
                lstBaseFilter.SetItems(CPISpinner.EAdvancedMode.Advanced, lstBaseItems);
            }, false);

            lstActionItems.RequestDataSourceUpdate(100, false);

            lstPackageStatusTop.RequestDataSourceUpdate(100, SetupOnStatusChanged, false);

        }
        #endregion

        #region Rules to load a single order

        bool mbChanges;
        /// <summary>
        /// Each read recomputes and caches the flag. It is true when either status spinner differs
        /// from the stored status, when the signature text differs apart from letter case, or when
        /// the delivery status object changed. Example: both spinners and the stored status on
        /// "12", with signature "abc" against "ABC", gives false. The setter overrides the cached
        /// value only until the next read.
        /// </summary>
        bool Changes
        {
            get
            {
                return mbChanges = (cmbStatus.pSelectedValue != pSingleOrder.psStatusCode ||
                                    cmbStateNew.pSelectedValue != pSingleOrder.psStatusCode ||
                                    !string.Equals(cmbSignature.pSelectedText, pSingleOrder.psSignature, StringComparison.OrdinalIgnoreCase) ||
                                    pxlCurrentDeliveryStatus != pinCurrentDeliveryStatus);
            }

            set
            {
                mbChanges = value;
            }
        }


        #endregion

        #region Statuscode Rule Events
        private CPISpinner lstRest;
        private CPISpinner cmbRest;
        /// <summary>
        /// Sibling status codes of the last status, filled by OnRestOrderChanged and read by
        /// OnStatusChanged when it narrows the candidates.
        /// </summary>
        private List<CStatusCode> lstCmStatusCodes = new List<CStatusCode>();
        private CPISpinner.TOnLoadCallback lsttRestStatusText;
        /// <summary>
        /// Runs on a background task, then refreshes the customer status spinner on the UI thread.
        /// No status, or a last status equal to pe4Forscher_Stop_Lager, passes null. In SQLite a
        /// comparison with NULL matches no row, so that query returns an empty list.
        /// </summary>
        private void OnRestOrderChanged(object sender, string sdStatus)
        {
            Task.Run(async () =>
            {
               
                CStatus FoundStatus = pSingleOrder.pxlStatus.LastOrDefault();
                lstCmStatusCodes = GetValidRestStatusCodes(FoundStatus == null || FoundStatus.ps4StatusCode == CStatusCodeRule.pe4Forscher_Stop_Lager ? null : FoundStatus.ps4StatusCode);
                RunOnUiThread(() => lstStatusCm.RefreshItems());
            });
        }

        private List<CStatusCode> GetValidRestStatusCodes(string pSatusCode)
        {
            // Returns the other states that share the given status's parent, excluding the status
            // itself and "-1". Example: if 41, 42 and 43 share a parent, passing 42 gives 41 and
            // 43.
            return CSQL.pDBLocked.Query<CStatusCode>(@"SELECT * FROM States WHERE psParentStatus = (SELECT psParentStatus FROM States WHERE psStatusCode = ?)", pSatusCode).Where(entry => entry.ps4StatusCode != pSatusCode && entry.ps4StatusCode != "-1").ToList();
        }

        /// <summary>
        /// Wires the rest spinners. Their selections start from the order's rest status, lstRest
        /// re-evaluates the sibling codes after its delayed load, and lstStatusCm re-runs
        /// OnStatusChanged after its load.
        /// </summary>
        private void SetupRestOrder()
        {
            cmbRest.pSelectedValue = pSingleOrder.psRestStatusCode;

            cmbRest.RequestDataSourceUpdate(0, false, new CPISpinner.TOnLoadCallback(a =>
            {
                ((CPISpinner)a).HideAdvancedButton();
                CSQL.pErrorHandling.SetCurrentAsctivity(that);
                RunOnUiThread(() => ((CPISpinner)a).RefreshItems());
                return 0;
            }));

            lstRest.pClickEvent = OnRestOrderChanged;
            lstRest.RequestDataSourceUpdate(500, () =>
            {
                Handler handler = new Handler();
                handler.Post(() => { OnRestOrderChanged(lstRest, lstRest.pSelectedValue); }); 
            }, false);
            
            lstStatusCm.pClickEvent = OnStatusChanged;
            lstStatusCm.RequestDataSourceUpdate(100, () => { Handler handler = new Handler(); handler.Post(() => { OnStatusChanged(lstStatusCm, lstStatusCm.pSelectedValue); }); }, false);


            
        }

        /// <summary>
        /// Creates the four status spinners for the trip-status layout and binds each to its button
        /// and spinner view ids. lstStatusCm is used before any assignment here, so it must already
        /// exist. The activity is stored as "detailActivity" metadata on two spinners.
        /// </summary>
        private void SetupTripStatusCode()
        {

        

            lstStatusCm.DisableInputMethod();

            lstBaseFilter = new CPISpinner(this);
            lstActionItems = new CPISpinner(this);
            lstStatus = new CPISpinner(this);
            lstPackageStatusTop = new CPISpinner(this);

            lstBaseFilter.SetButtonRef(Resource.Id.table_list_package_base_status_button, Resource.Id.table_list_package_base_status_spinner);
            lstActionItems.SetButtonRef(Resource.Id.table_list_package_action_status_button, Resource.Id.table_list_package_action_status_spinner);
            lstPackageStatusTop.SetButtonRef(Resource.Id.orderdetail_status_package_top_button, Resource.Id.orderdetail_status_package_top_spinner);
            lstStatus.SetButtonRef(Resource.Id.table_list_package_status_button, Resource.Id.table_list_package_status_spinner);

            lstStatus.pMetadata["detailActivity"] = this;
            lstStatusCm.pMetadata["detailActivity"] = this;
        }

        /// <summary>
        /// Unit-load variant of spinner setup. It pre-selects the order's status and rest status,
        /// makes the status spinner searchable, hides the arrows and uses a light grey (255, 240,
        /// 240, 240) text and divider colour. SetupRows and SetupOnStatusChanged dereference these
        /// fields, so this method or SetupTripStatusCode has to run first.
        /// </summary>
        private void SetupUnitLoadOrder()
        {
            cmbStatus.pSelectedValue = pSingleOrder.psStatusCode;
            cmbRest.pSelectedValue = pSingleOrder.psRestStatusCode;
            lstBaseFilter = new CPISpinner(this);
            lstActionItems = new CPISpinner(this);
            lstStatus = new CPISpinner(this);
            lstStatus.SetupSearchable(CPISpinner.EAdvancedMode.Advanced);
            lstPackageStatusTop = new CPISpinner(this);

            lstBaseFilter.DisableArrow();
            lstActionItems.DisableArrow();
            lstStatus.DisableArrow();
            lstPackageStatusTop.DisableArrow();

            lstBaseFilter.SetButtonRef(Resource.Id.table_list_package_base_status_button, Resource.Id.table_list_package_base_status_spinner);
            lstActionItems.SetButtonRef(Resource.Id.table_list_package_action_status_button, Resource.Id.table_list_package_action_status_spinner);
            lstPackageStatusTop.SetButtonRef(Resource.Id.orderdetail_status_package_top_button, Resource.Id.orderdetail_status_package_top_spinner);
            lstStatus.SetButtonRef(Resource.Id.table_list_package_status_button, Resource.Id.table_list_package_status_spinner);

            lstStatus.pMetadata["detailActivity"] = this;
            lstStatusCm.pMetadata["detailActivity"] = this;

            lstStatus.pTextColorARGB = new List<int>() { 255, 240, 240, 240 };
            lstStatus.pDividerColorARGB = new List<int>() { 255, 240, 240, 240 };
        }
        #endregion

        #region Helper functions
        /// <summary>
        /// Updates a count string.
        /// </summary>
        /// <param name="formattedCount">Formatted count</param>
        /// <param name="psOrderKey">Optional override for order key to reset CPIFormsLogic.pdicProgressOfOrder for</param>
        void UpdateCountView(string formattedCount, string psOrderKey = null)
        {
            // Writes the progress text into the shared per-order dictionary, adding the key or
            // replacing its value. Without an explicit key, pSingleOrder's order key is used.
            if (psOrderKey == null)
            {
                if (CPIFormsLogic.pdicProgressOfOrder.ContainsKey(pSingleOrder.psOrderKey))
                {
                    CPIFormsLogic.pdicProgressOfOrder[pSingleOrder.psOrderKey] = formattedCount;
                }
                else
                {
                    CPIFormsLogic.pdicProgressOfOrder.Add(pSingleOrder.psOrderKey, formattedCount);
                }
            }
            else
            {
                if (CPIFormsLogic.pdicProgressOfOrder.ContainsKey(psOrderKey))
                {

                    CPIFormsLogic.pdicProgressOfOrder[psOrderKey] = formattedCount;
                }
                else
                {
                    CPIFormsLogic.pdicProgressOfOrder.Add(psOrderKey, formattedCount);
                }
            }
        }
        #endregion

        #region Moskito Functions
        /// <summary>
        /// True exactly when adding a unit is allowed for this status on the order-detail form in
        /// unit-load mode.
        /// </summary>
        private bool CanBeClickedAddUnitToUl(CStatusCode pStatus)
        {
            if (CPIFormsLogic.CheckIfAddingIsAllowed(pStatus.ps4StatusCode, CPIFormsLogic.EFormTypes.OrderDetail, GUILayer.CPIFormsLogic.AddUnitMode.UnitLoad))
            {
              
                    return true;
                 
            }
            return false;
        }

        /// <summary>
        /// Sets if the save position button (red exclamation mark) should be visible.
        /// </summary>
        /// <param name="pbSaveStatus">Save required</param>
        private void updateTableImageVisibility(bool pbSaveStatus, string psOrderKey)
        {

            // True shows the save icon and removes the table image from the layout (Gone). False
            // hides the save icon and makes the table image Invisible, so it keeps its space
            // without being drawn.
            if (pbSaveStatus)
            {
                // show saveImage
                ImageView packageTopSaveIcon = FindViewById<ImageView>(Resource.Id.package_top_image_save);
                packageTopSaveIcon.Visibility = ViewStates.Visible;

                // show package save button / prev tableImageView
                ImageView packageTopImage = FindViewById<ImageView>(Resource.Id.package_top_image);
                packageTopImage.Visibility = ViewStates.Gone;
            }
            else
            {

                // hide SaveImage
                ImageView packageTopSaveIcon = FindViewById<ImageView>(Resource.Id.package_top_image_save);
                packageTopSaveIcon.Visibility = ViewStates.Gone;

                // show tableImageView
                ImageView packageTopImage = FindViewById<ImageView>(Resource.Id.package_top_image);
                packageTopImage.Visibility = ViewStates.Invisible;

            }
        }

        #endregion
    }
}
