/*
 * Lets the user edit counts for each package type of one or more orders: total (Anzahl), returned
 * (Zurueck) and not exchanged (NichtTausch), plus a reason status when some were not exchanged.
 * The caller sets lsPackageItemValues and pOrder before InitForm. FillList shows only the entries
 * whose type is in CStorageMean.changeableStorageMeans and wraps each with the order list for the
 * PackageItem adapter. The adapter's focus and combo handlers write changes straight into the
 * shared PackageItemValues objects, so the caller reads the results from lsPackageItemValues once
 * the form closes. If any order is read-only, the comment box and every row's inputs are disabled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Android.Views;
using Fennenix.Mobil.BaseLib;
using GUILayer;
using Android.App;
using ThreadInterface;
using DatabaseLib;
using System.Linq;

namespace DalsaTor
{
    public class frmPackage : FormWithHeader
    {
        public PITextBox txtComment;
        PIButton btnCancel;
        PILabel lblHeaderTitle;
        public PIButton btnSave;
        PIListView lstPackage;
        public bool isNormalClosing = false;
        /// <summary>
        /// Set by the caller; if it is null, the list stays empty. The row handlers change its
        /// objects in place.
        /// </summary>
        public List<PackageItemValues> lsPackageItemValues = null;
        /// <summary>
        /// Orders whose pbReadOnly flag locks editing. Null leaves everything editable.
        /// </summary>
        public List<COrder> pOrder { get; set; }

        public override int aFormTag
        {
            get
            {
                return 142;
            }
        }

        public override void InitForm()
        {
            base.InitForm();

            lblHeaderTitle = GetControl<PILabel>("lblHeaderTitle");
            lblHeaderTitle.pLocalizeText = "Packagel_LoadEquipLabel";

            btnCancel = GetControl<PIButton>("btnCancelPackage");
            btnCancel.Click += btnCancel_Click;

            btnSave = GetControl<PIButton>("btnSavePackage");

            txtComment = GetControl<PITextBox>("txtPackageComment");
            txtComment.pHint = GetRes("Package_CommentLabelHint");
            lstPackage = GetControl<PIListView>("packagelist");
            // Rows are drawn by the PackageItem adapter, which expects each item's data to be a
            // PackageListViewItem.
            lstPackage.SetAdapterType(typeof(PackageItem));

            // One read-only order is enough to disable the comment box, so the loop stops at the
            // first one.
            if (pOrder != null)
            {
                foreach (var order in pOrder)
                {
                    if (order.pbReadOnly)
                    {
                        txtComment.pbEnabled = false;
                        break;
                    }

                    else
                    {
                        continue;
                    }

                }
            }
            FillList();
        }

        /// <summary>
        /// Rebuilds the list from scratch. Entries whose pTyp is not in changeableStorageMeans stay
        /// in lsPackageItemValues but get no row, so they cannot be edited here.
        /// </summary>
        private void FillList()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Information, "Fill package list"));

            lstPackage.Clear();
            if (lsPackageItemValues != null)
            {
                foreach (var pkItem in lsPackageItemValues)
                {
                    if (CStorageMean.changeableStorageMeans.Contains(pkItem.pTyp))
                    {
                        PackageListViewItem listItem = new PackageListViewItem(pkItem, pOrder);
                        lstPackage.Add(listItem);
                    }
                }
            }
        }

        /// <summary>
        /// Row data: the package entry to edit, plus the whole order list the adapter needs to
        /// apply the read-only rule to each row.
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
            /// Uses the "package_item" row layout.
            /// </summary>
            public PackageItem(PIListView listView)
                : base(listView, "package_item")
            {
            }

            public override void FillRow(int position, PIListViewItem item)
            {
                // The cast throws if a row holds any other data type.
                PackageItemValues pkg_item = ((PackageListViewItem)item.pData).pPackageItem;
                List<COrder> order = ((PackageListViewItem)item.pData).pOrder;

                FillListViewItem(item, pkg_item, order);
            }

            /// <summary>
            /// Binds one row in this order: labels, the three count boxes, the reason status combo,
            /// the read-only rule, and finally the count handlers.
            /// </summary>
            private void FillListViewItem(PIListViewItem item, PackageItemValues pkItem, List<COrder> order)
            {
                item.GetControl<PILabel>("lblHeaderType").pLocalizeText = "Package_Typ";           //type
                item.GetControl<PILabel>("lblHeaderNumber").pLocalizeText = "Package_NumberLabel"; //number
                item.GetControl<PILabel>("lblHeaderReject").pLocalizeText = "Packagel_ReturnLabel"; //Zurück
                item.GetControl<PILabel>("lblHeaderNoExchange").pLocalizeText = "Package_NotExchangeable"; //Nicht Tausch

                PILabel lblType = item.GetControl<PILabel>("lblType");
                PITextBox txtAnzahl = item.GetControl<PITextBox>("txtAnzahl");
                txtAnzahl.SetSelectFocus(true);
                PITextBox txtZurueck = item.GetControl<PITextBox>("txtZurueck");
                txtZurueck.SetSelectFocus(true);
                PITextBox txtNichtTausch = item.GetControl<PITextBox>("txtNichtTausch");
                txtNichtTausch.SetSelectFocus(true);
                PILabel lblReason = item.GetControl<PILabel>("lblReason");
                lblReason.pLocalizeText = "Package_Reason";
                PIComboBox<string> cmbState = item.GetControl<PIComboBox<string>>("cmbPackageStatus");
                // Each combo entry shows a status description with its key as the value. The
                // entry's pTauschStatus is preselected here before the row's starting state is
                // applied below.
                cmbState.Fill((from Code in CStatusCode.pdicPackageStatusCodes select new PIComboBoxItem<string>(Code.Value.psDescription, Code.Key)).ToList());
                cmbState.pSelectedValue = pkItem.pTauschStatus;

                // Any read-only order disables all inputs of the row. The check is repeated at the
                // end, after the handlers are attached.
                if (order != null)
                {
                    foreach (var data in order)
                    {
                        if (data.pbReadOnly)
                        {
                            txtAnzahl.pbEnabled = false;
                            txtZurueck.pbEnabled = false;
                            txtNichtTausch.pbEnabled = false;
                            cmbState.pbEnabled = false;
                        }
                    }
                }
                // Each status pick is written straight into the entry's pTauschStatus.
                cmbState.ValueChanged += (a, b) =>
                {
                    Logging.AddMessage(new LogMessage(Logging.LogLevel.Information, "State changed"));
                    pkItem.pTauschStatus = cmbState.pSelectedValue;
                    string selectedState = cmbState.pSelectedValue;
                    var peCommentField = CStatusCode.pdicPackageStatusCodes[selectedState].peCommentField;
                };

                // Every row starts with the reason greyed out and the combo disabled at "0". A
                // LostFocus handler enables it once NichtTausch is above zero.
                lblReason.pColor = Color.LightGray;
                cmbState.pbEnabled = false;
                cmbState.pSelectedValue = "0";

                lblReason.pText = GetRes("Package_Reason") + " " + pkItem.pTyp;
                lblType.pText = pkItem.pTyp;
                lblType.pTag = item; //um bei allen auf das aktive Item zu zeigen, nicht nur auf das letzte

                txtAnzahl.pText = pkItem.pAnzahl.ToString();
                txtAnzahl.pTag = item; //um bei allen auf das aktive Item zu zeigen, nicht nur auf das letzte

                txtZurueck.pText = pkItem.pZurueck.ToString();
                txtZurueck.pTag = item; //um bei allen auf das aktive Item zu zeigen, nicht nur auf das letzte

                txtNichtTausch.pText = pkItem.pNichtTausch.ToString();
                txtNichtTausch.pTag = item; //um bei allen auf das aktive Item zu zeigen, nicht nur auf das letzte


                // Count handlers are attached only when item.pbNew is true, and each one closes
                // over this call's pkItem and text boxes. Unparsable text counts as 0, because
                // TryParse sets its out value to 0 on failure.
                if (item.pbNew)
                {
                    // Editing the total keeps NichtTausch fixed and recomputes Zurueck: a total of
                    // 10 with 3 not exchanged gives 7 returned. The result is not clamped, so a
                    // total of 2 with 3 not exchanged gives -1.
                    txtAnzahl.LostFocus += (a, b) =>
                    {
                        int anzahl = 0;
                        int.TryParse(txtAnzahl.pText, out anzahl);
                        pkItem.pAnzahl = anzahl;
                        pkItem.pZurueck = pkItem.pAnzahl - pkItem.pNichtTausch;
                        txtZurueck.pText = pkItem.pZurueck.ToString();
                        // A positive NichtTausch marks its box red and enables the reason combo.
                        // Zero or less resets the combo to "-1" and disables it. All three
                        // handlers apply this same rule.
                        if (pkItem.pNichtTausch > 0)
                        {
                            txtNichtTausch.pColor = Color.Red;
                            lblReason.pColor = Color.Black;
                            cmbState.pbEnabled = true;
                        }
                        else
                        {
                            txtNichtTausch.pColor = Color.Black;
                            lblReason.pColor = Color.LightGray;
                            cmbState.pSelectedValue = "-1";
                            cmbState.pbEnabled = false;
                        }
                    };
                    // Editing the returned count keeps the total and recomputes NichtTausch: a
                    // total of 10 with 8 returned gives 2 not exchanged, which enables the reason
                    // combo.
                    txtZurueck.LostFocus += (a, b) =>
                    {
                        int zurueck = 0;
                        int.TryParse(txtZurueck.pText, out zurueck);
                        pkItem.pZurueck = zurueck;

                        pkItem.pNichtTausch = pkItem.pAnzahl - pkItem.pZurueck;
                        txtNichtTausch.pText = pkItem.pNichtTausch.ToString();
                        if (pkItem.pNichtTausch > 0)
                        {
                            txtNichtTausch.pColor = Color.Red;
                            lblReason.pColor = Color.Black;
                            cmbState.pbEnabled = true;
                        }
                        else
                        {
                            txtNichtTausch.pColor = Color.Black;
                            lblReason.pColor = Color.LightGray;
                            cmbState.pSelectedValue = "-1";
                            cmbState.pbEnabled = false;
                        }
                    };
                    // Editing the not-exchanged count keeps the total and recomputes Zurueck. The
                    // colour test uses the parsed value, which equals the stored pNichtTausch.
                    txtNichtTausch.LostFocus += (a, b) =>
                    {
                        int nichtTausch = 0;
                        int.TryParse(txtNichtTausch.pText, out nichtTausch);
                        pkItem.pNichtTausch = nichtTausch;

                        pkItem.pZurueck = pkItem.pAnzahl - pkItem.pNichtTausch;
                        txtZurueck.pText = pkItem.pZurueck.ToString();
                        if (nichtTausch > 0)
                        {
                            txtNichtTausch.pColor = Color.Red;
                            lblReason.pColor = Color.Black;
                            cmbState.pbEnabled = true;
                        }
                        else
                        {
                            txtNichtTausch.pColor = Color.Black;
                            lblReason.pColor = Color.LightGray;
                            cmbState.pSelectedValue = "-1";
                            cmbState.pbEnabled = false;
                        }
                    };
                }

                // Repeats the read-only check; the first read-only order disables the inputs and
                // ends the method.
                if (order != null)
                {
                    foreach (var data in order)
                    {
                        if (data.pbReadOnly)
                        {
                            txtAnzahl.pbEnabled = false;
                            txtNichtTausch.pbEnabled = false;
                            txtZurueck.pbEnabled = false;
                            cmbState.pbEnabled = false;
                            return;
                        }

                        else
                        {
                            continue;
                        }

                    }
                }
            }

            /// <summary>
            /// Repeats the form's lookups, because this nested adapter has no form instance to call
            /// them on.
            /// </summary>
            public string GetRes(string res)
            {
                return new PIResourceStrings().GetStringResource(res);
            }

            public string GetResourceFromDict(int id, string section)
            {
                String item = "";
                if (id == -1)
                {
                    item = GetRes(section + "0");
                }
                else
                {
                    item = GetRes(section + id.ToString());
                }
                return item;
            }
        }

        /// <summary>
        /// Shows an error alert with a single OK button and no callback.
        /// </summary>
        public void ShowWarning(string sTitle, string sMessage)
        {
            StandardAlertBox(sTitle, sMessage, PIAlertBox.EAlertBoxButtons.OK, PIAlertBox.EDialogIcons.Error, null);
        }

        /// <summary>
        /// Marks the close as normal through isNormalClosing before closing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Information, "Cancel view"));
            isNormalClosing = true;
            Close(true);
        }

        public string GetRes(string res)
        {
            return new PIResourceStrings().GetStringResource(res);
        }

        /// <summary>
        /// Builds a resource key from section and id; ids -1 and 0 both resolve to suffix "0".
        /// </summary>
        public string GetResourceFromDict(int id, string section)
        {
            string item = "";
            if (id == -1)
            {
                item = GetRes(section + "0");
            }
            else
            {
                item = GetRes(section + id.ToString());
            }
            return item;
        }

        /// <summary>
        /// Only logs and closes. The edits already live in the PackageItemValues objects of
        /// lsPackageItemValues.
        /// </summary>
        public void SaveAndBack()
        {
            Logging.AddMessage(new LogMessage(Logging.LogLevel.Information, "Save and Back view"));
            Close(true);
        }
    }


    /// <summary>
    /// Serializable holder for one package type's counts and status. After each count edit the row
    /// handlers keep pAnzahl equal to pZurueck plus pNichtTausch, but the constructor does not
    /// check that.
    /// </summary>
    [Serializable]
    public class PackageItemValues
    {
        public string pTyp { get; set; }
        public string pTauschStatus { get; set; }
        public int pAnzahl { get; set; }
        public int pZurueck { get; set; }
        public int pNichtTausch { get; set; }
        public int pi4ServerOId { get; set; }
        public string psComment { get; set; }
        public string psRegType { get; set; }

        /// <summary>
        /// The default tauschStatus is "-1", the same value the row handlers set when nothing is
        /// left not exchanged; the default comment is empty.
        /// </summary>
        public PackageItemValues(string Typ, int Anzahl, int Zurueck, int NichtTausch, int serverOId, string regType, string tauschStatus = "-1", string comment = "")
        {
            this.pi4ServerOId = serverOId;
            this.psRegType = regType;
            this.pTyp = Typ;
            this.pAnzahl = Anzahl;
            this.pZurueck = Zurueck;
            this.psComment = comment;
            this.pNichtTausch = NichtTausch;
            this.pTauschStatus = tauschStatus;
        }
    }

}
