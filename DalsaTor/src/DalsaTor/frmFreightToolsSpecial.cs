/*
 * Shows the load-equipment counts of one or more orders in an editable list, merging entries of
 * the same type into single rows. InitForm picks one of two list controls by customer setting,
 * marks everything read-only if any order is read-only, and then fills that list from
 * lsPackageItemValues plus the manually added package items stored in SQLite for the first order.
 * The add button opens frmAddFreightTool with the same value list and a callback that closes it
 * and refills the list. SetpackageItemValues reads the displayed rows back into
 * lsPackageItemValues. The nested PackageItem adapter binds one PackageItemValues to the controls
 * of a list row.
 */
using Android.OS;
using DatabaseLib;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SQLite;

namespace DalsaTor
{
    /// <summary>
    /// Form that shows and edits the package (load equipment) rows of the orders in pOrder.
    /// </summary>
    public class frmFreightToolsSpecial : PIForm
    {
        public PITextBox txtComment;
        PIButton btnCancel;
        PIButton btnAddFreightTool;
        PILabel lblHeaderTitle;
        public PIButton btnSave;
        PILayoutList lstPackage;
        /// <summary>
        /// Only one of lstPackage and lstPackageObvovio is created in InitForm, depending on the
        /// customer setting; the other stays null, and SetpackageItemValues relies on that to know
        /// which list to read.
        /// </summary>
        PILayoutListObvovio lstPackageObvovio;
        /// <summary>
        /// Set to true only by the cancel button, just before the form closes.
        /// </summary>
        public bool isNormalClosing;
        /// <summary>
        /// Input to the fill methods and output of SetpackageItemValues; when null, the fill
        /// methods leave the list empty. The same list object is handed to the add form.
        /// </summary>
        public List<PackageItemValues> lsPackageItemValues;
        /// <summary>
        /// Kept so AddFreightAction can close the add form it opened.
        /// </summary>
        frmAddFreightTool addFreight;

        public override int FormTag
        {
            get
            {
                return 129;
            }
        }

        /// <summary>
        /// Orders shown by this form; any read-only order locks the rows, and only the first order
        /// is used for the add form and the database query.
        /// </summary>
        public List<COrder> pOrder { get; set; }

        public override void InitForm()
        {
            // Looks up the named controls of the layout and wires their handlers before any
            // filling, since the fill methods use the list controls.
            lblHeaderTitle = GetControl<PILabel>("lblHeaderTitle");
            lblHeaderTitle.pLocalizeText = "Packagel_LoadEquipLabel";

            btnCancel = GetControl<PIButton>("btnCancelPackage");
            btnCancel.Click += btnCancel_Click;
            btnSave = GetControl<PIButton>("btnSavePackage");
            btnAddFreightTool = GetControl<PIButton>("btnAddFreightTool");

            // The OBVOVIO layout uses its own list control and hides the add button, so
            // btnAddFreightTool_Click is never wired up for it.
            if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
            {
                lstPackageObvovio = GetControl<PILayoutListObvovio>("packagelist");
                lstPackageObvovio.InitLayout("package_item_obvovio");
                btnAddFreightTool.pbVisible = false;
            }
            else
            {
                btnAddFreightTool.pbVisible = true;
                btnAddFreightTool.Click += btnAddFreightTool_Click;
                lstPackage = GetControl<PILayoutList>("packagelist");
                lstPackage.InitLayout("package_item");
            }

            // Becomes true as soon as one order has pbReadOnly set; the loop stops at that order.
            // With pOrder null it stays false.
            bool rOnly = false;
            if (pOrder != null)
            {
                foreach (COrder item in pOrder)
                {
                    if (item.pbReadOnly)
                    {
                        rOnly = item.pbReadOnly;
                        break;
                    }
                }
            }

            // Only the add button is disabled here; the rows themselves are locked through the
            // rOnly flag passed into each DataItem by the fill methods.
            if (rOnly)
            {
                btnAddFreightTool.pbEnabled = false;
            }

            // Uses the same test as above, so the fill method always matches the list control that
            // was created.
            if (Application.peCustomerSetting == Application.ECustomerSetting.OBVOVIO)
            {
                FillListObvovio(rOnly);
            }
            else
            {
                FillList(rOnly);
            }
        }

