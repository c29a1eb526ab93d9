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
    /// Spinner wrapper with a placeholder item and an accept button that closes the spinner.
    /// </summary>
    public class PISpinnerAdvanced<T> : PIControl, View.IOnClickListener
    {
        ArrayAdapter<PISpinnerAdvancedItem<T>> paSpinnerArrayAdapter;
        private List<PISpinnerAdvancedItem<T>> m_xlContent;

        event EventHandler<AdapterView.ItemSelectedEventArgs> m_EventItemSelected;

        CustomSpinner pSpinner
        {
            get { return this.pView as CustomSpinner; }
        }

        private PISpinnerAdvanced(PIForm parent, View cb)
            : base(parent, cb)
        {
            // This control handles the accept button click; see OnClick.
            pSpinner.setBtnAcceptClickListener(this);
        }

        public void SetPrompt(string text)
        {
            this.pSpinner.Prompt = text;
        }

        public event System.EventHandler ValueChanged
        {
            add { HandleAddEvent<AdapterView.ItemSelectedEventArgs>("ItemSelected", (sender, e) => { value(this, null); }); }
            remove { }
        }

        public void OnClick(View v)
        {
            try
            {
                if (this.pSpinner != null)
                {
                    pSpinner.Close();
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("Exception PISpinnerAdvanced close:" + ex.StackTrace);
            }
        }

        public string GetRes(string res)
        {
            PIResourceStrings datamanager = new PIResourceStrings();
            return datamanager.GetStringResource(res);
        }
        
        public void Fill(List<PISpinnerAdvancedItem<T>> xlContent)
        {
            // Clears the old adapter first so the spinner does not show stale items while the list
            // is replaced.
            pSpinner.Adapter = null;
            // The placeholder holds "-1" as a string, while the adapter holds items of type T.
            PISpinnerAdvancedItem<string> pItem = new PISpinnerAdvancedItem<string>(GetRes("PleaseSelect"), "-1");
            this.m_xlContent = xlContent;
            this.paSpinnerArrayAdapter = new ArrayAdapter<PISpinnerAdvancedItem<T>>(Android.App.Application.Context, PIResources.GetLayoutResource("spinnerlayout"), xlContent);
            // ArrayAdapter wraps the given list, so this Add also appends the placeholder to
            // xlContent, as the last item.
            this.paSpinnerArrayAdapter.Add(pItem);
            this.paSpinnerArrayAdapter.SetDropDownViewResource(PIResources.GetLayoutResource("dropdown_list"));
            this.pSpinner.Adapter = paSpinnerArrayAdapter;
        }

        /// <summary>
        /// Selects position 0, which is the first content item, not the placeholder, when the list
        /// is non-empty.
        /// </summary>
        public void selectNothing()
        {
            pSpinner.SetSelection(0);
        }

        public T pSelectedValue
        {
            get {
                // Null only when nothing is selectable.
                if (pSpinner.SelectedItem == null)
                {
                    return default(T);
                }
                PISpinnerAdvancedItem<T> oSelected = pSpinner.SelectedItem as PISpinnerAdvancedItem<T>;
                if (oSelected != null)
                {
                    return oSelected.poInternalValue;
                }
                // The placeholder holds "-1" as a string; it is returned as -1 of type T.
                return (T)Convert.ChangeType(((PISpinnerAdvancedItem<string>)pSpinner.SelectedItem).poInternalValue, typeof(T)); }
            set
            {
                // Matching uses Equals; a value that is not found leaves the selection as it is.
                PISpinnerAdvancedItem<T> oToSelect = this.m_xlContent.Where((PISpinnerAdvancedItem<T> Item) => {return Item.poInternalValue.Equals(value);}).FirstOrDefault();
                if (oToSelect != null)
                {
                    var position = this.paSpinnerArrayAdapter.GetPosition(oToSelect);
                    this.pSpinner.SetSelection(position, true);
                }
            }
        }

        /// <summary>
        /// Selecting the placeholder still counts as a selection here.
        /// </summary>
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
	public class PISpinnerAdvancedItem<T> : Java.Lang.Object    
	{
		/// <summary>
		/// the internal value of the item
		/// </summary>
		public T poInternalValue { get; set; }

		/// <summary>
		/// is shown inside the spinner
		/// </summary>
		public string psVisibleValue{ get; set; }

		/// <summary>
		/// shows the val
		/// </summary>
		public override string ToString()
		{
			return this.psVisibleValue;
		}

		/// <summary>
		/// creates an item for the spinner which contains one or more informations;
		/// </summary>
		/// <param name="sVisibleValue">is shown inside the spinner</param>
		/// <param name="oInternalValue">the internal value of the item</param>
		public PISpinnerAdvancedItem(string sVisibleValue, T oInternalValue)
		{
			this.poInternalValue = oInternalValue;
			this.psVisibleValue = sVisibleValue;
		}
	}	
}
