using System.Collections.Generic;
using Android.Widget;
using Android;
using System;
using System.Linq;
using Android.Content;
using Android.Views;

namespace GUILayer
{
    /// <summary>
    /// Spinner wrapper whose items carry a typed value, a visible text and a language code.
    /// </summary>
    public class PILanguageComboBox<T> : PIControl
    {
        ArrayAdapter<PILanguageComboBoxItem<T>> paSpinnerArrayAdapter;
        private List<PILanguageComboBoxItem<T>> m_xlContent;

        event EventHandler<AdapterView.ItemSelectedEventArgs> m_EventItemSelected;

        Spinner pSpinner
        {
            get { return this.pView as Spinner; }
        }

        private PILanguageComboBox(PIForm parent, View cb)
            : base(parent, cb)
        {
        }

        public event System.EventHandler ValueChanged
        {
            // Every selection raises ValueChanged with this control as sender and null args;
            // remove does nothing, so a handler cannot be detached.
            add { HandleAddEvent<AdapterView.ItemSelectedEventArgs>("ItemSelected", (sender, e) => { value(this, null); }); }
            remove { }
        }

        public void Fill(List<PILanguageComboBoxItem<T>> xlContent)
        {
            this.m_xlContent = xlContent;
            // The adapter shows each item through its ToString, which returns psVisibleValue.
            this.paSpinnerArrayAdapter = new ArrayAdapter<PILanguageComboBoxItem<T>>(Android.App.Application.Context, PIResources.GetLayoutResource("spinnerlayout"), xlContent);
            this.paSpinnerArrayAdapter.SetDropDownViewResource(PIResources.GetLayoutResource("langdropdown_list"));
            this.pSpinner.Adapter = paSpinnerArrayAdapter;
        }

        /// <summary>
        /// Selects the first item; with a non-empty list something is always selected.
        /// </summary>
        public void selectNothing()
        {
            pSpinner.SetSelection(0);
        }

        public T pSelectedValue
        {
            get {
                // SelectedItem is null only when the list is empty, so the default of T is
                // returned then.
                if (pSpinner.SelectedItem == null)
                {
                    return default(T);
                }
                return ((PILanguageComboBoxItem<T>)pSpinner.SelectedItem).poInternalValue; }
            set
            {
                // Matching uses Equals on the stored value; a value not in the list leaves the
                // selection unchanged.
                PILanguageComboBoxItem<T> oToSelect = this.m_xlContent.Where((PILanguageComboBoxItem<T> Item) => {return Item.poInternalValue.Equals(value);}).FirstOrDefault();
                if (oToSelect != null)
                {
                    var position = this.paSpinnerArrayAdapter.GetPosition(oToSelect);
                    this.pSpinner.SetSelection(position, true);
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
		
	/// <summary>
	/// represents an Item for the spinner which contains one or more informations
	/// </summary>
	/// <typeparam name="T">type of the internal value of the item</typeparam>
	public class PILanguageComboBoxItem<T> : Java.Lang.Object    
	{
		/// <summary>
		/// the internal value of the item
		/// </summary>
		public T poInternalValue { get; set; }

		/// <summary>
		/// is shown inside the spinner
		/// </summary>
		public string psVisibleValue{ get; set; }

		public string psLanguageCode{ get; set; }
		
		/// <summary>
		/// shows the val
		/// </summary>
		public override string ToString()
		{
			// The spinner text comes from here, so a null visible value shows as empty.
			return this.psVisibleValue;
		}

		/// <summary>
		/// creates an item for the spinner which contains one or more informations;
		/// </summary>
		/// <param name="sVisibleValue">is shown inside the spinner</param>
		/// <param name="oInternalValue">the internal value of the item</param>
		/// <param name="sLanguageCode">the internal language code of a "culture" item</param>
		public PILanguageComboBoxItem(string sVisibleValue, T oInternalValue, string sLanguageCode)
		{
			this.poInternalValue = oInternalValue;
			this.psVisibleValue = sVisibleValue;
			this.psLanguageCode = sLanguageCode;
		}
	}	
}