        /// <summary>
        /// Gives the base form the application-wide worker thread list.
        /// </summary>
        public override List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        /// <summary>
        /// Gives the base form the application-wide thread list.
        /// </summary>
        public override List<System.Threading.Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        /// <summary>
        /// Opens the add form; it needs pOrder to be set, and with an empty pOrder the add form
        /// gets a null order.
        /// </summary>
        private void btnAddFreightTool_Click(object sender, EventArgs e)
        {
            addFreight = (frmAddFreightTool)CreateForm(typeof(frmAddFreightTool));
            addFreight.pOrder = pOrder.FirstOrDefault();
            // Callback that the add form invokes; it closes the add form and refills this form's
            // list.
            addFreight.pAddAction = AddFreightAction;
            // The reference is passed, not a copy, so the add form and this form share one list
            // object.
            addFreight.lsPackageItemValues = lsPackageItemValues;
            addFreight.Show();
        }

        /// <summary>
        /// Runs only while addFreight is set, i.e. after the add button has been used at least
        /// once.
        /// </summary>
        private void AddFreightAction()
        {
            if (addFreight != null)
            {
                addFreight.Close();
                // Only the non-OBVOVIO list is refilled, since the add button is available only
                // in that layout.
                FillList(false);
            }
        }

        // Get ressource from resourceString-class
        public string GetRes(string res)
        {
            // A new resource helper is created for each lookup.
            PIResourceStrings resStrings = new PIResourceStrings();
            return resStrings.GetStringResource(res);
        }

        /// <summary>
        /// Rebuilds lsPackageItemValues from the rows currently displayed, keeping only rows whose
        /// type is in CStorageMean.changeableStorageMeans, so rows of any other type are dropped.
        /// The OBVOVIO list is checked first.
        /// </summary>
        public void SetpackageItemValues()
        {
            List<PackageItemValues> tmpValues = new List<PackageItemValues>();
            if (lstPackageObvovio != null)
            {
                foreach (DataItem item in lstPackageObvovio.dataItems)
                {
                    if (CStorageMean.changeableStorageMeans.Contains(item.pTyp))
                    {
                        tmpValues.Add(new PackageItemValues(item.pTyp, item.pAnzahl, item.pZurueck,item.pNichtTausch,item.pi4ServerOId, item.psRegType, item.pTauschStatus, item.psComment));
                    }
                }
            }
            else if (lstPackage != null)
            {
                foreach (DataItem item in lstPackage.dataItems)
                {
                    if (CStorageMean.changeableStorageMeans.Contains(item.pTyp))
                    {
                        tmpValues.Add(new PackageItemValues(item.pTyp, item.pAnzahl, item.pZurueck, item.pNichtTausch, item.pi4ServerOId, item.psRegType, item.pTauschStatus, item.psComment));
                    }
                }
            }
            
            // Clear empties the old list object before the field is pointed at the new list, so
            // any other holder of the old reference, such as the add form, is left with an empty
            // list rather than the new values.
            lsPackageItemValues.Clear();
            lsPackageItemValues = tmpValues;
        }

