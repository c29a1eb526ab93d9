/*
 * Shows one editable row per DataItemPos inside the wrapped LinearLayout. InitLayout stores the
 * row layout and a fresh item list. Add inflates a row, fills its quantity and reference boxes and
 * type combo box from the item, and wires handlers that write each edit back into the item. Clear
 * empties the list and the layout together. DataItemPos holds the per-row values, including the
 * type choices the combo box offers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace GUILayer
{
    public class PILayoutListPos : PIControl
    {
        
        private Android.Widget.LinearLayout pLinearLayoutView
        {
            get
            {
                return pView as Android.Widget.LinearLayout;
            }
        }

        private int m_pi4ResourceId = 0;

        public List<DataItemPos> dataItems;

        private PILayoutListPos(PIForm parent, Android.Views.View btn) : base(parent, btn)
        {

        }

        public void InitLayout(string resource)
        {
            m_pi4ResourceId = PIResources.GetLayoutResource(resource);
            dataItems = new List<DataItemPos>();
        }

        public void Clear()
        {
            dataItems.Clear();
            pLinearLayoutView.RemoveAllViews();
        }

        public void Add(DataItemPos newItem)
        {
            dataItems.Add(newItem);
            var listitem = PIActivity.pLastCreatedForm.LayoutInflater.Inflate(m_pi4ResourceId, pLinearLayoutView, false);
            PILayoutList newView = PIControl.FromView<PILayoutList>(pForm, listitem);
            PITextBox txtAnzahl = newView.GetControl<PITextBox>("txtAnzahl");
            // Count() - 1 is the index of the item just appended, and the handlers below read it
            // back from pTag to find the item in dataItems.
            txtAnzahl.pTag = dataItems.Count() - 1;
            PILabel lblHeaderCode = newView.GetControl<PILabel>("lblHeaderType");
            PILabel lblHeaderReject = newView.GetControl<PILabel>("lblAnzahl");

            PITextBox txtReferenz = newView.GetControl<PITextBox>("txtReferenz");
            txtReferenz.pTag = dataItems.Count() - 1;

            PIComboBox<string> cmbFreightTools = newView.GetControl<PIComboBox<string>>("cmbFreightTools");
            // The combo box lists the pTypeSelection entries, and the ValueChanged handler copies
            // each new selection into pTyp.
            cmbFreightTools.Fill(newItem.pTypeSelection.Select(Code => new PIComboBoxItem<string>(Code.Value, Code.Key)).ToList());
            cmbFreightTools.pSelectedValue = newItem.pTyp;
            cmbFreightTools.ValueChanged += (b, c) =>
            {
                newItem.pTyp = cmbFreightTools.pSelectedValue;
                var SelValue = cmbFreightTools.pSelectedValue;
            };
            txtAnzahl.pText = newItem.pAnzahl.ToString();
            // psReference must not be null here, because ToString is called on it. The
            // parameterless constructor leaves it null, so it has to be set before such an item is
            // added.
            txtReferenz.pText = newItem.psReference.ToString();

            txtAnzahl.DisableKeyboard();
            txtReferenz.DisableKeyboard();
            // With pbReadOnly true, all three inputs are disabled; otherwise all three are
            // enabled.
            if (newItem.pbReadOnly == true)
            {
                txtReferenz.pbEnabled = false;
                txtAnzahl.pbEnabled = false;
                cmbFreightTools.pbEnabled = false;
            }
            else
            {
                txtReferenz.pbEnabled = true;
                txtAnzahl.pbEnabled = true;
                cmbFreightTools.pbEnabled = true;
            }
            // A quantity that fails to parse, such as an empty box or "1a", is stored as 0.
            txtAnzahl.SetOnTextChangedListener((() => {
                int val = 0;
                int.TryParse(txtAnzahl.pText,out val);
                Console.WriteLine(val);
                dataItems.ElementAt(int.Parse((txtAnzahl.pTag).ToString())).pAnzahl = val; }));
            txtReferenz.SetOnTextChangedListener((() => { dataItems.ElementAt(int.Parse((txtReferenz.pTag).ToString())).psReference = txtReferenz.pText; }));

            pLinearLayoutView.AddView(listitem);

        }

    }

    /// <summary>
    /// Holds the per-row values for PILayoutListPos, whose change handlers update pTyp, pAnzahl and
    /// psReference in place.
    /// </summary>
    public class DataItemPos
    {
        public Dictionary<string, string> pTypeSelection { get; set; }
        public string pTyp { get; set; }
        public int pAnzahl { get; set; }
        public string psReference { get; set; }

        public bool pbReadOnly { get; set; }
        public string pGuid { get; set; }

        public int pi4PosId { get; set; }

        public DataItemPos()
        {
        }

        /// <summary>
        /// ronly and posid are optional and default to false and 0.
        /// </summary>
        public DataItemPos(Dictionary<string, string> typeSelection, string Typ, int Anzahl, string reference, string guid, bool ronly = false, int posid = 0)
        {
            pi4PosId = posid;
            pGuid = guid;
            pbReadOnly = ronly;
            pTypeSelection = typeSelection;
            pTyp = Typ;
            pAnzahl = Anzahl;
            psReference = reference;
        }
    }

}
