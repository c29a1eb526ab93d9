/*
 * Draws spinner rows from the double_dropdownlist layout, filling each row's text from the item's
 * visible value. GetView inflates a row only when no view is reused, then looks up the item's
 * internal code in the shared MultiSpinnerWithInput.statusCodesDict. It shows the arrow image when
 * the code maps to an entry with sub-codes, and hides it when the lookup finds no such entry.
 * Drop-down rows are left to ArrayAdapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace GUILayer
{
    /// <summary>
    /// Plain adapter whose row view shows an arrow only for codes in statusCodesDict that have
    /// sub-codes.
    /// </summary>
    public class DoubleArrayAdapterWithInput : ArrayAdapter<PISpinnerMultiWithInputItem<string>>
    {
        LayoutInflater inflater;
        /// <summary>
        /// This is the same list handed to the base adapter, so positions here match the base
        /// adapter's items.
        /// </summary>
        List<PISpinnerMultiWithInputItem<string>> items;

        public DoubleArrayAdapterWithInput(Context context, int resource, int textViewResourceId, List<PISpinnerMultiWithInputItem<string>> objects)
                    : base(context, resource, textViewResourceId, objects)
        {
            items = objects;
            inflater = (LayoutInflater)LayoutInflater.From(this.Context);
        }


        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            // The text and the arrow are set for every position, whether the row is new or a reused
            // convertView.
            if (convertView == null)
            {
                view = inflater.Inflate(PIResources.GetLayoutResource("double_dropdownlist"), null);
            }
            view.FindViewById<TextView>(PIResources.GetIdResource("text")).Text = items.ElementAt(position).psVisibleValue;
                ImageView imgNext = view.FindViewById<ImageView>(PIResources.GetIdResource("btnNext"));

                // When any of these is null, the arrow keeps whatever visibility the reused view
                // already had.
                if (imgNext != null && items != null && GUILayer.MultiSpinnerWithInput.statusCodesDict != null)
                {                 
                    CPIStatusCodeWithInput lxlStatusCode = null;
                    String selectedStatC = items.ElementAt(position).poInternalValue;

                    // "-1" and empty codes are never looked up, so their arrow is hidden.
                    if (!string.IsNullOrEmpty(selectedStatC) && selectedStatC != "-1")
                    {
                        MultiSpinnerWithInput.statusCodesDict.TryGetValue(selectedStatC, out lxlStatusCode);
                    }

                    // For example, a code found with sub-codes shows the arrow, while "-1" leaves
                    // lxlStatusCode null and hides it.
                    if (lxlStatusCode != null && lxlStatusCode.hasStatusCodes())
                    {
                        if (lxlStatusCode.hasStatusCodes())
                        {
                            imgNext.Visibility = ViewStates.Visible;
                        }
                    }
                    else
                    {
                        imgNext.Visibility = ViewStates.Gone;
                    }
                }

            return view;
        }

        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            // Drop-down rows get the base ArrayAdapter view, without the arrow logic above.
            return base.GetDropDownView(position, convertView, parent);
        }
    }
}
