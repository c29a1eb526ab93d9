/*
 * Wraps an Android Spinner as a control that lists PIImageComboBoxItem<string> entries through a
 * PILanguageDataAdapter with the spinnerlayout_language layout. Fill binds the caller's list and
 * can preselect an entry by its visible text. pSelectedValue reads and sets the selection by
 * internal string value, using the stored list and the adapter's positions, so Fill must come
 * first.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using GUILayer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GUILayer
{
    public class PIImageComboBox : PIControl
    {
        #region Attribute

        private PILanguageDataAdapter paSpinnerArrayAdapter;

        private List<PIImageComboBoxItem<string>> m_xlContent;

        private event EventHandler<AdapterView.ItemSelectedEventArgs> m_EventItemSelected;

        #endregion

        #region Propertie

        private Spinner pSpinner { get { return pView as Spinner; } }

        #endregion

        #region Constructor

        private PIImageComboBox(PIForm parent, Android.Views.View cb)
            : base(parent, cb)
        {
        }

        #endregion

        public event EventHandler ValueChanged
        {
            add { HandleAddEvent("ItemSelected", (EventHandler<AdapterView.ItemSelectedEventArgs>)delegate { value(this, null); }); }
            remove { }
        }

        /// <summary>
        /// A key of "-1" skips preselection; otherwise the first entry whose visible text equals
        /// the key is selected, and an unknown key leaves the selection alone.
        /// </summary>
        public void Fill(List<PIImageComboBoxItem<string>> xlContent, string key = "-1")
        {
            m_xlContent = xlContent;
            paSpinnerArrayAdapter = new PILanguageDataAdapter(global::Android.App.Application.Context, PIResources.GetLayoutResource("spinnerlayout_language"), xlContent);

            pSpinner.Adapter = paSpinnerArrayAdapter;


            if (key != "-1")
            {
                PIImageComboBoxItem<string> found = xlContent.Where(Item => Item.psVisibleValue == key).FirstOrDefault<PIImageComboBoxItem<string>>(); ;


                if (found != null)
                {
                    var index = xlContent.IndexOf(xlContent.Where(s => s.psVisibleValue == key).First());
                    pSpinner.SetSelection(index);
                }
            }
        }


        public void Fill(List<PIImageComboBoxItem<string>> xlContent)
        {
            m_xlContent = xlContent;
            paSpinnerArrayAdapter = new PILanguageDataAdapter(global::Android.App.Application.Context, PIResources.GetLayoutResource("spinnerlayout_language"), xlContent);
            pSpinner.Adapter = paSpinnerArrayAdapter;
        }

        public void selectNothing()
        {
            // Selects the first entry rather than clearing the selection.
            pSpinner.SetSelection(0);
        }

        public string pSelectedValue
        {
            get
            {
                // Returns null when no entry is selected.
                if (pSpinner.SelectedItem == null)
                    return null;

                return (pSpinner.SelectedItem as PIImageComboBoxItem<string>).poInternalValue;
            }
            set
            {
                // Compares internal values with string equality, so case matters; the first match
                // is selected, and no match changes nothing.
                PIImageComboBoxItem<string> itemToSet = m_xlContent.Where(Item => Item.poInternalValue.Equals(value)).FirstOrDefault<PIImageComboBoxItem<string>>(); ;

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
