/*
 * Works out which customer shipment status codes a user may choose for the orders in pxlOrder,
 * records a chosen customer status, and builds the summary text shown for these orders.
 * SetCustomerShipmentStatusNew and SetCustomerShipmentStatus both first collect the latest status
 * code of each package unit, then test it against rules or stored mappings. UpdateList picks which
 * list to fill for the active tab, and btnSavePage2_Click, SignatureRead and
 * SendSpecialMessageToMTC build CStatus rows. Each of these inserts its row inside CSQL.LockDb()
 * and only afterwards passes it to NonGUI.CAppDB for messaging.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.Runtime;
using Android.App;
using Android.Content.PM;
using Android.OS;

using GUILayer;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using Android.Util;
using Android.Media;

namespace DalsaTor
{
    public partial class frmOrderDetail : FormWithHeader
    {
        /// <summary>
        /// Searches in the assigned CStatusCodeList and checks, if all PUs of the order are assigned to one of the
        /// pack status codes in the mapping list.
        /// Returns a list of all hitting statuscodes.
        /// </summary>
        /// <returns></returns>
        public List<CStatusCode> SetCustomerShipmentStatusNew(List<CStatusCodeRule> rules, List<CStatusCode> allStatusCodes, string special)
        {
            // Result list. Available codes from a rule are added only when no entry with the same
            // ps4StatusCode is present yet, so one code offered by several rules shows up once.
            List<CStatusCode> lRet = new List<CStatusCode>();

            // One entry per package unit that has a status, pairing that status code with its
            // order. It is built once and then reused for every rule.
            List<StatusOrderPack> lxStatusOrderPackList = new List<StatusOrderPack>();

            foreach (COrder order in pxlOrder)
            {
                if (order.pxlPackageUnits != null)
                {
                    foreach (CPackageUnit pu in order.pxlPackageUnits)
                    {
                        if (pu.pxlStatus != null && pu.pxlStatus.Count > 0)
                        {
                            StatusOrderPack xPer = new StatusOrderPack();
                            // Takes the newest status that is not a CustomerStatus, so a customer
                            // status the driver has already sent does not count as a package
                            // status. A unit whose statuses are all customer statuses gets no
                            // entry.
                            CStatus status = pu.pxlStatus.Where(c => c.peStatusType != CStatus.EStatusType.CustomerStatus).LastOrDefault();
                            if (status != null)
                            {
                                xPer.psStatusCode = status.ps4StatusCode;
                                xPer.pOrder = order;
                                lxStatusOrderPackList.Add(xPer);
                            }
                        }
                    }
                }
            }

            // Stays true only when every order has at least one package unit. A null or empty
            // package list on any order sets it to false.
            bool bHasPUs = true;

            foreach (COrder order in pxlOrder)
            {
                if (order.pxlPackageUnits == null || order.pxlPackageUnits.Count == 0)
                {
                    bHasPUs = false;
                }
            }
            // A null rule list gives an empty result.
            if (rules != null)
            {
                foreach (CStatusCodeRule rule in rules)
                {

                    List<string> ruleStatuscodes = rule.pxlPUStatusCode;
                    // No package unit has a usable status yet. If every order has units, only
                    // rules whose first code is "-1" apply. If some order has none, every rule
                    // contributes its codes.
                    if (lxStatusOrderPackList.Count == 0)
                    {
                        //Es gibt noch keine Status bei den Packstücken/Positionen

                        if (bHasPUs)
                        {
                            //Es gibt Packstücke
                            if (ruleStatuscodes.FirstOrDefault() == "-1")
                            {
                                // The default code is added without a duplicate check, unlike the
                                // available codes that follow it.
                                CStatusCode ced = rule.pDefaultStatusCode(special);

                                if (ced != null)
                                {
                                    lRet.Add(ced);
                                }
                                List<CStatusCode> slStatusList = rule.pxlAvailableShpStatusCodesForType(special);
                                if (slStatusList != null)
                                {
                                    foreach (CStatusCode sItem in slStatusList)
                                    {
                                        if (!lRet.Any(a => a.ps4StatusCode == sItem.ps4StatusCode))
                                        {
                                            lRet.Add(sItem);
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            CStatusCode ced = rule.pDefaultStatusCode(special);
                            if (ced != null)
                            {
                                lRet.Add(ced);
                            }

                            List<CStatusCode> slStatusList = rule.pxlAvailableShpStatusCodesForType(special);
                            if (slStatusList != null)
                            {
                                foreach (CStatusCode sItem in slStatusList)
                                {
                                    if (!lRet.Any(a => a.ps4StatusCode == sItem.ps4StatusCode))
                                    {
                                        lRet.Add(sItem);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            // Two branches follow. With several orders, the ECheck.All test
                            // compares against the unit count summed over all orders. With a
                            // single order, it compares against that order's own unit count.
                            if (pxlOrder.Count > 1)
                            {
                                // Total package units across all orders. Example: orders with 3
                                // and 2 units give 5, and if only 4 units have a non-customer
                                // status the list holds 4, so no All-rule matches.
                                int all = 0;
                                foreach (COrder order in pxlOrder)
                                {
                                    all += order.pxlPackageUnits.Count;
                                }
                                // Set once the first matching entry fails the single-code test.
                                // After that, later entries cannot add anything for this rule
                                // under ECheck.All, so the first matching entry decides.
                                bool cp = false;
                                foreach (StatusOrderPack spak in lxStatusOrderPackList)
                                {
                                    if (ruleStatuscodes.Contains(spak.psStatusCode))
                                    {
                                        if (rule.peECheckType == CStatusCodeRule.ECheck.All)
                                        {
                                            if (all == lxStatusOrderPackList.Count)
                                            {
                                                // Counts the distinct newest status codes over the
                                                // units of this entry's order, using the last status
                                                // of any type. Exactly 1 means all of that order's
                                                // units share one code.
                                                int compute = spak.pOrder.pxlPackageUnits.Select(i => i.pxlStatus.LastOrDefault().ps4StatusCode).Distinct().Count();
                                                if (compute == 1 && !cp)
                                                {
                                                    CStatusCode ced = rule.pDefaultStatusCode(special);
                                                    if (ced != null)
                                                    {
                                                        if (!lRet.Any(s => s.ps4StatusCode == ced.ps4StatusCode))
                                                        {
                                                            lRet.Add(ced);
                                                        }
                                                        else
                                                        {
                                                            // The default code is already in the result, so this
                                                            // entry adds nothing more and the loop moves on to
                                                            // the next entry.
                                                            continue;
                                                        }
                                                    }

                                                    foreach (CStatusCode sItem in rule.pxlAvailableShpStatusCodesForType(special))
                                                    {
                                                        if (!lRet.Any(a => a.ps4StatusCode == sItem.ps4StatusCode))
                                                        {
                                                            lRet.Add(sItem);
                                                        }
                                                    }
                                                    // One successful match is enough for this rule, so
                                                    // the remaining entries are not checked.
                                                    break;
                                                }
                                                else
                                                {
                                                    cp = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Any check type other than All: every entry whose
                                            // code is listed by the rule adds the default and
                                            // available codes, skipping codes already present.
                                            List<CStatusCode> slStatusList = rule.pxlAvailableShpStatusCodesForType(special);
                                            CStatusCode ced = rule.pDefaultStatusCode(special);
                                            if (ced != null)
                                            {
                                                if (!lRet.Any(s => s.ps4StatusCode == ced.ps4StatusCode))
                                                {
                                                    lRet.Add(ced);
                                                }
                                            }

                                            if (slStatusList != null)
                                            {
                                                foreach (CStatusCode sItem in slStatusList)
                                                {
                                                    if (!lRet.Any(a => a.ps4StatusCode == sItem.ps4StatusCode))
                                                    {
                                                        lRet.Add(sItem);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                foreach (StatusOrderPack spak in lxStatusOrderPackList)
                                {
                                    if (ruleStatuscodes.Contains(spak.psStatusCode))
                                    {
                                        if (rule.peECheckType == CStatusCodeRule.ECheck.All)
                                        {
                                            // All is met only when every unit of the single order
                                            // has an entry in the list, i.e. every unit carries a
                                            // non-customer status.
                                            if (spak.pOrder.pxlPackageUnits.Count == lxStatusOrderPackList.Count)
                                            {
                                                int compute = spak.pOrder.pxlPackageUnits.Select(i => i.pxlStatus.LastOrDefault().ps4StatusCode).Distinct().Count();
                                                // There is no cp flag in this branch, so each
                                                // matching entry runs the same test again. With one
                                                // order the outcome is the same for each entry.
                                                if (compute == 1)
                                                {
                                                    CStatusCode ced = rule.pDefaultStatusCode(special);
                                                    if (ced != null)
                                                    {
                                                        if (!lRet.Any(s => s.ps4StatusCode == ced.ps4StatusCode))
                                                        {
                                                            lRet.Add(ced);
                                                        }
                                                        else
                                                        {
                                                            continue;
                                                        }
                                                    }

                                                    foreach (CStatusCode sItem in rule.pxlAvailableShpStatusCodesForType(special))
                                                    {
                                                        if (!lRet.Any(a => a.ps4StatusCode == sItem.ps4StatusCode))
                                                        {
                                                            lRet.Add(sItem);
                                                        }
                                                    }
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            List<CStatusCode> slStatusList = rule.pxlAvailableShpStatusCodesForType(special);
                                            CStatusCode ced = rule.pDefaultStatusCode(special);
                                            if (ced != null)
                                            {
                                                if (!lRet.Any(s => s.ps4StatusCode == ced.ps4StatusCode))
                                                {
                                                    lRet.Add(ced);
                                                }
                                            }

                                            if (slStatusList != null)
                                            {
                                                foreach (CStatusCode sItem in slStatusList)
                                                {
                                                    if (!lRet.Any(a => a.ps4StatusCode == sItem.ps4StatusCode))
                                                    {
                                                        lRet.Add(sItem);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception stops work on the current rule only. Codes already
                            // collected are kept, and the loop goes on with the next rule.
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Severe, "Exception:" + ex.StackTrace));
                        }
                    }
                }
            }
            return lRet;
        }

        /// <summary>
        /// Uses the stored CStatusCodeMapping table instead of rule objects and returns the
        /// matching mappings. Here the newest status of any type counts, including customer
        /// statuses.
        /// </summary>
        public List<CStatusCodeMapping> SetCustomerShipmentStatus()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set customer shipment status"));

            List<CStatusCodeMapping> lRet = new List<CStatusCodeMapping>();

            List<StatusOrderPack> lxStatusOrderPackList = new List<StatusOrderPack>();

            foreach (COrder order in pxlOrder)
            {
                foreach (CPackageUnit pu in order.pxlPackageUnits)
                {
                    if (pu.pxlStatus.Count > 0)
                    {
                        StatusOrderPack xPer = new StatusOrderPack();
                        // Assumes every order has a non-null package list and every unit a
                        // non-null status list.
                        xPer.psStatusCode = pu.pxlStatus.LastOrDefault().ps4StatusCode;
                        xPer.pOrder = order;
                        lxStatusOrderPackList.Add(xPer);
                    }
                }
            }

            //----------------- ADD Hard generated status ------------------

            List<CStatusCodeMapping> lxAvalableStatus = null;
            // The database lock is held only while the table is read. ToList materialises the rows
            // before the lock is released.
            using (CSQL.LockDb())
            {
                lxAvalableStatus = CSQL.pDBLocked.Table<CStatusCodeMapping>().ToList();
            }


            foreach (CStatusCodeMapping ced in lxAvalableStatus)
            {
                // Stays true only when every order has at least one package unit.
                bool hasNoPUs = true;
                foreach (COrder order in pxlOrder)
                {
                    if (order.pxlPackageUnits.Count == 0)
                    {
                        hasNoPUs = false;
                    }
                }

                // Package codes are stored as one comma-separated string, and empty pieces are
                // dropped. Example: "10,20,,30" becomes 10, 20, 30.
                List<string> xlPackStatusList = new List<string>(ced.psPackageStatusCodes.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList());
                // Same rule as in SetCustomerShipmentStatusNew. With no statuses and every order
                // having units, only mappings whose first code is "-1" are offered. Otherwise
                // every mapping is offered.
                if (lxStatusOrderPackList.Count == 0)
                {
                    if (hasNoPUs)
                    {
                        if (xlPackStatusList.FirstOrDefault() == "-1")
                        {
                            lRet.Add(ced);
                        }
                    }
                    else
                    {
                        lRet.Add(ced);
                    }
                }
                else
                {
                    foreach (StatusOrderPack spak in lxStatusOrderPackList)
                    {
                        if (xlPackStatusList.Contains(spak.psStatusCode))
                        {
                            if (ced.peECheckType == CStatusCodeMapping.ECheck.All)
                            {
                                // ECheck.All needs the order's unit count to equal the number of
                                // collected entries, meaning every unit has a status.
                                if (spak.pOrder.pxlPackageUnits.Count != lxStatusOrderPackList.Count)
                                {
                                    continue;
                                }

                                int compute = spak.pOrder.pxlPackageUnits.Select(i => i.pxlStatus.LastOrDefault().ps4StatusCode).Distinct().Count();
                                // All units of the order must share one newest status code.
                                // Otherwise this entry is skipped and the next one is tried.
                                if (compute != 1)
                                {
                                    continue;
                                }
                                lRet.Add(ced);
                                break;
                            }
                            else
                            {
                                // For other check types the mapping is added once per matching
                                // entry, with no duplicate check, so it can appear in the result
                                // more than once.
                                lRet.Add(ced);
                            }


                        }
                    }
                }
            }
            return lRet;
        }

        /// <summary>
        /// Builds a resource key from a section prefix and an id. The id "-1" is mapped to suffix
        /// "0". Example: section "S_" with id "-1" gives "S_0", and with id "7" gives "S_7".
        /// </summary>
        public string GetResourceFromDict(string id, string section)
        {
            string ret = "";
            if (id == "-1")
            {
                ret = GetRes(section + "0");
            }
            else
            {
                ret = GetRes(section + id);
            }
            return ret;
        }

        //------------ Ab hier Bereich Paketansicht ------------

        void m_tabControl_ActivePageChanged(object sender, EventArgs e)
        {
            // Any tab change refreshes the list that belongs to the newly active page.
            UpdateList();
        }


        void UpdateList()
        {
            // In alrira mode both tabs show the status list and the position list is never
            // filled.
            if (generalSetting.pbAlriraActive == true)
            {

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Update list views for alrira"));

                // Tab 0 would normally show positions. In this mode it shows statuses too, and
                // pages other than 0 and 1 are ignored.
                switch (m_tabControl.pi4ActivePage)
                {
                    case 0:
                        FillStatusList();
                        break;
                    case 1:
                        FillStatusList();
                        break;

                    default:
                        break;
                }
            }
            else
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Update list views"));

                switch (m_tabControl.pi4ActivePage)
                {
                    case 0:
                        FillPositionList();
                        break;
                    case 1:
                        FillStatusList();
                        break;

                    default:
                        break;
                }
            }



        }



        /// <summary>
        /// Builds an HTML snippet with a recipient address, the total gross weight and a count
        /// text. The address variable is overwritten on each pass, so only the last order's address
        /// appears.
        /// </summary>
        public string GetMultiOrdersString()
        {
            string ret = "";
            string address = "";
            float b = 0;
            int pos_count = 0;
            foreach (COrder o in pxlOrder)
            {
                CAddress a = o.pRecipientAddress;
                if (a == null)
                {
                    address = GetRes("OrderDetail_NoAddress");
                }
                else
                {
                    address = "<b>" + a.psName1 + "</b><br/> " + a.psStreet1;
                    if (!string.IsNullOrWhiteSpace(a.psCity))
                    {
                        address += ", " + a.psCity;
                    }
                }

                // Gross weight is summed over all orders before formatting.
                b += o.pr4GrossWeight;

                int pos_c = 0;
                // Position numbers are summed only for orders without package units.
                if (o.pxlPackageUnits.Count == 0)
                {
                    //if not packages, but position
                    foreach (CPosition pos in o.pxlPositions)
                    {
                        pos_c += pos.pi4PosNo;
                    }
                }
                pos_count += pos_c;

            }

            // The "0.##" format drops trailing zeros and keeps at most two decimals. Example:
            // 12.50 is shown as "12.5" and 3.0 as "3".
            ret += address
                + "<br/>" + GetRes("OrderDetail_Weight") + " " + b.ToString("0.##") + " " + GetRes("OrderDetail_WeightMeasure"); //kg
            // GetPositionCountString builds text only when passed 0. A nonzero pos_count therefore
            // leaves nothing after the comma.
            ret += ", " + GetPositionCountString(pos_count, pxlOrder);
            return ret;
        }

        /// <summary>
        /// Returns an empty string unless pack is 0 and the list holds at least one order. In that
        /// case it sums pi4PosNo over all positions of all orders.
        /// </summary>
        public string GetPositionCountString(int pack, List<COrder> orderList)
        {
            string ret = "";
            if (pack == 0 && orderList != null && orderList.Count > 0)
            {
                //if no packages, but positions
                int pos_count = 0;
                foreach (COrder o in orderList)
                {
                    foreach (CPosition pos in o.pxlPositions)
                    {
                        pos_count += pos.pi4PosNo;
                    }
                }
                // A sum of 1 gives the singular text, 0 the "no packages" text, and more than 1
                // the number followed by the plural text. A negative sum leaves the result empty.
                if (pos_count == 1)
                {
                    ret = GetRes("OrderDetail_Package");
                }
                else if (pos_count == 0)
                {
                    ret = GetRes("OrderDetail_NoPackages");
                }
                else if (pos_count > 1)
                {
                    ret = pos_count.ToString() + " " + GetRes("OrderDetail_MorePackages");
                }
            }
            return ret;
        }

        /// <summary>
        /// Saves the status chosen in cmbCustomerState for pSingleOrder only. There are three
        /// paths: alrira mode, the delay path when the minutes field is visible, and the plain
        /// customer status path.
        /// </summary>
        private void btnSavePage2_Click(object sender, EventArgs e)
        {

            // In alrira mode the status goes only to pSingleOrder, the first order, and
            // carries the roll card id instead of the address and server ids. The method returns
            // before the delay check is made.
            if (this.generalSetting.pbAlriraActive == true)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create a new status for alrira"));

                PIGeoCoordinateData xlLocation = PIDevice.GetLocation();

                CStatus ced = new CStatus();
                ced.peStatusType = CStatus.EStatusType.CustomerStatus;
                // With no transport order attached, the roll card id is 0.
                ced.pi4RollCardId = pSingleOrder.pTransportOrder != null ? pSingleOrder.pTransportOrder.pi4ServerOId : 0;
                ced.ps4StatusCode = cmbCustomerState.pSelectedValue;
                ced.pi4OrderOId = pSingleOrder.pi4OId;
                ced.psComment = txtCommentPage2.pText;
                ced.pxtCreatedOn = DateTime.Now;
                // Coordinates are stored only when a location fix exists and the configuration
                // switch piSaveGeoCoords is 1. Otherwise those fields stay unset.
                if (xlLocation != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                {
                    ced.psCoordinateLatitude = xlLocation.psLatitude;
                    ced.psCoordinateLongitude = xlLocation.psLongitude;
                    ced.piProviderType = xlLocation.piProviderType;
                    ced.pfAccuracy = xlLocation.pfAccuracy;
                }

                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Insert(ced);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB insert new alrira status"));
                }
                // The message is created after the lock is released. Here the list is refreshed in
                // place rather than switching tabs.
                NonGUI.CAppDB.CreateAlriraMessage(ced);
                UpdateList();
                return;
            }


            // A visible minutes field means a delay status. It must not be empty before anything
            // is written.
            if (txtMessageTime.pbVisible)
            {
                if (txtMessageTime.pText == "")
                {
                    ShowWarning("Warnung", "Bitte geben Sie die Verspätung in Minuten an!");
                    return;
                }

                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create a new status for order"));


                PIGeoCoordinateData xlLocation = PIDevice.GetLocation();

                CStatus ced = new CStatus();
                ced.pi4AddressOId = pSingleOrder.GetVisitedAddress().pi4OId;
                ced.peStatusType = CStatus.EStatusType.CustomerStatus;
                ced.pi4OrderOId = pSingleOrder.pi4OId;
                ced.pi4OIdTranspoDispoServer = pSingleOrder.pi4OIdTranspoDispoServer;
                ced.pi4OIdMTC = pSingleOrder.pi4OIdServer;
                // Inside this branch the field is always visible, so the entered minutes text is
                // stored.
                ced.psMsgTextExtra = txtMessageTime.pbVisible ? txtMessageTime.pText : "";
                ced.ps4StatusCode = cmbCustomerState.pSelectedValue;
                ced.psComment = txtCommentPage2.pText;
                ced.pxtCreatedOn = DateTime.Now;
                if (xlLocation != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                {
                    ced.psCoordinateLatitude = xlLocation.psLatitude;
                    ced.psCoordinateLongitude = xlLocation.psLongitude;
                    ced.piProviderType = xlLocation.piProviderType;
                    ced.pfAccuracy = xlLocation.pfAccuracy;
                }


                using (CSQL.LockDb())
                {
                    CSQL.pDBLocked.Insert(ced);
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB insert new status"));
                }


                // After the row is inserted, a message is queued for the status and the view
                // returns to the first tab.
                NonGUI.CAppDB.CreateMessage(ced, NonGUI.CAppDB.EMasterDataType.None, true);
                m_tabControl.pi4ActivePage = 0;
                return;
            }

            // This path is reached only when the minutes field is hidden.
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB insert customer status"));

            PIGeoCoordinateData xlLocation2 = PIDevice.GetLocation();
            CStatus ced2 = new CStatus();
            ced2.peStatusType = CStatus.EStatusType.CustomerStatus;
            ced2.pi4AddressOId = pSingleOrder.GetVisitedAddress().pi4OId;
            ced2.pi4OIdTranspoDispoServer = pSingleOrder.pi4OIdTranspoDispoServer;
            ced2.pi4OrderOId = pSingleOrder.pi4OId;
            ced2.pi4OIdMTC = pSingleOrder.pi4OIdServer;
            // The minutes field is hidden on this path, so this always stores an empty string.
            ced2.psMsgTextExtra = txtMessageTime.pbVisible ? txtMessageTime.pText : "";
            ced2.ps4StatusCode = cmbCustomerState.pSelectedValue;
            ced2.psComment = txtCommentPage2.pText;
            ced2.pxtCreatedOn = DateTime.Now;
            if (xlLocation2 != null && CConfig.pCurrent.piSaveGeoCoords == 1)
            {
                ced2.psCoordinateLatitude = xlLocation2.psLatitude;
                ced2.psCoordinateLongitude = xlLocation2.psLongitude;
                ced2.piProviderType = xlLocation2.piProviderType;
                ced2.pfAccuracy = xlLocation2.pfAccuracy;
            }

            using (CSQL.LockDb())
            {
                CSQL.pDBLocked.Insert(ced2);
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB isnert new status"));
            }
            // Same messaging and tab switch as the delay path, without the minutes check.
            NonGUI.CAppDB.CreateMessage(ced2, NonGUI.CAppDB.EMasterDataType.None, true);
            m_tabControl.pi4ActivePage = 0;
        }

        /// <summary>
        /// Gives every order in pxlOrder the same signature vector and date, then saves and closes
        /// with the label of the selected cmbSignature entry.
        /// </summary>
        void SignatureRead(string sSignature, DateTime dtSignatureDate)
        {
            try
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set signature vector"));
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Vector=" + sSignature));
                if (sSignature != null)
                {
                    foreach (COrder o in this.pxlOrder)
                    {
                        o.psSignature = sSignature;
                        o.pdtSignatureDate = dtSignatureDate;
                        string dots = new PISignature.CSignaturePoints(o.psSignature).pTXSignature;
                    }
                    SaveAndClose(cmbSignature.GetBoxLabel());
                }
                else
                {
                    // A null signature saves nothing and marks the signature as not recorded.
                    m_bSignatureRecorded = false;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from SaveAndClose, is logged with its stack trace
                // and not rethrown.
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Severe, "Exception SignatureRead method:" + ex.StackTrace));
            }
        }

        /// <summary>
        /// Works like SignatureRead but calls SaveAndCloseSpecial. It has no exception handling, so
        /// failures reach the caller, and a null signature leaves m_bSignatureRecorded unchanged.
        /// </summary>
        void SignatureReadSpecial(string sSignature, DateTime dtSignatureDate)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Set signature vector"));
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Vector=" + sSignature));
            if (sSignature != null)
            {
                foreach (COrder o in this.pxlOrder)
                {
                    o.psSignature = sSignature;
                    o.pdtSignatureDate = dtSignatureDate;
                    string dots = new PISignature.CSignaturePoints(o.psSignature).pTXSignature;
                }
                SaveAndCloseSpecial(cmbSignature.GetBoxLabel());
            }
        }

        /// <summary>
        /// Creates a one-time "ready for unload" status for a shipment order. This happens only
        /// when the setting is on, the order has no statuses yet, and no special status was added
        /// before.
        /// </summary>
        private void SendSpecialMessageToMTC(COrder order)
        {
            if (setting.pbSendSpecialStatus)
            {
                if (order.peOrderType == COrder.EOrderType.Shipment)
                {
                    if (order.pxlStatus == null || order.pxlStatus.Count == 0)
                    {
                        if (!order.pbSpecialStatusAdded)
                        {
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Create a new special status for order"));

                            PIGeoCoordinateData xlLocation = PIDevice.GetLocation();

                            CStatus ced = new CStatus();
                            ced.pi4OrderOId = order.pi4OId;
                            ced.pi4AddressOId = order.GetVisitedAddress().pi4OId;
                            ced.pi4OIdTranspoDispoServer = order.pi4OIdTranspoDispoServer;
                            ced.pi4OIdMTC = order.pi4OIdServer;
                            ced.psMsgTextExtra = txtMessageTime.pbVisible ? txtMessageTime.pText : "";
                            // The status code comes from the settings, and the fixed comment
                            // "READY" marks this row.
                            ced.ps4StatusCode = setting.psPVReadyForUnloadStatus;
                            ced.psComment = "READY";
                            ced.pxtCreatedOn = DateTime.Now;
                            if (xlLocation != null && CConfig.pCurrent.piSaveGeoCoords == 1)
                            {
                                ced.psCoordinateLatitude = xlLocation.psLatitude;
                                ced.psCoordinateLongitude = xlLocation.psLongitude;
                                ced.piProviderType = xlLocation.piProviderType;
                                ced.pfAccuracy = xlLocation.pfAccuracy;
                            }

                            using (CSQL.LockDb())
                            {
                                CSQL.pDBLocked.Insert(ced);
                                // The flag is set and the order is updated under the same lock as
                                // the insert, so a later call for this order stops at the
                                // pbSpecialStatusAdded check.
                                order.pbSpecialStatusAdded = true;
                                CSQL.pDBLocked.Update(order);
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "DB insert new special status"));
                            }
                            // Queued with the StatusCodeCustomerMessage data type. The last
                            // argument is false here, while the customer status paths pass true.
                            NonGUI.CAppDB.CreateMessage(ced, NonGUI.CAppDB.EMasterDataType.StatusCodeCustomerMessage, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows a warning alert with an OK button only, through the base form's alert box.
        /// </summary>
        private void ShowWarning(string sTitle, string sMessage)
        {
            base.StandardAlertBox(sTitle, sMessage, PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Warning);
        }
    }
}
