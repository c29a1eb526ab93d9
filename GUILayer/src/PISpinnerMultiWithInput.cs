/*
 * Gives a MultiSpinnerWithInput view the same typed interface as PISpinnerMulti, over
 * PISpinnerMultiWithInputItem<T> entries. Fill installs an ArrayAdapter showing each item's text
 * and keeps the list for the pSelectedValue setter, so Fill must be called first. The getter
 * returns default(T) when nothing is selected. Clicking the spinner's accept button closes it,
 * because the wrapper registers itself as that listener.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Widget;
using Android.Views;
using Android.Content;

namespace GUILayer
{
    public class PISpinnerMultiWithInput<T> : Java.Lang.Object, Android.Views.View.IOnClickListener
    {
        private View pView;
        /// <summary>
        /// It is null when the view is not a MultiSpinnerWithInput, and then the constructor's
        /// listener call throws.
        /// </summary>
        private MultiSpinnerWithInput pSpinner { get { return pView as MultiSpinnerWithInput; } }
        private ArrayAdapter<PISpinnerMultiWithInputItem<T>> paSpinnerArrayAdapter;
        private List<PISpinnerMultiWithInputItem<T>> m_xlContent;
        private Context context;

        private PISpinnerMultiWithInput(Context parent, View cb)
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
        /// The adapter is cleared before the new one is built with the spinnerview layout, and
        /// double_dropdownlist for the drop-down.
        /// </summary>
        public void Fill(List<PISpinnerMultiWithInputItem<T>> xlContent)
        {
            this.pSpinner.Adapter = null;
            this.m_xlContent = xlContent;

            this.paSpinnerArrayAdapter = new ArrayAdapter<PISpinnerMultiWithInputItem<T>>(this.context,
PIResources.GetLayoutResource("spinnerview"),
xlContent);

            this.paSpinnerArrayAdapter.SetDropDownViewResource(PIResources.GetLayoutResource("double_dropdownlist"));

            this.pSpinner.Adapter = paSpinnerArrayAdapter;
        }

        /// <summary>
        /// Position 0 is the first list entry, so this selects that entry rather than leaving the
        /// spinner without a selection.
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
                    return ((PISpinnerMultiWithInputItem<T>)pSpinner.SelectedItem).poInternalValue;
                }
            }

            // Selects the first item whose poInternalValue equals value; no match leaves the
            // selection unchanged, and a null poInternalValue met before a match throws
            // NullReferenceException.
            set
            {
                PISpinnerMultiWithInputItem<T> oItem = this.m_xlContent.Where(Item =>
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