        /// <summary>
        /// Rebuilds lstPackageObvovio from lsPackageItemValues. Entries are sorted by type and
        /// adjacent entries of one type are summed into one row. Only entries with psRegType "man"
        /// or with a changeable type are used; all others are skipped. Afterwards, the manually
        /// added package items of the first order are appended from the database as separate rows.
        /// </summary>
        private void FillListObvovio(bool rOnly)
        {
            // Maps each status code key to its description; every row gets this map.
            Dictionary<String, CStatusCode> peDicCodes = CStatusCode.pdicPackageStatusCodes;
            Dictionary<String, String> statusCodes = new Dictionary<string, string>();

            foreach (KeyValuePair<String, CStatusCode> state in peDicCodes)
            {
                statusCodes.Add(state.Key, state.Value.psDescription);
            }

            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Fill package list"));

            // The rows on screen are copied before Clear, so that the merge below can still find
            // them by pi4ServerOId and reuse or read their edited values.
            List<DataItem> tmp = new List<DataItem>();
            foreach (DataItem item in lstPackageObvovio.dataItems)
            {
                tmp.Add(item);
            }

            lstPackageObvovio.Clear();

            // When lsPackageItemValues is null, the list stays empty and the database items are
            // not added either, since that query is inside this block.
            if (lsPackageItemValues != null)
            {
                // An empty type means no group has started yet; itm is the row being accumulated
                // for the current type.
                string type = "";
                DataItem itm = null;
                // Sorting by pTyp puts entries of the same type next to each other, so a group is
                // finished as soon as an entry with a different type appears.
                foreach (var item in lsPackageItemValues.OrderBy(p => p.pTyp))
                {
                    // Manual entries are merged without looking up rows already on screen.
                    if(item.psRegType == "man")
                    {
                        if (string.IsNullOrEmpty(type))
                        {
                            type = item.pTyp;
                            itm = new DataItem();
                            itm.pTyp = item.pTyp;
                            itm.pAnzahl = item.pAnzahl;
                            itm.pZurueck = item.pZurueck;
                            itm.psRegType = item.psRegType;
                            itm.pNichtTausch = item.pNichtTausch;
                            itm.pTauschStatus = item.pTauschStatus;
                            itm.pi4ServerOId = item.pi4ServerOId;
                            itm.psComment = item.psComment;
                        }
                        else if (item.pTyp.Equals(type))
                        {
                            if(itm != null)
                            {
                                itm.psRegType = item.psRegType;
                                itm.pAnzahl = itm.pAnzahl + item.pAnzahl;
                                itm.pZurueck = itm.pZurueck + item.pZurueck;
                                itm.psComment = item.psComment;
                                itm.pNichtTausch = itm.pNichtTausch + item.pNichtTausch;
                                if (itm.pi4ServerOId == 0)
                                {
                                    itm.pi4ServerOId = item.pi4ServerOId;
                                }
                            }
                        }
                        else
                        {
                            // The type changed, so the finished group is added as a row and a new
                            // group starts from this entry. itm is set here, because a non-empty
                            // type is only ever set together with it.
                            lstPackageObvovio.Add(new DataItem(statusCodes, itm.pTyp, itm.pAnzahl, itm.pZurueck, itm.pNichtTausch, itm.pi4ServerOId, itm.psRegType, itm.pTauschStatus, rOnly, itm.psComment));

                            type = item.pTyp;
                            itm = new DataItem();
                            itm.pTyp = item.pTyp;
                            itm.psRegType = item.psRegType;
                            itm.pAnzahl = item.pAnzahl;
                            itm.pZurueck = item.pZurueck;
                            itm.pNichtTausch = item.pNichtTausch;
                            itm.pTauschStatus = item.pTauschStatus;
                            itm.pi4ServerOId = item.pi4ServerOId;
                            itm.psComment = item.psComment;

                        }
                    }
                    else if (CStorageMean.changeableStorageMeans.Contains(item.pTyp))
                    {
                        if (string.IsNullOrEmpty(type))
                        {
                            // A row that was already on screen (same pi4ServerOId) is reused as
                            // the group start, so values edited on screen replace the stored
                            // values for that row; it already holds the group's sum, so the
                            // group's other entries are not added to it again.
                            DataItem dataItem = tmp.Where(d => d.pi4ServerOId == item.pi4ServerOId).FirstOrDefault();
                            if (dataItem != null)
                            {
                                type = item.pTyp;
                                itm = dataItem;
                            }
                            else
                            {
                                type = item.pTyp;
                                itm = new DataItem();
                                itm.pTyp = item.pTyp;
                                itm.pAnzahl = item.pAnzahl;
                                itm.pZurueck = item.pZurueck;
                                itm.psRegType = item.psRegType;
                                itm.pNichtTausch = item.pNichtTausch;
                                itm.pTauschStatus = item.pTauschStatus;
                                itm.pi4ServerOId = item.pi4ServerOId;
                                itm.psComment = item.psComment;
                            }
                        }
                        else if (item.pTyp.Equals(type))
                        {
                            // When the group began from a row that was already on screen, the
                            // remaining entries of that type are not added again.
                            if (itm != null && !tmp.Contains(itm))
                            {
                                DataItem dataItem = tmp.Where(d => d.pi4ServerOId == item.pi4ServerOId).FirstOrDefault();
                                // A later entry that matches a row on screen adds its stored
                                // counts, but keeps the comment and exchange status from the
                                // screen row, so on-screen edits of those fields survive the
                                // refill.
                                if (dataItem != null)
                                {
                                    itm.psRegType = item.psRegType;
                                    itm.pAnzahl = itm.pAnzahl + item.pAnzahl;
                                    itm.pZurueck = itm.pZurueck + item.pZurueck;
                                    itm.psComment = dataItem.psComment;
                                    itm.pTauschStatus = dataItem.pTauschStatus;
                                    itm.pNichtTausch = itm.pNichtTausch + item.pNichtTausch;
                                    if (itm.pi4ServerOId == 0)
                                    {
                                        itm.pi4ServerOId = item.pi4ServerOId;
                                    }
                                }
                                else
                                {
                                    itm.psRegType = item.psRegType;
                                    itm.pAnzahl = itm.pAnzahl + item.pAnzahl;
                                    itm.pZurueck = itm.pZurueck + item.pZurueck;
                                    itm.psComment = item.psComment;
                                    itm.pNichtTausch = itm.pNichtTausch + item.pNichtTausch;
                                    if (itm.pi4ServerOId == 0)
                                    {
                                        itm.pi4ServerOId = item.pi4ServerOId;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A type change in the changeable branch also finishes the group and
                            // starts a new one, exactly as in the manual branch.
                            lstPackageObvovio.Add(new DataItem(statusCodes, itm.pTyp, itm.pAnzahl, itm.pZurueck, itm.pNichtTausch, itm.pi4ServerOId, itm.psRegType, itm.pTauschStatus, rOnly, itm.psComment));

                            type = item.pTyp;
                            itm = new DataItem();
                            itm.pTyp = item.pTyp;
                            itm.psRegType = item.psRegType;
                            itm.pAnzahl = item.pAnzahl;
                            itm.pZurueck = item.pZurueck;
                            itm.pNichtTausch = item.pNichtTausch;
                            itm.pTauschStatus = item.pTauschStatus;
                            itm.pi4ServerOId = item.pi4ServerOId;
                            itm.psComment = item.psComment;
                        }
                    }
                }

                // The last group has no following type change, so it is added here; itm is null
                // only if no entry was used.
                if (itm != null)
                {
                    lstPackageObvovio.Add(new DataItem(statusCodes, itm.pTyp, itm.pAnzahl, itm.pZurueck, itm.pNichtTausch, itm.pi4ServerOId, itm.psRegType, itm.pTauschStatus, rOnly, itm.psComment));
                }

                List<CPackageItem> lsPackageItem = new List<CPackageItem>();
                // Database rows are looked up only for the first order and are added one by one,
                // without merging with the rows above.
                var firstOrder = pOrder.FirstOrDefault();
                if (firstOrder != null)
                {
                    // The database lock is held only for the query; the rows are added after it is
                    // released.
                    using (CSQL.LockDb())
                    {
                        lsPackageItem = CSQL.pDBLocked.Table<CPackageItem>().Where(p => p.pbIsManuellAdded && p.pi4OrderId == firstOrder.pi4OId).ToList();

                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "DB insert package item"));
                    }

                    foreach (var item in lsPackageItem)
                    {
                        lstPackageObvovio.Add(new DataItem(statusCodes, item.pTyp, item.pAnzahl, item.pZurueck, item.pNichtTausch, item.pi4ServerOId, item.psRegType, item.pTauschStatus, rOnly, item.psComment));
                    }
                }
            }
        }

        // Fill list with packageitems
        private void FillList(bool rOnly)
        {
            // FillList does the same work as FillListObvovio, with the same grouping rules, but
            // for lstPackage, the list used by non-OBVOVIO customers.
            Dictionary<String, CStatusCode> peDicCodes = CStatusCode.pdicPackageStatusCodes;
            Dictionary<String, String> statusCodes = new Dictionary<string, string>();

            foreach (KeyValuePair<String, CStatusCode> state in peDicCodes)
            {
                statusCodes.Add(state.Key, state.Value.psDescription);
            }

            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Fill package list"));

            List<DataItem> tmp = new List<DataItem>();
            // Copied before Clear, for the same reason as in FillListObvovio.
            foreach (DataItem item in lstPackage.dataItems)
            {
                tmp.Add(item);
            }

            // Clear runs only after the old rows are saved in tmp; doing it earlier would lose the
            // rows that the server-id lookups below use.
            lstPackage.Clear();

            if (lsPackageItemValues != null)
            {
                string type = "";
                DataItem itm = null;
                // Sorting by type is what makes the single-pass grouping work; an unsorted list
                // would split one type into several rows.
                foreach (var item in lsPackageItemValues.OrderBy(p => p.pTyp))
                {
                    // Manual entries start or extend a group with no lookup in tmp.
                    if (item.psRegType == "man")
                    {
                        if (string.IsNullOrEmpty(type))
                        {
                            type = item.pTyp;
                            itm = new DataItem();
                            itm.pTyp = item.pTyp;
                            itm.pAnzahl = item.pAnzahl;
                            itm.pZurueck = item.pZurueck;
                            itm.psRegType = item.psRegType;
                            itm.pNichtTausch = item.pNichtTausch;
                            itm.pTauschStatus = item.pTauschStatus;
                            itm.pi4ServerOId = item.pi4ServerOId;
                            itm.psComment = item.psComment;
                        }
                        else if (item.pTyp.Equals(type))
                        {
                            if (itm != null)
                            {
                                itm.psRegType = item.psRegType;
                                itm.pAnzahl = itm.pAnzahl + item.pAnzahl;
                                itm.pZurueck = itm.pZurueck + item.pZurueck;
                                itm.psComment = item.psComment;
                                itm.pNichtTausch = itm.pNichtTausch + item.pNichtTausch;
                                if (itm.pi4ServerOId == 0)
                                {
                                    itm.pi4ServerOId = item.pi4ServerOId;
                                }
                            }
                        }
                        else
                        {
                            // Finishes the previous group when the type changes. Example: sorted
                            // types A, A, B give the A row here and start a B group.
                            lstPackage.Add(new DataItem(statusCodes, itm.pTyp, itm.pAnzahl, itm.pZurueck, itm.pNichtTausch, itm.pi4ServerOId, itm.psRegType, itm.pTauschStatus, rOnly, itm.psComment));

                            type = item.pTyp;
                            itm = new DataItem();
                            itm.pTyp = item.pTyp;
                            itm.psRegType = item.psRegType;
                            itm.pAnzahl = item.pAnzahl;
                            itm.pZurueck = item.pZurueck;
                            itm.pNichtTausch = item.pNichtTausch;
                            itm.pTauschStatus = item.pTauschStatus;
                            itm.pi4ServerOId = item.pi4ServerOId;
                            itm.psComment = item.psComment;

                        }
                    }
                    else if (CStorageMean.changeableStorageMeans.Contains(item.pTyp))
                    {
                        // The first changeable entry of a group reuses the matching on-screen row
                        // if there is one; otherwise it starts a fresh DataItem.
                        if (string.IsNullOrEmpty(type))
                        {
                            DataItem dataItem = tmp.Where(d => d.pi4ServerOId == item.pi4ServerOId).FirstOrDefault();
                            if (dataItem != null)
                            {
                                type = item.pTyp;
                                itm = dataItem;
                            }
                            else
                            {
                                type = item.pTyp;
                                itm = new DataItem();
                                itm.pTyp = item.pTyp;
                                itm.pAnzahl = item.pAnzahl;
                                itm.pZurueck = item.pZurueck;
                                itm.psRegType = item.psRegType;
                                itm.pNichtTausch = item.pNichtTausch;
                                itm.pTauschStatus = item.pTauschStatus;
                                itm.pi4ServerOId = item.pi4ServerOId;
                                itm.psComment = item.psComment;
                            }
                        }
                        else if (item.pTyp.Equals(type))
                        {
                            // This check is false when itm came from tmp, so a group based on an
                            // on-screen row is never summed again.
                            if (itm != null && !tmp.Contains(itm))
                            {
                                DataItem dataItem = tmp.Where(d => d.pi4ServerOId == item.pi4ServerOId).FirstOrDefault();
                                // The counts come from the stored entry, while the comment and
                                // status come from the matching on-screen row.
                                if (dataItem != null)
                                {
                                    itm.psRegType = item.psRegType;
                                    itm.pAnzahl = itm.pAnzahl + item.pAnzahl;
                                    itm.pZurueck = itm.pZurueck + item.pZurueck;
                                    itm.psComment = dataItem.psComment;
                                    itm.pTauschStatus = dataItem.pTauschStatus;
                                    itm.pNichtTausch = itm.pNichtTausch + item.pNichtTausch;
                                    if (itm.pi4ServerOId == 0)
                                    {
                                        itm.pi4ServerOId = item.pi4ServerOId;
                                    }
                                }
                                else
                                {
                                    itm.psRegType = item.psRegType;
                                    itm.pAnzahl = itm.pAnzahl + item.pAnzahl;
                                    itm.pZurueck = itm.pZurueck + item.pZurueck;
                                    itm.psComment = item.psComment;
                                    itm.pNichtTausch = itm.pNichtTausch + item.pNichtTausch;
                                    if (itm.pi4ServerOId == 0)
                                    {
                                        itm.pi4ServerOId = item.pi4ServerOId;
                                    }
                                }
                            }
                        }
                        else
                        {
                            lstPackage.Add(new DataItem(statusCodes, itm.pTyp, itm.pAnzahl, itm.pZurueck, itm.pNichtTausch, itm.pi4ServerOId, itm.psRegType, itm.pTauschStatus, rOnly, itm.psComment));

                            type = item.pTyp;
                            itm = new DataItem();
                            itm.pTyp = item.pTyp;
                            itm.psRegType = item.psRegType;
                            itm.pAnzahl = item.pAnzahl;
                            itm.pZurueck = item.pZurueck;
                            itm.pNichtTausch = item.pNichtTausch;
                            itm.pTauschStatus = item.pTauschStatus;
                            itm.pi4ServerOId = item.pi4ServerOId;
                            itm.psComment = item.psComment;
                        }
                    }                    
                }

                // Adds the last group, which no type change has finished.
                if (itm != null)
                {
                    lstPackage.Add(new DataItem(statusCodes, itm.pTyp, itm.pAnzahl, itm.pZurueck, itm.pNichtTausch, itm.pi4ServerOId, itm.psRegType, itm.pTauschStatus, rOnly, itm.psComment));
                }

                List<CPackageItem> lsPackageItem = new List<CPackageItem>();
                // Only the first order's manually added package items are read; the query matches
                // pbIsManuellAdded and that order's pi4OId.
                var firstOrder = pOrder.FirstOrDefault();
                if (firstOrder != null)
                {
                    using (CSQL.LockDb())
                    {
                        lsPackageItem = CSQL.pDBLocked.Table<CPackageItem>().Where(p => p.pbIsManuellAdded && p.pi4OrderId == firstOrder.pi4OId).ToList();

                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "DB insert package item"));
                    }

                    foreach (var item in lsPackageItem)
                    {
                        // Each database item becomes its own row, with the same read-only flag as
                        // the merged rows.
                        lstPackage.Add(new DataItem(statusCodes, item.pTyp, item.pAnzahl, item.pZurueck, item.pNichtTausch, item.pi4ServerOId, item.psRegType, item.pTauschStatus, rOnly, item.psComment));
                    }
                }
            }
        }

