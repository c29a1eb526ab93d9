/*
 * Wraps a MultiSpinner view so callers work with typed PISpinnerMultiItem<T> entries instead of
 * adapter positions. Fill installs an ArrayAdapter over the given list and keeps that list, which
 * the pSelectedValue setter searches, so Fill must run before a value is set. The wrapper
 * registers itself as the spinner's accept-button listener and closes the spinner when that button
 * is clicked.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Widget;
using Android.Views;
using Android.Content;

namespace GUILayer
{
    public class PISpinnerMulti<T> : Java.Lang.Object, Android.Views.View.IOnClickListener
    {
        private View pView;
        /// <summary>
        /// Cast of pView; it is null when the view is not a MultiSpinner, and then the
        /// constructor's listener call throws.
        /// </summary>
        private MultiSpinner pSpinner { get { return pView as MultiSpinner; } }
        private ArrayAdapter<PISpinnerMultiItem<T>> paSpinnerArrayAdapter;
        private List<PISpinnerMultiItem<T>> m_xlContent;
        private Context context;

        private PISpinnerMulti(Context parent, View cb)
        {
            this.context = parent;
            this.pView = cb;
            pSpinner.setBtnAcceptClickListener(this);
        }

        public void SetPrompt(string text)
        {
            this.pSpinner.Prompt = text;
        }

        public void OnClick(View v)
        {
            try
            {
                if (pSpinner != null)
                {
                    pSpinner.Close();
                }
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine("Exception PISpinnerAdvanced close:" + ex.StackTrace);
            }
        }

        /// <summary>
        /// The adapter is cleared first. The new ArrayAdapter shows each item's ToString, its
        /// psVisibleValue, using the spinnerview layout, with double_dropdownlist for the
        /// drop-down.
        /// </summary>
        public void Fill(List<PISpinnerMultiItem<T>> xlContent)
        {
            this.pSpinner.Adapter = null;
            this.m_xlContent = xlContent;

            this.paSpinnerArrayAdapter = new ArrayAdapter<PISpinnerMultiItem<T>>(this.context,
PIResources.GetLayoutResource("spinnerview"),
xlContent);

            this.paSpinnerArrayAdapter.SetDropDownViewResource(PIResources.GetLayoutResource("double_dropdownlist"));

            this.pSpinner.Adapter = paSpinnerArrayAdapter;
        }

        /// <summary>
        /// Selects position 0, the first entry of the list, rather than clearing the selection.
        /// </summary>
        public void selectNothing()
        {
            this.pSpinner.SetSelection(0);
        }

        public T pSelectedValue
        {
            get
            {
                if (pSpinner.SelectedItem == null)
                {
                    return default(T);
                }
                else
                {
                    return ((PISpinnerMultiItem<T>)pSpinner.SelectedItem).poInternalValue;
                }
            }

            // Selects the first item whose poInternalValue equals value; no match leaves the
            // selection unchanged, and an item with a null poInternalValue reached before a match
            // throws NullReferenceException.
            set
            {
                PISpinnerMultiItem<T> oItem = this.m_xlContent.Where(Item =>
Item.poInternalValue.Equals(value)).FirstOrDefault();
                if (oItem != null)
                {

                    int oPosition = this.paSpinnerArrayAdapter.GetPosition(oItem);
                    this.pSpinner.SetSelection(oPosition, true);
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
