/*
 * Shows the package counts (number, returned, not exchangeable) recorded for the load equipment of
 * a list of orders. InitForm sets up the header, buttons and comment box, and disables the comment
 * when any order in pOrder is read-only. It then calls FillList, which folds lsPackageItemValues
 * into one list row per package type, keeping only types in CStorageMean.changeableStorageMeans.
 * The PackageItem adapter renders each row's labels, count boxes and status combo, and
 * SetpackageItemValues later rebuilds lsPackageItemValues from the rows. pOrder and
 * lsPackageItemValues are read by InitForm, so they need to be assigned before it runs to have any
 * effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DatabaseLib;
using GUILayer;
using Fennenix.Mobil.BaseLib;
using ThreadInterface;
namespace DalsaTor
{
    //!  frmFreightTools Screen.  
    /*!
       Screen to display the controll values of the load unit
    */
    public class frmFreightTools : FormWithHeader
    {
        #region Private-Members

        public PITextBox txtComment;
        PIButton btnCancel;
        PILabel lblHeaderTitle;
        /// <summary>
        /// No Click handler is attached to this button in this class.
        /// </summary>
        public PIButton btnSave;
        private PILayoutList lstPackage;
        #endregion

        #region Public Member

        /// <summary>
        /// Set to true only by the cancel button; SaveAndBack closes without changing it.
        /// </summary>
        public bool isNormalClosing = false;
        public List<COrder> pOrder { get; set; }

        /// <summary>
        /// Tag for frm Identifaction
        /// </summary>
        public override int aFormTag
        {
            get { return (int)EFormTag.FreightTools; }
        }
        /// <summary>
        /// Source data for FillList; SetpackageItemValues empties this list instance and replaces
        /// the reference with a rebuilt list.
        /// </summary>
        public List<PackageItemValues> lsPackageItemValues;
        #endregion
        #region Private-Sub Classes

        /// <summary>
        /// Row payload pairing one package's values with the orders; FillRow casts every row's
        /// pData to this type.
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

        public class PackageItem : PIDataAdapter
        {
            /// <summary>
            /// The layout name "package_item" matches the one given to lstPackage.InitLayout in
            /// InitForm.
            /// </summary>
            public PackageItem(PIListView listView)
                : base(listView, "package_item") { }

            /// <summary>
            /// Fill the row
            /// </summary>
            /// <param name="position">index from the row</param>
            /// <param name="item">row item</param>
            public override void FillRow(int position, PIListViewItem item)
            {
                // convert PIListViewItem into a right Type
                PackageItemValues packageItem = ((PackageListViewItem)item.pData).pPackageItem;
                // A row whose pData is another type makes this cast throw InvalidCastException.
                List<COrder> order = ((PackageListViewItem)item.pData).pOrder;
                FillListViewItem(item, packageItem, order);
            }

            /// <summary>
            /// Fill in ListItem Values
            /// </summary>
            /// <param name="item"> Row Item</param>
            /// <param name="pkItem"> Values for the Row</param>
            private void FillListViewItem(PIListViewItem item, PackageItemValues pkItem, List<COrder> order)
            {
                // Header captions are set through pLocalizeText with resource keys, while
                // reason_label later gets its final text directly from GetRes.
                item.GetControl<PILabel>("lblHeaderType").pLocalizeText = "Package_Typ";
                item.GetControl<PILabel>("lblHeaderNumber").pLocalizeText = "Package_NumberLabel";
                item.GetControl<PILabel>("lblHeaderReject").pLocalizeText = "Packagel_ReturnLabel";
                item.GetControl<PILabel>("lblHeaderNoExchange").pLocalizeText = "Package_NotExchangeable";
                var lblType = item.GetControl<PILabel>("lblType");
                var txtAnzahl = item.GetControl<PITextBox>("txtAnzahl");
                txtAnzahl.SetSelectFocus(true);
                var txtZurueck = item.GetControl<PITextBox>("txtZurueck");
                txtZurueck.SetSelectFocus(true);
                var txtNichtTausch = item.GetControl<PITextBox>("txtNichtTausch");
                txtNichtTausch.SetSelectFocus(true);
                var reason_label = item.GetControl<PILabel>("lblReason");
                reason_label.pLocalizeText = "Package_Reason";
                PIComboBox<string> cmbState = item.GetControl<PIComboBox<string>>("cmbPackageStatus");
                // Each combo entry shows a status code's description and carries the code's
                // dictionary key as its value.
                cmbState.Fill(CStatusCode.pdicPackageStatusCodes
                    .Select(Code => new PIComboBoxItem<string>(Code.Value.psDescription, Code.Key))
                    .ToList());

                // This selection is replaced by "0" further down before the method returns.
                cmbState.pSelectedValue = pkItem.pTauschStatus;
                // order must not be null here, since foreach over a null list throws; any
                // read-only order disables all four inputs.
                foreach (var obj in order)
                {
                    if (obj.pbReadOnly)
                    {
                        txtAnzahl.pbEnabled = false;
                        txtZurueck.pbEnabled = false;
                        txtNichtTausch.pbEnabled = false;
                        cmbState.pbEnabled = false;
                    }
                }

                // Writes the chosen status code back into pkItem.pTauschStatus, so the row's
                // values follow the combo.
                cmbState.ValueChanged += (a, egs) =>
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "State changed"));
                    pkItem.pTauschStatus = cmbState.pSelectedValue;
                    string key = cmbState.pSelectedValue;
                    var value = CStatusCode.pdicPackageStatusCodes[key];
                };


                // Feld Grau - Test
                reason_label.pColor = System.Drawing.Color.LightGray;

                //Read only
                cmbState.pbEnabled = false;

                cmbState.pSelectedValue = "0";
                // Label text is the localized Package_Reason string, a space, and the package
                // type.
                reason_label.pText = this.GetRes("Package_Reason") + " " + pkItem.pTyp;
                lblType.pText = pkItem.pTyp;
                // Each control's pTag points back to its row item.
                lblType.pTag = item;
                txtAnzahl.pText = pkItem.pAnzahl.ToString();
                txtAnzahl.pTag = item;
                txtZurueck.pText = pkItem.pZurueck.ToString();
                txtZurueck.pTag = item;
                txtNichtTausch.pText = pkItem.pNichtTausch.ToString();
                txtNichtTausch.pTag = item;

                // Second read-only pass; it stops at the first read-only order.
                if (order != null)
                {
                    foreach (var obj in order)
                    {
                        if (obj.pbReadOnly)
                        {
                            txtAnzahl.pbEnabled = false;
                            txtNichtTausch.pbEnabled = false;
                            txtZurueck.pbEnabled = false;
                            cmbState.pbEnabled = false;
                            break;
                        }
                    }
                }
            }

            #region CAdD


            /// <summary>
            /// Translates the Resource of the Server if existing 
            /// </summary>
            /// <param name="res"></param>
            /// <returns></returns>
            public string GetRes(string res)
            {
                PIResourceStrings ctrl = new PIResourceStrings();
                return ctrl.GetStringResource(res);
            }

            /// <summary>
            /// translates Dropdown getems from database 
            /// </summary>
            /// <param name="id"></param>
            /// <param name="section"></param>
            /// <returns></returns>
            public string GetResourceFromDict(int id, string section)
            {
                // Looks up section followed by the id, with -1 mapped to 0: section "Status" and
                // id 3 gives key "Status3", id -1 gives "Status0".
                string rSection = "";
                if (id == -1)
                {
                    rSection = this.GetRes(section + 0);
                }
                else
                {
                    rSection = this.GetRes(section + id);
                }
                return rSection;
            }
            #endregion CAD
        }
        #endregion Private-Sub Classes

        #region Private-Methods

        /// <summary>
        /// Init Screen
        /// </summary>
        public override void InitForm()
        {
            base.InitForm();

            lblHeaderTitle = GetControl<PILabel>("lblHeaderTitle");
            lblHeaderTitle.pLocalizeText = "Packagel_LoadEquipLabel";

            #region Buttons
            btnCancel = GetControl<PIButton>("btnCancelPackage");
            btnCancel.Click += new EventHandler(btnCancel_Click);

            btnSave = GetControl<PIButton>("btnSavePackage");


            #endregion
            txtComment = GetControl<PITextBox>("txtPackageComment");
            txtComment.pHint = GetRes("Package_CommentLabelHint");
            lstPackage = GetControl<PILayoutList>("packagelist");
            lstPackage.InitLayout("package_item");
            // Becomes true when any order is read-only, and is passed to FillList and on into
            // every DataItem it creates.
            bool newLine = false;
            if(pOrder!=null)
            {
                foreach(var o in pOrder)
                {
                    // Only the first read-only order matters; the loop stops there.
                    if (o.pbReadOnly)
                    {
                        newLine = o.pbReadOnly;
                        txtComment.pbEnabled = false;
                        break;
                    }
                }
            }

            FillList(newLine);
        }

        /// <summary>
        /// Rebuilds the package values from the list rows, keeping only changeable storage types
        /// and passing "-1" and an empty string as the last two constructor arguments.
        /// lsPackageItemValues must not be null, since Clear is called on it. Clear empties the old
        /// list object, so any other holder of that reference also sees it empty.
        /// </summary>
        public void SetpackageItemValues()
        {
            var updatedList = new List<PackageItemValues>();
            foreach (var r in lstPackage.dataItems)
            {

                if (CStorageMean.changeableStorageMeans.Contains(r.pTyp))
                {
                    updatedList.Add(new PackageItemValues(r.pTyp, r.pAnzahl, r.pZurueck, r.pNichtTausch, r.pi4ServerOId, r.pTauschStatus, "-1", ""));
                }
            }
            lsPackageItemValues.Clear();
            lsPackageItemValues = updatedList;
        }
        #region IWorkerProcessScreen

        /// <summary>
        /// All Application Workers
        /// </summary>
        /// <returns></returns>
        public override List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        #endregion
        private void FillList(bool rOnly)
        {
            // Maps each package status code to its description; the map goes into every DataItem.
            Dictionary<string, CStatusCode> codes = CStatusCode.pdicPackageStatusCodes;
            Dictionary<string, string> pairs = new Dictionary<string, string>();
            foreach (var pair in codes)
            {
                // Keys come from a dictionary and are therefore unique, so Add cannot hit a
                // duplicate key.
                pairs.Add(pair.Key, pair.Value.psDescription);
            }

            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Fill package list"));
            // Clearing first means repeated calls rebuild the rows rather than append to them.
            lstPackage.Clear();
            if (lsPackageItemValues != null)
            {
                string currentType = "";
                DataItem newItem = null;
                // Sorting by type puts equal types next to each other, which the single-pass
                // grouping below relies on.
                var items = lsPackageItemValues.OrderBy(p => p.pTyp);
                foreach(PackageItemValues packItem in items)
                {
                    if (CStorageMean.changeableStorageMeans.Contains(packItem.pTyp))
                    {
                        // An empty currentType means no group is open yet, so this item starts the
                        // first one.
                        if(String.IsNullOrEmpty(currentType))
                        {
                            currentType = packItem.pTyp;
                            newItem = new DataItem();
                            newItem.pTyp = packItem.pTyp;
                            newItem.pAnzahl = packItem.pAnzahl;
                            newItem.pZurueck = packItem.pZurueck;
                            newItem.pNichtTausch = packItem.pNichtTausch;
                            newItem.pTauschStatus = packItem.pTauschStatus;
                            newItem.pi4ServerOId = packItem.pi4ServerOId;
                        }
                        else if (packItem.pTyp.Equals(currentType))
                        {
                            if (newItem != null)
                            {
                                // Counts of one type are summed: two entries of type A with
                                // pAnzahl 2 and 3 and pZurueck 0 and 1 become one row with pAnzahl
                                // 5 and pZurueck 1.
                                newItem.pAnzahl += packItem.pAnzahl;
                                newItem.pZurueck += packItem.pZurueck;
                                newItem.pNichtTausch += packItem.pNichtTausch;
                                // The first non-zero server id within a type is kept.
                                if(newItem.pi4ServerOId == 0)
                                    newItem.pi4ServerOId = packItem.pi4ServerOId;
                            }

                        }
                        else
                        {
                            // A new type closes the current group, which is added as a row before
                            // the next group starts.
                            lstPackage.Add(new DataItem(pairs ,newItem.pTyp, newItem.pAnzahl, newItem.pZurueck, newItem.pNichtTausch, newItem.pi4ServerOId, newItem.psRegType, newItem.pTauschStatus, rOnly, ""));
                            currentType = packItem.pTyp;
                            newItem = new DataItem();
                            newItem.pTyp = packItem.pTyp;
                            newItem.pAnzahl = packItem.pAnzahl;
                            newItem.pZurueck = packItem.pZurueck;
                            newItem.pNichtTausch = packItem.pNichtTausch;
                            newItem.pTauschStatus = packItem.pTauschStatus;
                            newItem.pi4ServerOId = packItem.pi4ServerOId;
                        }
                    }
                   
                }
                // Adds the last open group; newItem stays null when no item had a changeable type,
                // leaving the list empty.
                if (newItem != null)
                {
                    lstPackage.Add(new DataItem(pairs, newItem.pTyp, newItem.pAnzahl, newItem.pZurueck, newItem.pNichtTausch, newItem.pi4ServerOId, newItem.psRegType, newItem.pTauschStatus, rOnly, ""));
                }
            }
        }

        public void ShowWarning(string sTitle, string sMessage)
        {
            StandardAlertBox(sTitle, sMessage, PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Warning, null, -1);
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Cancel view"));
            isNormalClosing = true;
            Close(true);
        }
        #region CAdD


        /// <summary>
        /// Translates the Resource of the Server if existing 
        /// </summary>
        /// <param name="res"></param>
        /// <returns></returns>
        public string GetRes(string res)
        {
            // A new PIResourceStrings is created for every lookup.
            PIResourceStrings ctrl = new PIResourceStrings();
            return ctrl.GetStringResource(res);
        }

        /// <summary>
        /// translates Dropdown getems from database 
        /// </summary>
        /// <param name="id"></param>
        /// <param name="section"></param>
        /// <returns></returns>
        public string GetResourceFromDict(int id, string section)
        {
            // Same key rule as the adapter's copy: section "Status" with id -1 yields "Status0".
            string rSection = "";
            if (id == -1)
            {
                rSection = this.GetRes(section + 0);
            }
            else
            {
                rSection = this.GetRes(section + id);
            }
            return rSection;
        }
        #endregion CAD
        /// <summary>
        /// Back to main screen when all is Ok
        /// </summary>
        public void SaveAndBack()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Debug, "Save and Back view"));
            Close(true);
        }

        #endregion Private-Methods
    }
}
