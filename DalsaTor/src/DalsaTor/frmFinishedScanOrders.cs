/*
 * Lists every package unit of an order with its latest status, lets the user change a unit's
 * status and choose which units to save, then writes new status records to the database. InitForm
 * wires the controls and, when pOrder is set, fills the header label and builds the list through
 * FillScanList. Clicking a row opens a picker; the chosen code is stored on the row item and the
 * list is rebuilt through UpdateList. The accept button collects the ticked rows, inserts one
 * status record per matched unit, marks the order MISSING when too few units are OK, and finally
 * hands the order to FinishChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using GUILayer;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using System.Drawing;

namespace DalsaTor
{
    public class frmFinishedScanOrders : PIForm
    {
        PILabel lblShipment; //formId: lblShipment
        PIButton btnCancel; //formId: btnCancel
        PIButton btnAccept; //formId:btnAccept
        PIListView lstPackageUnits; //formId: lstPackageUnits
        /// <summary>
        /// Chooses which status history is read and written: loading statuses (CLoadingStatus) when
        /// true, plain statuses (CStatus) when false. FillScanList reads it during InitForm, so it
        /// has to be set before the form initialises.
        /// </summary>
        public bool pbLoadingScan { get; set; }
        /// <summary>
        /// Order whose package units are shown; when it is null at InitForm the label stays unset
        /// and the list stays empty.
        /// </summary>
        public COrder pOrder { get; set; }

        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        public override int FormTag
        {
            get { return 130; }
        }



        public override void InitForm()
        {
            lblShipment = GetControl<PILabel>("lblShipment");
            btnCancel = GetControl<PIButton>("btnCancel");
            btnCancel.Click += delegate { Close(true); };
            btnAccept = GetControl<PIButton>("btnAccept");
            btnAccept.Click += AcceptChanges_Click;
            lstPackageUnits = GetControl<PIListView>("lstPackageUnits");
            // Each row is drawn by CBarcodeFinishAdapter from a CScanResultFinishItem.
            lstPackageUnits.SetAdapterType(typeof(CBarcodeFinishAdapter));
            lstPackageUnits.ItemClicked += lstPackageUnits_ItemClicked;
            if (pOrder != null)
            {
                lblShipment.pHtmlText = pOrder.GetInfoString();
                FillScanList(pOrder);
            }
        }


        public override List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        /// <summary>
        /// Builds a code-to-description map from CStatusCode.pdicPositionStatusCodes and offers it
        /// in a picker; the callback receives the chosen key.
        /// </summary>
        void lstPackageUnits_ItemClicked(PIListViewItem item)
        {
            CScanResultFinishItem clicked = item.pData as CScanResultFinishItem;
            Dictionary<string, string> statusCodes = new Dictionary<string, string>();
            foreach (var sName in CStatusCode.pdicPositionStatusCodes)
            {
                statusCodes.Add(sName.Key, sName.Value.psDescription);
            }
            frmScanResult frmScanResult = new frmScanResult();
            frmScanResult.PickOption(GetRes("OrderScanDetail_SetStatus"), statusCodes, (string i4NewCode) =>
            {
                // "-1" is taken as no choice, so the item keeps its old status.
                if (i4NewCode != "-1")
                {
                    clicked.pi4StatusCode = i4NewCode;
                    // The clicked item is the same object held by the list, so the copied items
                    // already carry the new code; the foreach cast throws if the list holds any
                    // other item type.
                    List<PIListViewItemData> items = item.pParentListView.pDataItems.ToList();
                    List<CScanResultFinishItem> newItems = new List<CScanResultFinishItem>();
                    foreach (CScanResultFinishItem it in items)
                    {
                        newItems.Add(it);
                    }
                    UpdateList(newItems, item.pParentListView);
                }
            });
        }


        /// <summary>
        /// Clears lstPackageUnits and re-adds the given items so every row is filled again; a null
        /// list leaves it cleared.
        /// </summary>
        private void UpdateList(List<CScanResultFinishItem> lItems, PIListView lstBarcodes)
        {
            if (lstPackageUnits != null)
            {
                lstPackageUnits.Clear();
                if (lItems == null)
                {
                    return;
                }

                int i = 0;
                foreach (CScanResultFinishItem status in lItems)
                {
                    lstPackageUnits.Add(status);
                    i++;
                }
                // Height grows by 55 per row, for example 4 items give 220.
                lstPackageUnits.Height = 55 * i;
            }
        }


        public string GetRes(string res)
        {
            PIResourceStrings pir = new PIResourceStrings();
            return pir.GetStringResource(res);
        }
        /// <summary>
        /// Maps "-1" to the section's "0" entry and any other id to section plus id, for example id
        /// "3" with section "Status_" looks up "Status_3".
        /// </summary>
        public string GetResourceFromDict(string id, string section)
        {
            string val = "";
            if (id == "-1")
            {
                val = GetRes(section + "0");
            }
            else
            {
                val = GetRes(section + id);
            }
            return val;
        }

        
        private class CBarcodeFinishAdapter : PIDataAdapter
        {
            public CBarcodeFinishAdapter(PIListView parent)
                : base(parent, "scanloading_listviewitem")
            {
            }

            /// <summary>
            /// Fills one row: the barcode, the status description found by using the item's code as
            /// a key in pdicPositionStatusCodes, and the check box from pbChecked.
            /// </summary>
            public override void FillRow(int i4Position, PIListViewItem row)
            {
                CScanResultFinishItem item = (row.pData as CScanResultFinishItem);
                var lblBarcode = row.GetControl<PILabel>("lblBarcode");
                var lblStatus = row.GetControl<PILabel>("lblStatus");
                var chkSelected = row.GetControl<PICheckBox>("chkSelected");

                lblBarcode.pText = item.psBarcode;
                string sStatusText = "";
                sStatusText = CStatusCode.pdicPositionStatusCodes[item.pi4StatusCode].psDescription;
                lblStatus.pText = GetRes("OrderScanDetail_Status") + " " + sStatusText;
                // Green marks the OK status; every other code, including unknown ones, shows red.
                if (item.pi4StatusCode == CStatusCode.pi4PackageUnitStatusOk)
                {
                    lblStatus.pColor = Color.Green;
                }
                else
                {
                    lblStatus.pColor = Color.Red;
                }
                chkSelected.pChecked = item.pbChecked;
                // Attaching the handler only when row.pbNew avoids a second handler each time the
                // same row is filled again; it reads row.pData at click time, so it updates the
                // item the row holds at that moment.
                if (row.pbNew)
                {
                    chkSelected.Click += (a, b) =>
                    {
                       (row.pData as CScanResultFinishItem).pbChecked = chkSelected.pChecked;
                    };
                }
            }

            /// <summary>
            /// Orange background for a ticked item, white otherwise.
            /// </summary>
            static void SetCheckColor(PIListViewItem lvi)
            {
                if ((lvi.pData as CScanResultFinishItem).pbChecked)
                {
                    lvi.SetBackgroundColor(Color.Orange);
                }
                else
                {
                    lvi.SetBackgroundColor(Color.White);
                }
            }


            public string GetRes(string res)
            {
                PIResourceStrings pir = new PIResourceStrings();
                return pir.GetStringResource(res);
            }
            public string GetResourceFromDict(string id, string section)
            {
                string val = "";
                if (id == "-1")
                {
                    val = GetRes(section + "0");
                }
                else
                {
                    val = GetRes(section + id);
                }
                return val;
            }
        }


        /// <summary>
        /// Receives pOrder at the end of AcceptChanges_Click, after the records are saved.
        /// </summary>
        public Action<COrder> FinishChanges;
        /// <summary>
        /// Both branches run the same steps and differ only in the record type, chosen by
        /// pbLoadingScan.
        /// </summary>
        void AcceptChanges_Click(object sender, EventArgs e)
        {
            if (pbLoadingScan)
            {
                List<CLoadingStatus> lStatus = new List<CLoadingStatus>();
                List<CScanResultFinishItem> lItems = new List<CScanResultFinishItem>();
                // Items are read back from the adapter, so status changes from the picker and
                // check box clicks are included.
                for (int i = 0; i < lstPackageUnits.pAdapter.Count; i++)
                {
                    lItems.Add(lstPackageUnits.pAdapter.GetItem(i) as CScanResultFinishItem);
                }
                if (lItems.Count > 0)
                {
                    int nCorrectScanned = 0;
                    // Only ticked rows produce records; an unticked row is not saved and does not
                    // count as OK even if its status is OK.
                    foreach (CScanResultFinishItem resultItem in lItems.Where(it => it.pbChecked == true))
                    {
                        CLoadingStatus csTmp = new CLoadingStatus();

                        // The first unit with the same barcode gives the record its pi4PUOId; a
                        // row with no matching unit is skipped.
                        CPackageUnit tmpPU = pOrder.pxlPackageUnits.Where(tpu => tpu.psBarcode == resultItem.psBarcode).FirstOrDefault();
                        if (tmpPU != null)
                        {
                            csTmp.pi4PUOId = tmpPU.pi4OId;
                            if (resultItem.pi4StatusCode == CStatusCode.pi4PackageUnitStatusOk)
                            {
                                nCorrectScanned++;
                            }
                            csTmp.pxtCreatedOn = DateTime.Now;
                            csTmp.ps4StatusCode = resultItem.pi4StatusCode;
                            lStatus.Add(csTmp);
                        }
                    }
                    // Example: an order with 5 units where 4 ticked rows are OK and one row is
                    // unticked gives 4, which differs from 5, so the order is set to MISSING and
                    // updated.
                    if (nCorrectScanned != pOrder.pxlPackageUnits.Count)
                    {
                        pOrder.peOrderViewType = COrder.EOrderViewType.MISSING;
                        using (var x = CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Update(pOrder);
                        }
                    }
                }
                // Runs even when nothing was collected, so an empty list may be inserted.
                using (var x = CSQL.LockDb())
                {
                    CSQL.pDBLocked.InsertAll(lStatus, true);
                }
            }
            else
            {
                // Same steps as the loading branch, but it writes CStatus records instead.
                List<CStatus> lStatus = new List<CStatus>();
                List<CScanResultFinishItem> lItems = new List<CScanResultFinishItem>();
                for (int i = 0; i < lstPackageUnits.pAdapter.Count; i++)
                {
                    lItems.Add(lstPackageUnits.pAdapter.GetItem(i) as CScanResultFinishItem);
                }
                if (lItems.Count > 0)
                {
                    int nCorrectScanned = 0;
                    foreach (CScanResultFinishItem resultItem in lItems.Where(it => it.pbChecked == true))
                    {
                        CStatus csTmp = new CStatus();

                        CPackageUnit tmpPU = pOrder.pxlPackageUnits.Where(tpu => tpu.psBarcode == resultItem.psBarcode).FirstOrDefault();
                        if (tmpPU != null)
                        {
                            csTmp.pi4PUOId = tmpPU.pi4OId;
                            if (resultItem.pi4StatusCode == CStatusCode.pi4PackageUnitStatusOk)
                            {
                                nCorrectScanned++;
                            }
                            csTmp.pxtCreatedOn = DateTime.Now;
                            csTmp.ps4StatusCode = resultItem.pi4StatusCode;
                            lStatus.Add(csTmp);
                        }
                    }
                    if (nCorrectScanned != pOrder.pxlPackageUnits.Count)
                    {
                        pOrder.peOrderViewType = COrder.EOrderViewType.MISSING;
                        using (var x = CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Update(pOrder);
                        }
                    }
                }
                using (var x = CSQL.LockDb())
                {
                    CSQL.pDBLocked.InsertAll(lStatus, true);
                }
            }
            // Called after both branches, whether or not any record was created.
            FinishChanges(pOrder);
        }

        /// <summary>
        /// Row data for the list. The status code is held as a string, and the picker and the
        /// adapter use it as a dictionary key.
        /// </summary>
        private class CScanResultFinishItem : PIListViewItemData
        {
            public string psBarcode { get; set; }
            public string pi4StatusCode { get; set; }
            public bool pbChecked { get; set; }
            public CScanResultFinishItem(string sBarcode, string i4StatusCode, bool bSave)
            {
                psBarcode = sBarcode;
                pi4StatusCode = i4StatusCode;
                pbChecked = bSave;
            }
        }


        /// <summary>
        /// Adds one ticked row per package unit of the order, in the order's own unit order.
        /// </summary>
        private void FillScanList(COrder mpOrder)
        {
            foreach (CPackageUnit tmpPU in mpOrder.pxlPackageUnits)
            {
                string ti4StatusCodeNr = "-1";
                if (pbLoadingScan)
                {
                    // LastOrDefault takes the latest loading status; a unit with no history starts
                    // as OK, so the initial "-1" is always replaced.
                    CLoadingStatus status = tmpPU.pxlLoadingStatus.LastOrDefault();
                    if (status != null)
                    {
                        ti4StatusCodeNr = status.ps4StatusCode;
                    }
                    else
                    {
                        ti4StatusCodeNr = CStatusCode.pi4PackageUnitStatusOk;
                    }
                    lstPackageUnits.Add(new CScanResultFinishItem(tmpPU.psBarcode, ti4StatusCodeNr, true));
                }
                else
                {
                    // Same rule for the plain status history: the last entry, or OK when there is
                    // none.
                    CStatus status = tmpPU.pxlStatus.LastOrDefault();
                    if (status != null)
                    {
                        ti4StatusCodeNr = status.ps4StatusCode;
                    }
                    else
                    {
                        ti4StatusCodeNr = CStatusCode.pi4PackageUnitStatusOk;
                    }
                    lstPackageUnits.Add(new CScanResultFinishItem(tmpPU.psBarcode, ti4StatusCodeNr, true));
                }
            }
        }
    }
}
