/*
 * Shows one editable row per DataItem inside the wrapped LinearLayout. InitLayout stores the row
 * layout and starts an empty item list. Each Add inflates a row, fills its header labels,
 * quantity, return and comment boxes and status combo box from the item, and wires change handlers
 * that write edits back into that item. Every text box carries its item's list index in pTag, and
 * the handlers use it to find the item in dataItems. Clear empties the list and the layout
 * together, which keeps row positions and list indices aligned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace GUILayer
{
    public class PILayoutListObvovio : PIControl
    {
        private Android.Widget.LinearLayout pLinearLayoutView
        {
            get
            {
                return pView as Android.Widget.LinearLayout;
            }
        }

        private int m_pi4ResourceId = 0;

        public List<DataItem> dataItems;

        private PILayoutListObvovio(PIForm parent, Android.Views.View btn) : base(parent, btn)
        {

        }

        public void InitLayout(string resource)
        {
            m_pi4ResourceId = PIResources.GetLayoutResource(resource);
            dataItems = new List<DataItem>();
        }

        public void Clear()
        {
            dataItems.Clear();
            pLinearLayoutView.RemoveAllViews();
        }

        public void Add(DataItem newItem)
        {
            dataItems.Add(newItem);
            var listitem = PIActivity.pLastCreatedForm.LayoutInflater.Inflate(m_pi4ResourceId, pLinearLayoutView, false);
            // The row is wrapped as PILayoutList only so its child controls can be looked up by
            // name.
            PILayoutList newView = PIControl.FromView<PILayoutList>(pForm, listitem);
            PILabel lblHeaderCode = newView.GetControl<PILabel>("lblHeaderType");
            PILabel lblHeaderNumber = newView.GetControl<PILabel>("lblHeaderNumber");
            PILabel lblHeaderReject = newView.GetControl<PILabel>("lblHeaderReject");
            lblHeaderCode.pLocalizeText = "Package_Typ";
            lblHeaderNumber.pLocalizeText = "Package_NumberLabel";
            lblHeaderReject.pLocalizeText = "Packagel_ReturnLabel";
            PILabel lblType = newView.GetControl<PILabel>("lblType");
            lblType.pText = newItem.pTyp;
            PITextBox txtAnzahl = newView.GetControl<PITextBox>("txtAnzahl");
            // The item was just appended, so Count() - 1 is its index: the third Add after a Clear
            // tags its boxes with 2.
            txtAnzahl.pTag = dataItems.Count() - 1;
            txtAnzahl.SetSelectFocus(true);
            PITextBox txtZurueck = newView.GetControl<PITextBox>("txtZurueck");
            txtZurueck.SetSelectFocus(true);
            txtZurueck.pTag = dataItems.Count() - 1;
            PITextBox txtComment = newView.GetControl<PITextBox>("txtComment");
            txtComment.pTag = dataItems.Count() - 1;
            PILabel lblReason = newView.GetControl<PILabel>("lblReason");
            lblReason.pLocalizeText = "Package_Reason";
            PIComboBox<string> cmbState = newView.GetControl<PIComboBox<string>>("cmbPackageStatus");
            cmbState.Fill(newItem.pReasonStatus.Select(Code => new PIComboBoxItem<string>(Code.Value, Code.Key)).ToList());
            cmbState.pSelectedValue = newItem.pTauschStatus;
            // Every selection change is copied back into pTauschStatus, so the item holds the
            // current choice without any read-back step.
            cmbState.ValueChanged += (b, c) =>
            {
                newItem.pTauschStatus = cmbState.pSelectedValue;
                var SelValue = cmbState.pSelectedValue;
            };
            lblReason.pColor = System.Drawing.Color.LightGray;
            if (cmbState.pSelectedValue != "-1")
            {
                cmbState.pbEnabled = true;
            }
            else
            {
                cmbState.pbEnabled = false;
            }
            txtAnzahl.pText = newItem.pAnzahl.ToString();
            txtZurueck.pText = newItem.pZurueck.ToString();
            // A null or empty comment leaves the box's text as the layout defines it.
            if (!String.IsNullOrEmpty(newItem.psComment))
            {
                txtComment.pText = newItem.psComment;
            }
            

            txtAnzahl.DisableKeyboard();
            txtZurueck.DisableKeyboard();
            // With pbReadOnly true, all four inputs are disabled; otherwise all four are enabled.
            if (newItem.pbReadOnly == true)
            {
                txtComment.pbEnabled = false;
                txtAnzahl.pbEnabled = false;
                txtZurueck.pbEnabled = false;
                cmbState.pbEnabled = false;
            }
            else
            {
                txtComment.pbEnabled = true;
                txtAnzahl.pbEnabled = true;
                txtZurueck.pbEnabled = true;
                cmbState.pbEnabled = true;
            }
            // Text that does not parse as an int, such as an empty box or "3x", is stored as 0,
            // because TryParse sets val to 0 on failure. The target item is found through the pTag
            // index, not through newItem.
            txtAnzahl.SetOnTextChangedListener((() => {
                int val = 0;
                int.TryParse(txtAnzahl.pText,out val);
                Console.WriteLine(val);
                dataItems.ElementAt(int.Parse((txtAnzahl.pTag).ToString())).pAnzahl = val; }));
            txtZurueck.SetOnTextChangedListener((() => {
                int val = 0;
                int.TryParse(txtZurueck.pText, out val);
                Console.WriteLine(val);
                dataItems.ElementAt(int.Parse((txtZurueck.pTag).ToString())).pZurueck = val; }));
            // Comment text is stored exactly as typed, with no parsing.
            txtComment.SetOnTextChangedListener((() => { dataItems.ElementAt(int.Parse((txtComment.pTag).ToString())).psComment = txtComment.pText; }));

            pLinearLayoutView.AddView(listitem);

        }

    }

}