        /// <summary>
        /// Shows a warning dialog with only an OK button.
        /// </summary>
        public void ShowWarning(string sTitle, string sMessage)
        {
            StandardAlertBox(sTitle, sMessage, PIAlertBox.EAlertBoxButtons.eOK, PIAlertBox.EDialogIcons.eWarning);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Cancel view"));

            // Set before Close, so code that checks isNormalClosing when the form closes sees that
            // the user cancelled.
            isNormalClosing = true;
            Close();
        }

        /// <summary>
        /// Builds the resource key from section and id, with -1 mapped to 0. Example: section "X"
        /// with id 3 gives key "X3", and with id -1 gives "X0".
        /// </summary>
        public string GetResourceFromDict(int id, string section)
        {
            string res = "";
            if (id == -1)
            {
                res = GetRes(section + "0");
            }
            else
            {
                res = GetRes(section + id);
            }
            return res;
        }

        /// <summary>
        /// Only logs and closes; it neither sets isNormalClosing nor calls SetpackageItemValues.
        /// </summary>
        public void SaveAndBack()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Save and Back view"));

            Close();
        }

        /// <summary>
        /// Row data for the PackageItem adapter, holding one package value together with the orders
        /// whose read-only state locks the row.
        /// </summary>
        private class PackageListViewItem : PIListViewItemData
        {
            public PackageItemValues pPackageItem { get; set; }
            public List<COrder> pOrder { get; set; }

            public PackageListViewItem(PackageItemValues packageItem, List<COrder> order)
            {
                pOrder = order;
                pPackageItem = packageItem;
            }
        }

        /// <summary>
        /// List adapter that fills rows of the "package_item" layout from PackageListViewItem data.
        /// </summary>
        public class PackageItem : PIDataAdapter
        {
            public PackageItem(PIListView listView) : base(listView, "package_item")
            {
            }

            /// <summary>
            /// pData of each row must be a PackageListViewItem; otherwise the cast throws.
            /// </summary>
            public override void FillRow(int position, PIListViewItem item)
            {
                var value = ((PackageListViewItem)item.pData).pPackageItem;
                var order = ((PackageListViewItem)item.pData).pOrder;

                FillListViewItem(item, value, order);
            }

            /// <summary>
            /// Sets the localized captions, fills the status combo, shows the counts and comment of
            /// pkItem, and disables the inputs when an order is read-only. Each text box and label
            /// gets the row as its tag.
            /// </summary>
            private void FillListViewItem(PIListViewItem item, PackageItemValues pkItem,List<COrder> order)
            {
                item.GetControl<PILabel>("lblHeaderType").pLocalizeText = "Package_Typ";
                item.GetControl<PILabel>("lblHeaderNumber").pLocalizeText = "Package_NumberLabel";
                item.GetControl<PILabel>("lblHeaderReject").pLocalizeText = "Packagel_ReturnLabel";
                item.GetControl<PILabel>("lblHeaderNoExchange").pLocalizeText = "Package_NotExchangeable";
                var txtCommnet = item.GetControl<PITextBox>("txtComment");

                PILabel lblType = item.GetControl<PILabel>("lblType");
                PITextBox txtNumber = item.GetControl<PITextBox>("txtAnzahl");
                txtNumber.SetSelectFocus(true);

                PITextBox txtReturn = item.GetControl<PITextBox>("txtZurueck");
                txtReturn.SetSelectFocus(true);

                PITextBox txtNotReplace = item.GetControl<PITextBox>("txtNichtTausch");
                txtNotReplace.SetSelectFocus(true);

                PILabel lblReason = item.GetControl<PILabel>("lblReason");
                lblReason.pLocalizeText = "Package_Reason";
                var cmbState = item.GetControl<PIComboBox<string>>("cmbPackageStatus");
                // Each combo entry shows a status description and carries its status code key as
                // the value.
                cmbState.Fill(CStatusCode.pdicPackageStatusCodes.Select(Code => new PIComboBoxItem<string>(Code.Value.psDescription, Code.Key)).ToList());

                cmbState.pSelectedValue = pkItem.pTauschStatus;
                // Disables every input as soon as any order is read-only; nothing later in this
                // method enables them again.
                foreach (COrder ord in order)
                {
                    if (ord.pbReadOnly)
                    {
                        txtCommnet.pbEnabled = false;
                        txtNumber.pbEnabled = false;
                        txtReturn.pbEnabled = false;
                        txtNotReplace.pbEnabled = false;
                        cmbState.pbEnabled = false;
                    }
                }

                // Writes the chosen status code back into pkItem. The selected value must be a key
                // of pdicPackageStatusCodes, or the dictionary indexer throws.
                cmbState.ValueChanged += (a, b) =>
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "State changed"));

                    pkItem.pTauschStatus = cmbState.pSelectedValue;
                    var code = cmbState.pSelectedValue;
                    var peCommentField = CStatusCode.pdicPackageStatusCodes[code].peCommentField;
                    return;
                };
                
                lblReason.pColor = Color.LightGray;

                // After the handler is attached, the combo is disabled and set to "0". This
                // replaces the status selected at 587, whatever the order's read-only state.
                cmbState.pbEnabled = false;

                cmbState.pSelectedValue = "0";

                // The reason label shows the localized reason text followed by the type, e.g.
                // "<reason> A" for type A.
                lblReason.pText = GetRes("Package_Reason") + " " + pkItem.pTyp;
                lblType.pText = pkItem.pTyp;
                lblType.pTag = item;

                // The comment is set only when it is non-empty; otherwise the text box keeps
                // whatever text it already has.
                if (!string.IsNullOrEmpty(pkItem.psComment))
                {
                    txtCommnet.pText = pkItem.psComment;
                }

                txtNumber.pText = pkItem.pAnzahl.ToString();
                // The tag links the control back to its list row, so code that handles the control
                // can find the row.
                txtNumber.pTag = item;

                txtReturn.pText = pkItem.pZurueck.ToString();
                txtReturn.pTag = item;

                txtNotReplace.pText = pkItem.pNichtTausch.ToString();
                txtNotReplace.pTag = item;

                // Repeats the read-only lock with a null check; the return only ends the method
                // early, since nothing follows the loop.
                if(order != null)
                {
                    foreach (var ord in order)
                    {
                        if (ord.pbReadOnly)
                        {
                            txtCommnet.pbEnabled = false;
                            txtNumber.pbEnabled = false;
                            txtNotReplace.pbEnabled = false;
                            txtReturn.pbEnabled = false;
                            cmbState.pbEnabled = false;
                            return;
                        }
                    }
                }
            }

            // Get ressource from resourceString-class
            public string GetRes(string res)
            {
                // A new resource helper is created for each lookup, as in the form's own GetRes.
                PIResourceStrings resStrings = new PIResourceStrings();
                return resStrings.GetStringResource(res);
            }

            /// <summary>
            /// Same key rule as the form's GetResourceFromDict: id -1 maps to the suffix "0", and
            /// any other id is appended as it is.
            /// </summary>
            public string GetResourceFromDict(int id, string section)
            {
                string res = "";
                if (id == -1)
                {
                    res = GetRes(section + "0");
                }
                else
                {
                    res = GetRes(section + id);
                }
                return res;
            }
        }
    }
}
