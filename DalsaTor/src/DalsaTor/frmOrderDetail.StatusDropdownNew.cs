/*
 * Fills the order detail form's status dropdown with the status codes a user may pick for the
 * shown orders, and chooses which key is passed as the current one. FillStatusCmbNew reads the
 * status code rules for the order type under the database lock. It then builds pSortedPack in one
 * of three ways: a merged list when package units disagree on their status, a list led by one
 * current-state code when they agree, or a plain merge when shipment status propagation is off.
 * StatusCodeGroup turns that list into a keyed dictionary. The dictionary is passed to Fill
 * without its "-1" entries, together with a starting key, and is then stored in
 * MultiSpinner.statusCodesDict. Along the way it writes the shared form state fillStatusBox,
 * psStatusRemark, pSortedPack and statusCodesWithRulesMark.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Text;
using Android.Views;
using Android.Widget;

using DatabaseLib;
using Fennenix.Mobil.BaseLib;

using GUILayer;
using Android.Content.Res;
using Android.Locations;

namespace DalsaTor
{
    public partial class frmOrderDetail : FormWithHeader
    {
        /// <summary>
        /// Needs pxlOrder to be set beforehand. With null or no orders it only clears the adapter
        /// and logs. Rules are chosen from the last order, while current statuses are read from the
        /// first order, so with several orders the two can come from different orders.
        /// </summary>
        private void FillStatusCmbNew()
        {
            // fillStatusBox is still true when this method returns; nothing here resets it.
            fillStatusBox = true; // set flag
            // Dropping the adapter first means a call that finds no orders leaves an empty
            // dropdown instead of the previous entries.
            cmbStateNew.Adapter = null;

            Logging.AddMessage(new LogMessage(Logging.LogLevel.dbg, "Fill status dropdown box"));
            // Are there orders to fill dropdown box
            if (pxlOrder != null && pxlOrder.Count() != 0)
            {
                // Init
                string lTypeStatmentKey = "";
                List<CStatusCodeRule> lRules = null;
                List<CStatusCode> logisticsinfoStatusCodeList = new List<CStatusCode>();

                // Get current order type
                using (CSQL.LockDb())
                {
                    // Pickup orders take only Pickup rules; every other order type takes Shipment
                    // and Both rules. The type is read from the last order in pxlOrder, so a mixed
                    // list follows whichever order comes last.
                    lRules = pxlOrder.LastOrDefault().peOrderType == COrder.EOrderType.Pickup ? CSQL.pDBLocked.Table<CStatusCodeRule>().Where(Code => Code.peEType == CStatusCodeRule.EType.Pickup).ToList() : CSQL.pDBLocked.Table<CStatusCodeRule>().Where(Code => Code.peEType == CStatusCodeRule.EType.Shipment || Code.peEType == CStatusCodeRule.EType.Both).ToList();
                    // The key "pick" or "ship" is matched against each code's pxlSpecialMeaning
                    // and passed to the rule helpers below, so it always belongs to the same order
                    // type as lRules.
                    lTypeStatmentKey = pxlOrder.LastOrDefault().peOrderType == COrder.EOrderType.Pickup ? "pick" : "ship";
                }

                // Get all status remarks allowed by local logistic partner rules if shipment status propagation is active   
                if (setting.pbShpStatusPropagation)
                {
                    // Walks all of pdicShipmentStatusCodes and keeps a code when its
                    // pxlSpecialMeaning contains the key. For example, a code whose meaning holds
                    // "ship" lands in the list for a shipment order but not for a pickup order.
                    foreach (var entry in CStatusCode.pdicShipmentStatusCodes)
                    {
                        if (entry.Value.pxlSpecialMeaning.Contains(lTypeStatmentKey))
                        {
                            logisticsinfoStatusCodeList.Add(entry.Value);
                        }
                    }

                /*** Calculate allowed remarks for status statement ***/

                // Get status of order, only system state manager status and we need the statusstatement only
                CStatus lOrderStatus = pxlOrder.FirstOrDefault().pxlStatus.Where(c => c.peStatusType != CStatus.EStatusType.CustomerStatus).LastOrDefault();

                // Get statmend of order
                CStatusCode lOrderStatmentCode = null;
                // lOrderStatus is the last non-customer status of the first order; when there is
                // none, no order statement code is used below.
                if (lOrderStatus == null)
                    lOrderStatmentCode = null;
                else
                {
                    // The status code must be a key of pdicShipmentStatusCodes, because the
                    // dictionary indexer throws for an unknown key.
                    lOrderStatmentCode = CStatusCode.pdicShipmentStatusCodes[lOrderStatus.ps4StatusCode];
                    // psStatusRemark is set only in the propagation branch, with a null remark
                    // stored as an empty string.
                    psStatusRemark = (lOrderStatus.psRemark != null ? lOrderStatus.psRemark : "");
                }

                // Get Default of this order type
                var xDefStatmentRule = lRules.Where(r => r.pbIsShpStatusPropagationRule == false).FirstOrDefault();
                // xDefOrderStatment comes from the first rule that is not a propagation rule. It
                // is the fallback leading entry in the uniform-status branch, so that rule and its
                // default code must exist in the configuration.
                CStatusCode xDefOrderStatment = CStatusCode.pdicShipmentStatusCodes[xDefStatmentRule.ps4DefaultStatusCode];

                // Is only one unit or only single order shown
                bool statementLastsOnUnit = false;

                if (pxlOrder.Count() > 0)
                {
                

                // isSingle turns true as soon as a package unit's latest status code differs from
                // the first unit's, which means the units do not share one status;
                // currentStatusCode holds the first unit's latest code.
                bool isSingle = false;
                string currentStatusCode = "";
                // i counts package units across all orders, not per order, so only the very first
                // unit of the first order sets currentStatusCode.
                int i = 1;
                foreach (COrder lOrder in pxlOrder)
                {
                    
                    foreach (CPackageUnit pu in lOrder.pxlPackageUnits)
                    {
                        // First check only
                        if (i == 1)
                        {
                            if (pu.pbStatusExists)
                            {
                                currentStatusCode = pu.pxlStatus.LastOrDefault().ps4StatusCode;
                                // True only when the first unit has a status and its order has
                                // exactly one unit. For example, an order with one unit that has a
                                // status gives true; an order with three units gives false even if
                                // all three agree.
                                if (lOrder.pxlPackageUnits.Count() == 1) { statementLastsOnUnit = true; }
                            }
                        }
                        else
                        {
                            if (pu.pbStatusExists)
                            {
                                // Example: the first unit's last code is A, the second is A and
                                // the third is B. The third comparison sets isSingle, and both
                                // loops stop.
                                if (!pu.pxlStatus.LastOrDefault().ps4StatusCode.Equals(currentStatusCode)) isSingle = true;
                            }
                            else
                            {
                                // A unit without a status never counts as a mismatch.
                                isSingle = false;
                            }
                        }
                        i++;
                        // Breaking here and again after the inner loop ends the scan at the first
                        // mismatch; later units are not looked at.
                        if (isSingle) break;

                    }
                    if (isSingle) break;
                }
                    if (isSingle)
                    {
                        // With differing unit statuses, the state machine result goes in first and
                        // the logistics codes second. Keying by ps4StatusCode drops later
                        // duplicates, so a code present in both keeps the state machine's
                        // instance.
                        List<CStatusCode> mergedCodeList = SetCustomerShipmentStatusNew(lRules, logisticsinfoStatusCodeList, lTypeStatmentKey);
                        // fill complete dropdown box
                        Dictionary<string, CStatusCode> statusCodesMerged = new Dictionary<string, CStatusCode>();
                        foreach (CStatusCode item in mergedCodeList)
                        {
                            if (!statusCodesMerged.ContainsKey(item.ps4StatusCode))
                            {
                                statusCodesMerged.Add(item.ps4StatusCode, item);
                            }
                        }
                        foreach (CStatusCode item in logisticsinfoStatusCodeList)
                        {
                            if (!statusCodesMerged.ContainsKey(item.ps4StatusCode))
                            {
                                statusCodesMerged.Add(item.ps4StatusCode, item);
                            }
                        }

                        // pSortedPack takes the entries in the dictionary's enumeration order and
                        // is the list the grouping step below turns into dropdown entries.
                        pSortedPack = new List<CStatusCode>();
                        foreach (KeyValuePair<string, CStatusCode> kp in statusCodesMerged)
                        {
                            pSortedPack.Add(kp.Value);
                        }

                    }
                    else // all units with the same status, allow only every default
                    {
                        // In this branch the dictionary is filled in three stages. First comes one
                        // leading code for the current state, then the first code of each
                        // propagation rule, then the codes the first rule allows for the order
                        // type.
                        List<CStatusCode> statusCodes = new List<CStatusCode>();

                        List <CStatusCodeRule> statusCodeitemsToUse = lRules.Where(p => p.pbIsShpStatusPropagationRule == true).ToList();
                        List<CStatusCode> allowedStatusCodes = new List<CStatusCode>();

                        // itemtoUse is the first rule of any kind, not the non-propagation default
                        // rule; with no rules, allowedStatusCodes stays empty.
                        CStatusCodeRule itemtoUse = lRules.FirstOrDefault();

                        // first find all status codes, that are allowed in statusrules due to statestatus
                        if (itemtoUse != null)
                        {
                            allowedStatusCodes = itemtoUse.pxlAvailableShpStatusCodesForType(lTypeStatmentKey);
                        }
                        

                        // if we use statuscode propagation, use the neccesary statuscodes also
                        if (statusCodeitemsToUse != null)
                        {
                            // we have definded overrides
                            foreach (CStatusCodeRule statusCodeitemtoUse in statusCodeitemsToUse)
                            {
                                // Only the first available code of each propagation rule is used;
                                // a rule yielding none adds nothing.
                                CStatusCode toAdd = statusCodeitemtoUse.pxlAvailableShpStatusCodesForType(lTypeStatmentKey).FirstOrDefault();
                                if (toAdd != null)
                                {
                                    statusCodes.Add(toAdd);
                                }
                                
                            }
                        }
                        
                        
                        // fill complete dropdown box
                        Dictionary<string, CStatusCode> statusCodesMerged = new Dictionary<string, CStatusCode>();

                        // The code added here is the dictionary's first entry and so heads
                        // pSortedPack. Example: a single unit whose latest code is A, with a rule
                        // listing A in pxlPUStatusCode, puts that rule's first available code
                        // first. With no matching rule, or no available code, the default goes
                        // first.
                        try
                        {
                            // last statuscode allowed by config, if not we will take the default value
                            if (statementLastsOnUnit)
                            {
                                // find matching statuscode to last statecode
                                CStatusCode lastStatementKey = null;
                                // Rules are searched by the unit's code in pxlPUStatusCode; when
                                // several rules list it, the first one wins.
                                CStatusCodeRule psLastStatementKeyRule =
                                    lRules.Where(r => r.pxlPUStatusCode.Contains(currentStatusCode)).FirstOrDefault();
                                // if could be found
                                if (psLastStatementKeyRule != null)
                                {
                                    // can the last statecode be used in this order?
                                    lastStatementKey = psLastStatementKeyRule.pxlAvailableShpStatusCodesForType(lTypeStatmentKey).FirstOrDefault();
                                    if (lastStatementKey != null)
                                    {
                                        statusCodesMerged.Add(lastStatementKey.ps4StatusCode, lastStatementKey);
                                    }
                                    // we go with the default
                                    else
                                    {
                                        statusCodesMerged.Add(xDefOrderStatment.ps4StatusCode, xDefOrderStatment);
                                    }
                                }
                                else
                                {
                                    statusCodesMerged.Add(xDefOrderStatment.ps4StatusCode, xDefOrderStatment);
                                }
                                
                            }
                            // Is there a staterule that matches the last order status use this
                            else if (lOrderStatmentCode != null)
                            {
                                // Without a single-unit status, the order's own last state code
                                // leads.
                                statusCodesMerged.Add(lOrderStatmentCode.ps4StatusCode, lOrderStatmentCode);
                            }
                            else
                            {
                                statusCodesMerged.Add(xDefOrderStatment.ps4StatusCode, xDefOrderStatment);
                            }
                        }
                        catch (Exception)
                        {
                            // Any exception in the try block is logged and the default code is put
                            // in its place. The dictionary is still empty here, because every
                            // branch adds its entry as its last step, so this Add does not clash
                            // with an existing key.
                            Logging.AddMessage(new LogMessage(Logging.LogLevel.error, "Exception while filling status combo (miss configuration noob)!!!"));
                            statusCodesMerged.Add(xDefOrderStatment.ps4StatusCode, xDefOrderStatment);
                        }

                        // Codes already present keep their earlier position; these later stages
                        // only add new keys.
                        foreach (CStatusCode lto in statusCodes)
                        {
                            if (!statusCodesMerged.ContainsKey(lto.ps4StatusCode))
                            {
                                statusCodesMerged.Add(lto.ps4StatusCode, lto);
                            }
                        }
                        
                        // The first rule's allowed codes come last, so they appear after the
                        // current-state and propagation codes.
                        foreach (CStatusCode item in allowedStatusCodes)
                        {
                            if (!statusCodesMerged.ContainsKey(item.ps4StatusCode))
                            {
                                statusCodesMerged.Add(item.ps4StatusCode, item);
                            }
                        }
                        
                        // Same conversion as in the differing-status branch: enumeration order of
                        // the merged dictionary becomes the dropdown order.
                        pSortedPack = new List<CStatusCode>();
                        foreach (KeyValuePair<string, CStatusCode> kp in statusCodesMerged)
                        {
                            pSortedPack.Add(kp.Value);
                        }

                    }
                }
                }
                else // no status propagation, fill all codes
                {
                    // Without propagation the logistics codes are gathered here, because the
                    // gathering above runs only inside the propagation branch.
                    foreach (var entry in CStatusCode.pdicShipmentStatusCodes)
                    {
                        if (entry.Value.pxlSpecialMeaning.Contains(lTypeStatmentKey)) {
                            logisticsinfoStatusCodeList.Add(entry.Value); // first add remarks from logistic configuration
                            }
                    }
                    // fill list
                    List<CStatusCode> availableStatusCodesFromStateMachine = SetCustomerShipmentStatusNew(lRules, logisticsinfoStatusCodeList, lTypeStatmentKey);
                    // statusCodesWithRulesMark keeps the rule-derived list, without the logistics
                    // codes, for use outside this method; it is assigned only in this branch.
                    statusCodesWithRulesMark = availableStatusCodesFromStateMachine; // make global
   
                    
                    // fill complete dropdown box
                    Dictionary<string, CStatusCode> statusCodes = new Dictionary<string, CStatusCode>();
                    // As above, state machine codes come first and logistics codes only fill in
                    // keys not yet present.
                    foreach (CStatusCode item in availableStatusCodesFromStateMachine)
                    {
                        if (!statusCodes.ContainsKey(item.ps4StatusCode))
                        {
                            statusCodes.Add(item.ps4StatusCode, item);
                        }
                    }
                    foreach (CStatusCode item in logisticsinfoStatusCodeList)
                    {
                        if (!statusCodes.ContainsKey(item.ps4StatusCode))
                        {
                            statusCodes.Add(item.ps4StatusCode, item);
                        }
                    }

                    pSortedPack = new List<CStatusCode>();
                    foreach (KeyValuePair<string, CStatusCode> kp in statusCodes)
                    {
                        pSortedPack.Add(kp.Value);
                    }
                }

                Dictionary<string, CPIStatusCode> xlCodeAndPI = null;

                string string_useAlternativeCodeGroups = "";
                // A missing key or a null value leaves the string empty, which selects the plain
                // grouping.
                if (generalSetting.pdxlMultiSetting.ContainsKey("ShowStatusCodeTextInput"))
                {
                    generalSetting.pdxlMultiSetting.TryGetValue("ShowStatusCodeTextInput", out string_useAlternativeCodeGroups);
                }
                // when Multisetting key use ShowStatusCodeTextInput is set to "1"
                if (!String.IsNullOrEmpty(string_useAlternativeCodeGroups) && string_useAlternativeCodeGroups == "1")
                {
                    // Only the exact value "1" switches to the text variant of the grouping; any
                    // other value, such as "true", uses GetStatusCodeGroupDict.
                    xlCodeAndPI = StatusCodeGroup.GetStatusCodeGroupDictForText(pSortedPack);
                }
                else
                {
                    // Generate Spinner wih Index and DisplayText from status code info list
                    xlCodeAndPI = StatusCodeGroup.GetStatusCodeGroupDict(pSortedPack);
                }

                // If single order and status is set, set default to current status
                if (pSingleOrder != null)
                {
                    // For a single order, the starting key comes from its own last non-customer
                    // status; an empty or null status list gives "-1".
                    if (pSingleOrder.pxlStatus != null && pSingleOrder.pxlStatus.Count > 0)
                    {
                        CStatus lli = pSingleOrder.pxlStatus.Where(c => c.peStatusType != CStatus.EStatusType.CustomerStatus).LastOrDefault();
                        if (lli != null)
                        {
                            // When the last status equals the NoFinish code, it is treated like no
                            // status and "-1" is passed. When NoFinish returns null, the last
                            // status code is passed as it is.
                            CStatusCode consideredNoFinishCode = CStatusCode.NoFinish();
                            if (consideredNoFinishCode != null)
                            {
                                if (lli.ps4StatusCode == consideredNoFinishCode.ps4StatusCode)
                                {
                                    // Each Fill call drops entries keyed "-1" and turns each
                                    // remaining group entry into a PISpinnerMultiItem from its
                                    // text, key and pbShowAsRoot flag; only the second argument
                                    // differs between the calls.
                                    Fill(xlCodeAndPI.Where(c => c.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(
                                        Code.Value.psText,
                                        Code.Key,
                                        Code.Value.pbShowAsRoot)).ToList(), "-1");
                                }
                                else
                                {
                                    Fill(xlCodeAndPI.Where(c => c.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(
                                        Code.Value.psText,
                                        Code.Key,
                                        Code.Value.pbShowAsRoot)).ToList(), lli.ps4StatusCode);
                                }
                            }
                            else
                            {
                                Fill(xlCodeAndPI.Where(c => c.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(
                                        Code.Value.psText,
                                        Code.Key,
                                        Code.Value.pbShowAsRoot)).ToList(), lli.ps4StatusCode);
                            }
                            
                        }
                        else
                        {
                            Fill(xlCodeAndPI.Where(c => c.Key != "-1")
                                .Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText, Code.Key, Code.Value.pbShowAsRoot)).ToList(), "-1");
                        }
                    }
                    else
                    {
                        Fill(xlCodeAndPI.Where(c => c.Key != "-1")
                            .Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText, Code.Key, Code.Value.pbShowAsRoot)).ToList(), "-1");
                    }
                }
                else if (pxlOrder != null)
                {
                    // These tests look at all orders, but the starting key is then read from the
                    // first order's statuses only.
                    if (pxlOrder.Any(o => o.pxlStatus != null))
                    {
                        if (pxlOrder.Any(o => o.pxlStatus.Count > 0)) // if there exists an order status to set current
                        {
                            CStatus lastSM = pxlOrder.FirstOrDefault().pxlStatus
                                                     .Where(c => c.peStatusType != CStatus.EStatusType.CustomerStatus)
                                                     .LastOrDefault();

                            if (lastSM != null)
                            {
                                CStatusCode consideredNoFinishCode = CStatusCode.NoFinish();
                                
                                if (consideredNoFinishCode != null)
                                {
                                    // Same NoFinish rule as for a single order: that code yields
                                    // "-1" instead of itself.
                                    if (lastSM.ps4StatusCode == consideredNoFinishCode.ps4StatusCode)
                                    {
                                        Fill(xlCodeAndPI.Where(c => c.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(
                                            Code.Value.psText,
                                            Code.Key,
                                            Code.Value.pbShowAsRoot)).ToList(), "-1");
                                    }
                                    else
                                    {
                                        Fill(xlCodeAndPI.Where(c => c.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(
                                            Code.Value.psText,
                                            Code.Key,
                                            Code.Value.pbShowAsRoot)).ToList(), lastSM.ps4StatusCode);
                                    }
                                }
                                else
                                {
                                    Fill(xlCodeAndPI.Where(c => c.Key != "-1").Select(Code => new PISpinnerMultiItem<string>(
                                            Code.Value.psText,
                                            Code.Key,
                                            Code.Value.pbShowAsRoot)).ToList(), lastSM.ps4StatusCode);
                                }
                                
                            }
                            else // no current order status, indication that no status Change will be made
                            {
                                Fill(xlCodeAndPI.Where(c => c.Key != "-1")
                                    .Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText,
                                                                                   Code.Key,
                                                                                   Code.Value.pbShowAsRoot)).ToList(), "-1");
                            }
                        }
                        else
                        {
                            Fill(xlCodeAndPI.Where(c => c.Key != "-1")
                                .Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText,
                                                                               Code.Key,
                                                                               Code.Value.pbShowAsRoot)).ToList(), "-1");
                        }
                    }
                    else // no last changes to show found
                    {
                        CStatus killIndex = pxlOrder.FirstOrDefault().pxlStatus
                                                            .Where(c => c.peStatusType != CStatus.EStatusType.CustomerStatus)
                                                            .LastOrDefault();
                        // When found, the last non-customer status code of the first order is
                        // passed as the starting key; otherwise "-1" is passed.
                        if (killIndex != null)
                        {
                            Fill(xlCodeAndPI.Where(c => c.Key != "-1")
                                .Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText, 
                                                                               Code.Key, 
                                                                               Code.Value.pbShowAsRoot)).ToList(), killIndex.ps4StatusCode);
                        }
                        else
                        {
                            Fill(xlCodeAndPI.Where(c => c.Key != "-1")
                                .Select(Code => new PISpinnerMultiItem<string>(Code.Value.psText,
                                                                               Code.Key,
                                                                               Code.Value.pbShowAsRoot)).ToList(), "-1");
                        }
                    }
                }

                // The full dictionary, including any "-1" entry that Fill did not receive, is
                // stored in the static MultiSpinner.statusCodesDict after Fill has run.
                MultiSpinner.statusCodesDict = xlCodeAndPI;
            }
        }
    }
}
