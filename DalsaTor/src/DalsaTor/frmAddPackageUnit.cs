/*
 * Form that either creates a new position for the current order or edits an existing one, with a
 * storage-mean type, a count and a reference text. The mode is set in FillFreightTools during
 * InitForm: a non-null pPosition switches to edit mode and prefills the controls. So pPosition, or
 * else pOrder, must be set before InitForm. Saving validates the input, then updates pPosition or
 * inserts a new CPosition under the database lock, and calls pAddAction in both cases.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace DalsaTor
{
    public class frmAddPackageUnit : GUILayer.PIForm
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
        private GUILayer.PITextBox txtReferenz;

        private GUILayer.PIComboBox<string> cmbFreightTools;
        #endregion

        #region Properties

        /// <summary>
        /// Aktueller Auftrag
        /// </summary>
        public DatabaseLib.COrder pOrder { get; set; }

        /// <summary>
        /// Callbackaktion zur Initialisierung der Positionen in der Auftragsseite
        /// </summary>
        public Action pAddAction { get; set; }

        /// <summary>
        /// Position to edit; null means a new position is created for pOrder.
        /// </summary>
        public DatabaseLib.CPosition pPosition { get; set; }

        /// <summary>
        /// Set by FillFreightTools rather than by the caller: it is true whenever pPosition is
        /// non-null.
        /// </summary>
        public bool pbChangeExists { get; set; }

        #endregion

        #region public methodendefinition überschreiben

        /// <summary>
        /// Formulartag
        /// </summary>
        public override int FormTag { get { return 155; } }

        /// <summary>
        /// Initialisierung des Formulars
        /// </summary>
        public override void InitForm()
        {
            txtAnzahl = GetControl<GUILayer.PITextBox>("txtAnzahl");
            lblHeaderTitle = GetControl<GUILayer.PILabel>("lblHeaderTitle");
            lblHeaderType = GetControl<GUILayer.PILabel>("lblHeaderType");
            lblAnzahl = GetControl<GUILayer.PILabel>("lblAnzahl");
            txtReferenz = GetControl<GUILayer.PITextBox>("txtReferenz");
            cmbFreightTools = GetControl<GUILayer.PIComboBox<string>>("cmbFreightTools");

            btnAddFreightTool = GetControl<GUILayer.PIButton>("btnAddFreightTool");
            btnAddFreightTool.Click += new EventHandler(btnAddFreightTool_Click);

            btnCancelFreightTool = GetControl<GUILayer.PIButton>("btnCancelFreightTool");
            btnCancelFreightTool.Click += new EventHandler(btnCancelFreightTool_Click);

            // Must run after the controls are bound, since it writes to them and sets
            // pbChangeExists.
            FillFreightTools();
        }

        private void btnAddFreightTool_Click(object sender, EventArgs e)
        {
            bool error = false;

            // "0", blank and non-numeric text are rejected.
            int count;
            if (string.IsNullOrEmpty(txtAnzahl.pText) || txtAnzahl.pText == "0" || !int.TryParse(txtAnzahl.pText, out count))
            {
                error = true;
            }

            // The value "-1" counts as no type chosen.
            if (cmbFreightTools.pSelectedValue == "-1")
            {
                error = true;
            }

            // Invalid input returns silently and leaves the form open.
            if (!error)
            {
                #region changeexists
                // In edit mode the type, the count and the reference are written back.
                if (pbChangeExists)
                {
                    // The count is stored in pi4PosNo, and parsing cannot fail after the TryParse
                    // check.
                    pPosition.psPackageCode = cmbFreightTools.pSelectedValue;
                    pPosition.psContentDesc = txtReferenz.pText;
                    pPosition.pi4PosNo = int.Parse(txtAnzahl.pText); ;
                    pPosition.pbIsManuellAdded = true;

                    using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
                    {
                        // Update writes back the existing record; edit mode needs no pOrder.
                        Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Update(pPosition);
                    }
                   pAddAction();
                
                    // The return keeps edit mode from also inserting a new position.
                    return;
                }
                #endregion

                // In new mode without an order, nothing is saved and pAddAction is not called.
                if (pOrder != null)
                {
                    List<DatabaseLib.CPackageUnit> lsPackageUnits = new List<DatabaseLib.CPackageUnit>();

                    DatabaseLib.CPosition oPosition = new DatabaseLib.CPosition();
                    oPosition.psPackageCode = cmbFreightTools.pSelectedValue;
                    oPosition.psContentDesc = txtReferenz.pText;
                    oPosition.pi4PosNo = int.Parse(txtAnzahl.pText);
                    oPosition.pbIsManuellAdded = true;
                    // Links the new position to the order by the order's local id pi4OId.
                    oPosition.pi4OrderOId = pOrder.pi4OId;
                    using (Fennenix.Mobil.BaseLib.CSQL.LockDb())
                    {
                        Fennenix.Mobil.BaseLib.CSQL.pDBLocked.Insert(oPosition);
                    }

                    pAddAction();

                }
            }
        }

        /// <summary>
        /// Füllt die Combobox mit Einträgen gemäß der StorageMeanListe
        /// </summary>
        private void FillFreightTools()
        {
            if (pPosition != null)
            {
                pbChangeExists = true;

                // A position with an empty package code leaves the combo box unfilled and the text
                // boxes empty, although edit mode is still on.
                if (!string.IsNullOrEmpty(pPosition.psPackageCode))
                {
                    // All storage means are offered, and the position's current code is passed
                    // together with the list.
                    cmbFreightTools.Fill(
                 DatabaseLib.CStorageMean.pdictStorageMeans.Select(Code =>
                 new GUILayer.PIComboBoxItem<string>(Code.Value.psCode, Code.Key)).ToList(), pPosition.psPackageCode);
                    cmbFreightTools.pbEnabled = true;
                    txtAnzahl.pText = pPosition.pi4PosNo.ToString();
                    txtReferenz.pText = pPosition.psContentDesc;
                }
            }
            else
            {
                pbChangeExists = false;
               

                // New mode offers every storage mean, with no filter on types the order already
                // has.
                cmbFreightTools.Fill(
                   DatabaseLib.CStorageMean.pdictStorageMeans.Select(Code =>
                   new GUILayer.PIComboBoxItem<string>(Code.Value.psCode, Code.Key)).ToList());
            }

        }

        public string GetRes(string res)
        {
            return (new GUILayer.PIResourceStrings()).GetStringResource(res);
        }

        private void btnCancelFreightTool_Click(object sender, EventArgs e)
        {
            // Closes without saving or calling pAddAction.
            Close(true);
        }

        public override System.Collections.Generic.List<ThreadInterface.IWorkerThread> AllApplicationWorkerThreads()
        {
            // Both thread overrides return the application-wide thread lists.
            return Application.allWorkerThreads;
        }

        public override System.Collections.Generic.List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        #endregion

    }
}
