/*
 * Form for adding a package item of a storage-mean type to the current order. The caller must set
 * lsPackageItemValues, pOrder and pAddAction before InitForm. InitForm binds the controls and
 * fills the type combo box with the storage means whose keys are not yet among the order's package
 * types. On save, the entered count goes to either the delivered or the returned count, depending
 * on the checked radio button. The row is then inserted under the database lock and pAddAction is
 * called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace DalsaTor
{
   public class frmAddFreightTool : GUILayer.PIForm
    {
        #region Slaves
        public GUILayer.PITextBox txtComment;
        private GUILayer.PIButton btnCancelFreightTool;
        private GUILayer.PIButton btnAddFreightTool;

        private GUILayer.PILabel lblHeaderTitle;
        private GUILayer.PILabel lblHeaderType;
        private GUILayer.PILabel lblAnzahl;
        private GUILayer.PILabel lblType;

        private GUILayer.PITextBox txtAnzahl;

        private GUILayer.PIRadioButton radZurueck;
        private GUILayer.PIRadioButton radGeliefert;
        private GUILayer.PIRadioButtonGroup radioGroup;

        private GUILayer.PIComboBox<string> cmbFreightTools;

        #endregion
        #region Properties

        /// <summary>
        /// Existing package items of the order; this must be non-null before InitForm, since
        /// FillFreightTools iterates it.
        /// </summary>
        public List<PackageItemValues> lsPackageItemValues;

        /// <summary>
        /// Aktueller Auftrag
        /// </summary>
        public DatabaseLib.COrder pOrder { get; set; }
     
        /// <summary>
        /// Callbackaktion zur Initialisierung der Positionen in der Auftragsseite
        /// </summary>
        public Action pAddAction { get; set; }
       

        #endregion
        #region public methodendefinition überschreiben

        /// <summary>
        /// Formulartag
        /// </summary>
        public override int FormTag { get { return 120; } }

        /// <summary>
        /// Initialisierung des Formulars
        /// </summary>
        public override void InitForm()
        {
            txtAnzahl = GetControl<GUILayer.PITextBox>("txtAnzahl");
            txtComment = GetControl<GUILayer.PITextBox>("txtComment");
            txtComment.pHint = GetRes("Package_CommentLabelHint");
            lblHeaderTitle = GetControl<GUILayer.PILabel>("lblHeaderTitle");
            lblHeaderType = GetControl<GUILayer.PILabel>("lblHeaderType");
            lblAnzahl = GetControl<GUILayer.PILabel>("lblAnzahl");
            cmbFreightTools = GetControl<GUILayer.PIComboBox<string>>("cmbFreightTools");

            btnAddFreightTool = GetControl<GUILayer.PIButton>("btnAddFreightTool");
            btnAddFreightTool.Click += new EventHandler(btnAddFreightTool_Click);

            btnCancelFreightTool = GetControl<GUILayer.PIButton>("btnCancelFreightTool");
            btnCancelFreightTool.Click += new EventHandler(btnCancelFreightTool_Click);

            radGeliefert = GetControl<GUILayer.PIRadioButton>("radGeliefert");
            radZurueck = GetControl<GUILayer.PIRadioButton>("radGeliefert");

            radioGroup = GetControl<GUILayer.PIRadioButtonGroup>("radioGroup");

            // Filling comes last, after cmbFreightTools is bound.
            FillFreightTools();
        }

        /// <summary>
        /// Füllt die Combobox mit Einträgen gemäß der StorageMeanListe
        /// </summary>
        private void FillFreightTools()
        {
            // Distinct types already on the order; any storage mean whose key is in this list is
            // left out of the combo box.
            List<string> addedPackageItems = new List<string>();           

            foreach (PackageItemValues item in lsPackageItemValues)
            {
                if (!addedPackageItems.Contains(item.pTyp))
                {
                    addedPackageItems.Add(item.pTyp);
                }
            }

            // Each entry shows psCode and carries the dictionary key as its value, which becomes
            // pTyp on save. For example, existing types A and A with storage means A and B give
            // the list [A], so only B is offered.
            cmbFreightTools.Fill(DatabaseLib.CStorageMean.pdictStorageMeans.Where(k => !addedPackageItems.Contains(k.Key)).Select(Code => new GUILayer.PIComboBoxItem<string>(Code.Value.psCode, Code.Key)).ToList());
        }

        public string GetRes(string res)
        {
            // A new resource-string lookup is created on every call.
            return (new GUILayer.PIResourceStrings()).GetStringResource(res);
        }

        private void btnCancelFreightTool_Click(object sender, EventArgs e)
        {
            // Closes without saving or calling pAddAction.
            Close(true);
        }

        public override System.Collections.Generic.List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads()
        {
            // Both thread overrides hand the form the application-wide thread lists.
            return Application.allWorkerThreads;
        }

        public override System.Collections.Generic.List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        private void btnAddFreightTool_Click(object sender, EventArgs e)
        {
            bool error = false;

            // Blank, non-numeric, zero or negative counts are invalid.
            int anzahl;
            if (!int.TryParse(txtAnzahl.pText, out anzahl) || anzahl <= 0)
            {
                error = true;
            }

            // The value "-1" counts as no type chosen.
            if (cmbFreightTools.pSelectedValue == "-1")
            {
                error = true;
            }

            // Invalid input returns silently: nothing is saved, no message is shown and the form
            // stays open.
            if (!error)
            {
                // Without an order nothing is saved and pAddAction is not called.
                if (pOrder != null)
                {
                    DatabaseLib.CPackageItem packageItem = new DatabaseLib.CPackageItem();
                    packageItem.pi4OrderId = pOrder.pi4OId;
                    packageItem.pNichtTausch = 0;
                    packageItem.psRegType = "man";

                    // The checked id of the group is compared with radGeliefert's id, and any
                    // other checked id books the count as returned.
                    if (radioGroup.pRadioCheckedId == radGeliefert.pId)
                    {
                        // int.Parse cannot fail here because TryParse accepted the same text. For
                        // example, 3 delivered gives pAnzahl 3 and pZurueck 0, while 3 returned
                        // gives pAnzahl 0 and pZurueck 3.
                        packageItem.pAnzahl = int.Parse(txtAnzahl.pText);
                        packageItem.pTauschStatus = "";
                        packageItem.pTyp = cmbFreightTools.pSelectedValue;
                        packageItem.pZurueck = 0;
                    }
                    else
                    {
                        packageItem.pAnzahl = 0;
                        packageItem.pTauschStatus = "";
                        packageItem.pTyp = cmbFreightTools.pSelectedValue;
                        packageItem.pZurueck = int.Parse(txtAnzahl.pText); ;
                    }
                    packageItem.psComment = txtComment.pText;
                    packageItem.pi4ServerOId = pOrder.pi4OIdServer;
                    packageItem.pbIsManuellAdded = true;
                    // The insert and the log entry run while the database lock is held, and the
                    // using block releases the lock even if Insert throws.
                    using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
                    {
                        Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Insert(packageItem);
                        Fennenix.Mobil.BaseLib.Logging.AddMessage(new Fennenix.Mobil.BaseLib.LogMessage(Fennenix.Mobil.BaseLib.Logging.LogLevel.INFO, "DB insert package item"));
                    }
                    // Called after the lock is released; the form itself is not closed here.
                    pAddAction();
                }
            }
        }

        #endregion
    }
}
