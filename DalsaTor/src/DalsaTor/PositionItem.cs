/*
 * Binds one row of a position list to its edit controls. FillRow unpacks the row's
 * PositionListViewItem, and FillListViewItem looks up the row's controls. It fills the
 * freight-tool combo box from CStorageMean.pdictStorageMeans and writes the user's type choice
 * back into the row's PositionItemValues. The controls are held in fields that are overwritten for
 * every row filled, and FillFreightTools reads those fields, so it must run after the lookups.
 * When any order of the row is read-only, the reference, count and type controls are disabled.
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
using Android.Util;
using Fennenix.Mobil.BaseLib;
using static Fennenix.Mobil.BaseLib.Logging;

namespace DalsaTor {
    public partial class PositionItem : PIDataAdapter {
        PITextBox txtAnzahl;
        PILabel lblHeaderTitle;
        PILabel lblHeaderType;
        PILabel lblAnzahl;
        PILabel lblType;
        public PITextBox txtComment;
        PITextBox txtReferenz;
        PIComboBox<String> cmbFreightTools;
        PIButton btnCancelFreightTool;
        PIButton btnAddFreightTool;
        public COrder pOrder { get; set; }
        public Action pAddAction { get; set; }
        public CPosition pPosition { set; get; }
        /// <summary>
        /// Set by FillFreightTools: true when pPosition is assigned, false otherwise.
        /// </summary>
        public bool pbChangeExists { get; set; }

        public PositionItem(PIListView listView) : base(listView, "addposition_listitem") {
        }

        public override void FillRow(int position, PIListViewItem item) {
            // Both values come from item.pData, which must be a PositionListViewItem, because any
            // other type makes the cast throw.
            PositionItemValues pkItem = ((PositionListViewItem)item.pData).pPositionItem;
            List<COrder> order = ((PositionListViewItem)item.pData).pOrder;

            FillListViewItem(item, pkItem, order);
        }

        private void FillListViewItem(PIListViewItem item, PositionItemValues pkItem, List<COrder> order) {

            txtAnzahl = item.GetControl<PITextBox>("txtAnzahl");
            lblHeaderTitle = item.GetControl<PILabel>("lblHeaderTitle");
            lblHeaderType = item.GetControl<PILabel>("lblHeaderType");
            lblAnzahl = item.GetControl<PILabel>("lblAnzahl");
            txtReferenz = item.GetControl<PITextBox>("txtReferenz");
            cmbFreightTools = item.GetControl<PIComboBox<String>>("cmbFreightTools");
            btnAddFreightTool = item.GetControl<PIButton>("btnAddFreightTool");
            btnAddFreightTool.Click += btnAddFreightTool_Click;
            btnCancelFreightTool = item.GetControl<PIButton>("btnCancelFreightTool");
            btnCancelFreightTool.Click += btnCancelFreightTool_Click;

            // Placed after the control lookups because FillFreightTools writes into
            // cmbFreightTools, txtAnzahl and txtReferenz through these fields.
            FillFreightTools();
            
            cmbFreightTools.pSelectedValue = pkItem.pTyp;

            // A null order list leaves every control as it is, and a single read-only order is
            // enough to disable the reference, count and type controls.
            if (order != null) {
                foreach (COrder o in order) {
                    if (o.pbReadOnly) {
                        txtReferenz.pbEnabled = false;
                        txtAnzahl.pbEnabled = false;
                        cmbFreightTools.pbEnabled = false;
                    }
                }
            }

            // Copies each new selection back into pkItem.pTyp, so the row's values object holds
            // what the user picked and a later FillRow shows it again.
            cmbFreightTools.ValueChanged += (a, b) => {
                Logging.AddMessage(new LogMessage(LogLevel.Information, $"State changed"));
                pkItem.pTyp = cmbFreightTools.pSelectedValue;
            };

            // These lines overwrite what FillFreightTools and the first lookup set: the combo box
            // ends up enabled with the row's saved type selected, and the count shows pkItem.pAnzahl
            // rather than pPosition.pi4PosNo.
            cmbFreightTools.pbEnabled = true;
            cmbFreightTools.pSelectedValue = pkItem.pTyp;
            txtAnzahl.pText = pkItem.pAnzahl.ToString();
            
            // Keeps the row item on the count box's tag, so code that only gets the text box can
            // reach its row.
            txtAnzahl.pTag = item;
            
            // The read-only check is applied again because the combo box was just enabled above.
            // Without this pass, a read-only order would leave the type selectable.
            if (order != null) {
                foreach (COrder o in order) {
                    if (o.pbReadOnly) {
                        txtReferenz.pbEnabled = false;
                        txtAnzahl.pbEnabled = false;
                        cmbFreightTools.pbEnabled = false;
                        break;
                    }
                }
            }

        }

        private void FillFreightTools() {
            List<PIComboBoxItem<String>> pxlType = new List<PIComboBoxItem<string>>();
            // When a position is set, the combo box is filled only if the position has a package
            // code. A position with an empty code leaves the list unfilled and the count and
            // reference untouched.
            if (pPosition != null) {
                pbChangeExists = true;
                if (!String.IsNullOrEmpty(pPosition.psPackageCode)) {
                    // Each storage mean is listed with psCode as display text and its dictionary
                    // key as value, and the position's package code is preselected.
                    pxlType = CStorageMean.pdictStorageMeans
                             .Select(Code => new PIComboBoxItem<String>(Code.Value.psCode, Code.Key))
                             .ToList();
                    cmbFreightTools.Fill(pxlType, pPosition.psPackageCode);
                    cmbFreightTools.pbEnabled = true;
                    txtAnzahl.pText = pPosition.pi4PosNo.ToString();
                    txtReferenz.pText = pPosition.psContentDesc;
                }
            } else {
                pbChangeExists = false;
                pxlType = CStorageMean.pdictStorageMeans
                             .Select(Code => new PIComboBoxItem<String>(Code.Value.psCode, Code.Key))
                             .ToList();
                cmbFreightTools.Fill(pxlType);
            }
            
        }

        public string GetRes(string res) {
            // A new PIResourceStrings is created for each lookup.
            var resStr = new PIResourceStrings();
            return resStr.GetStringResource(res);
        }

        public String GetResourceFromDict(int id, string section) {
            // Keys are the section name followed by the id, with -1 mapped to 0. For example,
            // section "Pos" with id 3 gives "Pos3", and id -1 gives "Pos0".
            string romanNumeral = "";

            if(id == -1) {
                romanNumeral = GetRes(section + 0);
            } else {
                romanNumeral = GetRes(section + id);
            }
            
            return romanNumeral;
        }

    }
}
