/*
 * Wraps an Android Spinner as a control that lists PIComboBoxItem<T> entries through a plain
 * ArrayAdapter. Fill binds the caller's list and can preselect an entry by its visible text.
 * pSelectedValue reads the selected entry's internal value, and its setter selects by internal
 * value. It finds the entry in the stored list and its position in the adapter, so Fill must come
 * first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Widget;

namespace GUILayer
{
    /// <summary>
    /// A ComboBox with combost item of type T
    /// </summary>
    public class PIComboBox<T> : PIControl
    {
        #region Attribute

        private ArrayAdapter<PIComboBoxItem<T>> paSpinnerArrayAdapter;

        private List<PIComboBoxItem<T>> m_xlContent;

        private event EventHandler<AdapterView.ItemSelectedEventArgs> m_EventItemSelected;

        #endregion

        #region Propertie

        private Spinner pSpinner { get { return pView as Spinner; } }

        #endregion

        #region Constructor

        private PIComboBox(PIForm parent, Android.Views.View cb)
            : base(parent, cb)
        {
        }

        #endregion

        public event EventHandler ValueChanged
        {
            // Subscribers get this control as sender and null event arguments.
            add { HandleAddEvent("ItemSelected", (EventHandler<AdapterView.ItemSelectedEventArgs>)delegate { value(this, null); }); }
            remove { }
        }

        public void Fill(List<PIComboBoxItem<T>> xlContent, string key = "-1")
        {
            m_xlContent = xlContent;
            paSpinnerArrayAdapter = new ArrayAdapter<PIComboBoxItem<T>>(global::Android.App.Application.Context, PIResources.GetLayoutResource("spinnerlayout"), xlContent);
            paSpinnerArrayAdapter.SetDropDownViewResource(PIResources.GetLayoutResource("dropdown_list"));
            pSpinner.Adapter = paSpinnerArrayAdapter;


            // A key of "-1" means no preselection, so an entry whose visible text is "-1" can't be
            // chosen this way. Example: for entries "Red" and "Blue" with key "Blue", the first
            // match is at index 1 and becomes selected; an unknown key leaves the selection
            // untouched.
            if (key != "-1")
            {
                PIComboBoxItem<T> found = xlContent.Where(Item => Item.psVisibleValue == key).FirstOrDefault<PIComboBoxItem<T>>(); ;


                if (found != null)
                {
                    var index = xlContent.IndexOf(xlContent.Where(s => s.psVisibleValue == key).First());
                    pSpinner.SetSelection(index);
                }
            }
        }


        public void Fill(List<PIComboBoxItem<T>> xlContent)
        {
            m_xlContent = xlContent;
            paSpinnerArrayAdapter = new ArrayAdapter<PIComboBoxItem<T>>(global::Android.App.Application.Context, PIResources.GetLayoutResource("spinnerlayout"), xlContent);
            paSpinnerArrayAdapter.SetDropDownViewResource(PIResources.GetLayoutResource("dropdown_list"));
            pSpinner.Adapter = paSpinnerArrayAdapter;
        }

        public void selectNothing()
        {
            // Selects the first entry; it does not produce an empty selection.
            pSpinner.SetSelection(0);
        }

        public T pSelectedValue
        {
            get
            {
                // Returns default(T) when nothing is selected.
                if (pSpinner.SelectedItem == null)
                    return default(T);

                return (pSpinner.SelectedItem as PIComboBoxItem<T>).poInternalValue;
            }
            set
            {
                // Matches by Equals on internal values; only the first match counts, and no match
                // keeps the current selection.
                PIComboBoxItem<T> itemToSet = m_xlContent.Where(Item => Item.poInternalValue.Equals(value)).FirstOrDefault<PIComboBoxItem<T>>(); ;

                if (itemToSet != null)
                {
                    int position = paSpinnerArrayAdapter.GetPosition(itemToSet);
                    pSpinner.SetSelection(position, true);
                }
            }
        }

        public bool pbNoneSelected
        {
            get
            {
                return pSpinner.SelectedItem == null;
            }
        }
    }
}
