/*
 * Builds the list of status codes offered in the order-detail status spinner cmbState. Which codes
 * it offers depends on the order type of the last loaded order, the application mode and the
 * shipment-status-propagation setting. Pickup orders get codes tied to "pick", taken from pickup
 * rules and the shipment code table. Other orders get codes tied to "ship", merged with
 * rule-derived codes and, when propagation is on, with a code chosen from package-unit or order
 * status history. Rules are read under CSQL.LockDb(). In pickup-sheet mode the customer status
 * codes replace any computed list, and with no loaded orders the spinner is left unchanged.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using Fennenix.Mobil.BaseLib;
using DatabaseLib;
using GUILayer;
using Android;
using SQLite;

namespace DalsaTor
{
    public partial class frmOrderDetail : FormWithHeader
    {
        /// <summary>
        /// Must run after pxlOrder and setting are populated, because both are read here. Each path
        /// that fills the spinner calls cmbState.Fill exactly once and then leaves the method.
        /// </summary>
        public void FillStatusCmb()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Info, "Fill status dropdown box"));

            #region FILL STATUS DROPDOWNBOX

            // With a null or empty order list nothing below runs, so cmbState keeps whatever items
            // it already had.
            if (pxlOrder != null && pxlOrder.Count() != 0)
            {
                // The last order in pxlOrder decides between the pickup and delivery lists, while
                // the delivery branch later reads status history from the first order.
                if (pxlOrder.LastOrDefault().peOrderType == COrder.EOrderType.Pickup)
                {
                    // In pickup-sheet mode no rules are consulted at all. The spinner simply shows
                    // every customer status code except the "-1" entry.
                    if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                    {
                        cmbState.Fill(
                                CStatusCode.pDicCustomerStatusCodes
                            .Where(c => c.Key != "-1")
                            .Select(Code => new PISpinnerAdvancedItem<String>
                            (
                                Code.Value.psDescription,
                                Code.Key)
                            ).ToList()
                            );
                        return;
                    }

                    // Holds the Pickup-type rules. The list is filled only inside the lock below,
                    // so any later edit to it has to stay within that scope.
                    List<CStatusCodeRule> xlRules = null;
                    // Collects four-character status codes in insertion order. The Contains checks
                    // below keep each code only once.
                    List<string> xlAvailablePickUpForPickup = new List<string>();

                    // The lock is held only for the table query. Materializing with ToList inside
                    // the using block means later iteration does not touch the locked connection.
                    using (CSQL.LockDb())
                        xlRules = CSQL.pDBLocked.Table<CStatusCodeRule>()
                            .Where(Code => Code.peEType == CStatusCodeRule.EType.Pickup).ToList();

                    // The two branches differ only in which pickup rules contribute: with
                    // propagation on, only rules flagged as propagation rules are used; with it
                    // off, every pickup rule is used.
                    if (setting.pbShpStatusPropagation)
                    {
                        foreach (CStatusCodeRule r in xlRules.Where(r => r.pbIsShpStatusPropagationRule).ToList())
                        {
                            // Adds the "pick" codes each rule offers, skipping codes already
                            // present, so the order of first appearance is kept.
                            foreach (CStatusCode code in r.pxlAvailableShpStatusCodesForType("pick"))
                            {
                                if (!xlAvailablePickUpForPickup.Contains(code.ps4StatusCode))
                                {
                                    xlAvailablePickUpForPickup.Add(code.ps4StatusCode);
                                }
                            }
                        }
                        // Also adds every shipment status code whose special meaning includes
                        // "pick", even if no rule lists it.
                        foreach (KeyValuePair<string, CStatusCode> element in CStatusCode.pdicShipmentStatusCodes.Where(r => r.Value.pxlSpecialMeaning.Contains("pick")))
                        {
                            if (!xlAvailablePickUpForPickup.Contains(element.Value.ps4StatusCode))
                            {
                                xlAvailablePickUpForPickup.Add(element.Value.ps4StatusCode);
                            }
                        }
                    }
                    else
                    {

                        // Propagation is off, so every Pickup-type rule contributes its "pick"
                        // codes, whether or not it is a propagation rule.
                        foreach (CStatusCodeRule r in xlRules)
                        {
                            foreach (CStatusCode code in r.pxlAvailableShpStatusCodesForType("pick"))
                            {
                                if (!xlAvailablePickUpForPickup.Contains(code.ps4StatusCode))
                                {
                                    xlAvailablePickUpForPickup.Add(code.ps4StatusCode);
                                }
                            }
                        }
                        // Same "pick" special-meaning sweep as in the propagation branch, so the
                        // table-driven codes appear after the rule-driven ones.
                        foreach (KeyValuePair<string, CStatusCode> element in CStatusCode.pdicShipmentStatusCodes.Where(r => r.Value.pxlSpecialMeaning.Contains("pick")))
                        {
                            if (!xlAvailablePickUpForPickup.Contains(element.Value.ps4StatusCode))
                            {
                                xlAvailablePickUpForPickup.Add(element.Value.ps4StatusCode);
                            }
                        }
                    }

                    // Each spinner item pairs the description from pdicShipmentStatusCodes with
                    // the code as its value. The "-1" entry is excluded.
                    cmbState.Fill(
                                    xlAvailablePickUpForPickup
                                    .Where(c => c != "-1")
                                    .Select(Code => new PISpinnerAdvancedItem<String>
                                        (
                                            (CStatusCode.pdicShipmentStatusCodes.TryGetValue(Code)).psDescription,
                                            Code)
                                    ).ToList()
                                );
                    return;
                }

                //Show all delivery status code
                List<CStatusCodeRule> Coderuleforreturn = null;
                // Starts empty. The branches below rebuild it as a code-keyed, de-duplicated list
                // before it fills the spinner.
                List<CStatusCode> xlCustomerStatusCodes = new List<CStatusCode>();
                // Delivery orders use rules typed Shipment or Both. Like the pickup query, it is
                // materialized inside the lock.
                using (CSQL.LockDb())
                    Coderuleforreturn =
                        CSQL.pDBLocked.Table<CStatusCodeRule>().Where(Code => Code.peEType == CStatusCodeRule.EType.Shipment || Code.peEType == CStatusCodeRule.EType.Both).ToList();

                //show all available shipment status codes
                if (setting.pbShpStatusPropagation)
                {
                    // Seeds the candidates with every shipment status code whose special meaning
                    // includes "ship".
                    foreach (KeyValuePair<string, CStatusCode> element in CStatusCode.pdicShipmentStatusCodes)
                    {
                        if (element.Value.pxlSpecialMeaning.Contains("ship"))
                        {
                            xlCustomerStatusCodes.Add(element.Value);
                        }
                    }

                    // Takes the newest status of the first order that is not a customer status.
                    // Its code later becomes the entry chosen when package units agree.
                    CStatus xlStatusOfPickupOrder = pxlOrder.FirstOrDefault()
                                                            .pxlStatus
                                                            .Where(c => c.peStatusType != CStatus.EStatusType.CustomerStatus)
                                                            .LastOrDefault();
                    CStatusCode xlStatusOfPickupOrderCode = null;
                    if (xlStatusOfPickupOrder == null)
                    {
                        xlStatusOfPickupOrderCode = null;
                    }
                    else
                    {
                        xlStatusOfPickupOrderCode = CStatusCode.pdicShipmentStatusCodes[xlStatusOfPickupOrder.ps4StatusCode];
                    }
                    
                    // The first rule that is not a propagation rule provides the fallback default
                    // code. When no such rule exists, xlShipmentStatusCode stays null.
                    CStatusCodeRule xlStatusship = Coderuleforreturn.Where(r => r.pbIsShpStatusPropagationRule == false).FirstOrDefault();

                    CStatusCode xlShipmentStatusCode = xlStatusship == null ? null : CStatusCode.pdicShipmentStatusCodes[xlStatusship.ps4DefaultStatusCode];
                    // Set when the very first package unit has a status and its order contains
                    // exactly one package unit.
                    bool SPecialCase = false;

                    // Scans package units across all orders in sequence. It sets flag as soon as a
                    // unit's latest status differs from the first unit's latest status.
                    if (pxlOrder.Count > 0)
                    {
                        bool flag = false;
                        string CurrentStatusCode = "";
                        // Counts package units across all orders, not per order, so only the first
                        // unit overall reaches the counter == 1 branch.
                        int counter = 1;
                        foreach (var order in pxlOrder)
                        {
                            foreach (var pu in order.pxlPackageUnits)
                            {
                                if (counter == 1)
                                {
                                    if (pu.pbStatusExists)
                                    {
                                        // Records the first unit's latest code. If that unit has
                                        // no status, CurrentStatusCode stays "" and any later unit
                                        // with a status counts as different.
                                        CurrentStatusCode = pu.pxlStatus.LastOrDefault().ps4StatusCode;

                                        if (order.pxlPackageUnits.Count == 1)
                                        {
                                            SPecialCase = true;
                                        }
                                    }
                                }
                                else
                                {
                                    if (pu.pbStatusExists)
                                    {
                                        // Example: units with latest codes A, A, B. The first A is
                                        // stored, the second A matches, B differs, so flag becomes
                                        // true and both loops stop.
                                        if (!pu.pxlStatus.LastOrDefault().ps4StatusCode.Equals(CurrentStatusCode))
                                        {
                                            flag = true;
                                        }
                                    }
                                    else
                                    {
                                        // Only reached while flag is still false, because a true
                                        // flag breaks out immediately. Units without a status
                                        // therefore never end the scan.
                                        flag = false;
                                    }

                                }
                                counter++;

                                if (flag)
                                {
                                    break;
                                }

                            }
                            if (flag)
                            {
                                break;
                            }
                        }

                        // flag means the package units carry mixed statuses. In that case the list
                        // comes from SetCustomerShipmentStatusNew plus the "ship" codes, with no
                        // single chosen code.
                        if (flag)
                        {
                            List<CStatusCode> result;
                            result = SetCustomerShipmentStatusNew(Coderuleforreturn, xlCustomerStatusCodes, "ship");
                            // Keyed by status code, so the first source added wins on duplicates.
                            // Here the helper's result takes precedence over the plain "ship"
                            // codes.
                            Dictionary<string, CStatusCode> dick_help = new Dictionary<string, CStatusCode>();
                            foreach (CStatusCode entry in result)
                            {
                                if (!dick_help.ContainsKey(entry.ps4StatusCode))
                                {
                                    dick_help.Add(entry.ps4StatusCode, entry);
                                }
                            }
                            foreach (CStatusCode entry in xlCustomerStatusCodes)
                            {
                                if (!dick_help.ContainsKey(entry.ps4StatusCode))
                                {
                                    dick_help.Add(entry.ps4StatusCode, entry);
                                }
                            }
                            xlCustomerStatusCodes = new List<CStatusCode>();
                            foreach (KeyValuePair<string, CStatusCode> entry in dick_help)
                            {
                                xlCustomerStatusCodes.Add(entry.Value);
                            }

                        }
                        else
                        {

                            // Uniform or absent package-unit status. The "ship" codes gathered
                            // above are replaced by a chosen entry, plus the first "ship" code of
                            // each propagation rule, plus all "ship" codes of the first rule.
                            List<CStatusCode> xlCustomerStatusCodesForPiecesEvents = new List<CStatusCode>();
                            var xlCustomerStatusCodesForPiecesEventsRules = Coderuleforreturn.Where(p => p.pbIsShpStatusPropagationRule == true).ToList();
                            List<CStatusCode> result = new List<CStatusCode>();

                            // The first Shipment/Both rule, whatever its propagation flag. When no
                            // rules exist, result stays empty.
                            CStatusCodeRule help = Coderuleforreturn.FirstOrDefault();

                            if (help != null)
                            {
                                result = help.pxlAvailableShpStatusCodesForType("ship");
                            }
                            if (xlCustomerStatusCodesForPiecesEventsRules != null)
                            {
                                foreach (var item in xlCustomerStatusCodesForPiecesEventsRules)
                                {
                                    var help2 = item.pxlAvailableShpStatusCodesForType("ship").FirstOrDefault();
                                    if (help2 != null)
                                    {
                                        xlCustomerStatusCodesForPiecesEvents.Add(help2);
                                    }
                                }
                            }


                            Dictionary<string, CStatusCode> dick_help = new Dictionary<string, CStatusCode>();
                            // Adding the chosen entry can fail, for example when
                            // xlShipmentStatusCode is null. The catch logs the error and adds the
                            // default only when it exists, so dick_help may end up without a
                            // chosen entry.
                            try
                            {
                                // For a single-unit order, the chosen entry is the first "ship"
                                // code of the rule whose package-unit codes contain that unit's
                                // status. When that lookup yields nothing, the default code is
                                // used instead.
                                if (SPecialCase)
                                {
                                    CStatusCode xlsecelelem = null;
                                    var xlCstatusrule = Coderuleforreturn.Where(r => r.pxlPUStatusCode.Contains(CurrentStatusCode)).FirstOrDefault();
                                    if (xlCstatusrule != null)
                                    {
                                        xlsecelelem = xlCstatusrule.pxlAvailableShpStatusCodesForType("ship").FirstOrDefault();
                                        if (xlsecelelem != null)
                                        {
                                            dick_help.Add(xlsecelelem.ps4StatusCode, xlsecelelem);
                                        }
                                        else
                                        {
                                            dick_help.Add(xlShipmentStatusCode.ps4StatusCode, xlShipmentStatusCode);
                                        }
                                    }
                                    else
                                    {
                                        dick_help.Add(xlShipmentStatusCode.ps4StatusCode, xlShipmentStatusCode);
                                    }
                                }
                                else
                                {
                                    // Otherwise the first order's latest non-customer status is
                                    // used, falling back to the rule default.
                                    if (xlStatusOfPickupOrderCode != null)
                                    {
                                        dick_help.Add(xlStatusOfPickupOrderCode.ps4StatusCode, xlStatusOfPickupOrderCode);
                                    }
                                    else
                                    {
                                        dick_help.Add(xlShipmentStatusCode.ps4StatusCode, xlShipmentStatusCode);
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception while filling status combo (miss configuration noob)!!!"));
                                if (xlShipmentStatusCode != null)
                                    dick_help.Add(xlShipmentStatusCode.ps4StatusCode, xlShipmentStatusCode);
                            }



                            // The chosen entry was inserted first, so these additions only append
                            // codes not yet present.
                            foreach (var line in xlCustomerStatusCodesForPiecesEvents)
                            {
                                if (!dick_help.ContainsKey(line.ps4StatusCode))
                                {
                                    dick_help.Add(line.ps4StatusCode, line);
                                }
                            }
                            foreach (var line in result)
                            {
                                if (!dick_help.ContainsKey(line.ps4StatusCode))
                                {
                                    dick_help.Add(line.ps4StatusCode, line);
                                }
                            }
                            // The final list keeps dick_help's enumeration order, with the chosen
                            // entry added before the rule-derived codes.
                            xlCustomerStatusCodes = new List<CStatusCode>();

                            foreach (var item in dick_help)
                            {
                                xlCustomerStatusCodes.Add(item.Value);
                            }
                        }
                    }

                }
                else
                {
                    // Propagation off: always uses the helper's merge, matching the mixed-status
                    // path of the propagation branch.
                    foreach (KeyValuePair<string, CStatusCode> element in CStatusCode.pdicShipmentStatusCodes)
                    {
                        if (element.Value.pxlSpecialMeaning.Contains("ship"))
                        {
                            xlCustomerStatusCodes.Add(element.Value);
                        }
                    }
                    // SetCustomerShipmentStatusNew receives the rules, the "ship" candidates and
                    // the "ship" type. Its returned codes are placed ahead of the candidates
                    // during de-duplication.
                    var result = SetCustomerShipmentStatusNew(Coderuleforreturn, xlCustomerStatusCodes, "ship");

                    Dictionary<string, CStatusCode> dick_help = new Dictionary<string, CStatusCode>();
                    foreach (CStatusCode entry in result)
                    {
                        if (!dick_help.ContainsKey(entry.ps4StatusCode))
                        {
                            dick_help.Add(entry.ps4StatusCode, entry);
                        }
                    }
                    foreach (CStatusCode entry in xlCustomerStatusCodes)
                    {
                        if (!dick_help.ContainsKey(entry.ps4StatusCode))
                        {
                            dick_help.Add(entry.ps4StatusCode, entry);
                        }
                    }

                    xlCustomerStatusCodes = new List<CStatusCode>();
                    foreach (var entry in dick_help)
                    {
                        xlCustomerStatusCodes.Add(entry.Value);
                    }

                }

                // Pickup-sheet mode overrides everything computed above for delivery orders, so
                // xlCustomerStatusCodes is not shown in that mode.
                if (CConfig.pCurrent.peAppMode == CConfig.EApplicationMode.PickupSheet)
                {
                    cmbState.Fill(
                                            CStatusCode.pDicCustomerStatusCodes
                                        .Where(c => c.Key != "-1")
                                        .Select(Code => new PISpinnerAdvancedItem<String>
                                        (
                                            Code.Value.psDescription,
                                            Code.Key)
                                        ).ToList()
                    );
                    return;
                }

                // Descriptions are looked up again in pdicShipmentStatusCodes by code rather than
                // taken from the CStatusCode objects in the list.
                cmbState.Fill(
                                xlCustomerStatusCodes
                                .Where(c => c.ps4StatusCode != "-1")
                                .Select(Code => new PISpinnerAdvancedItem<String>
                                (
                                    (CStatusCode.pdicShipmentStatusCodes.TryGetValue(Code.ps4StatusCode)).psDescription,
                                    Code.ps4StatusCode)
                                ).ToList()
                );
            }
            #endregion

            }
    }
}
