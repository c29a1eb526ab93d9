using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Widget;
using Android.Views;

namespace GUILayer
{
    /// <summary>
    /// Shows the btnNext arrow only for codes whose entry in statusCodesDict has sub-codes. The
    /// item text and the arrow are set every time a view is bound, whether newly inflated or
    /// recycled.
    /// </summary>
    public class DoubleArrayAdapter : ArrayAdapter<PISpinnerMultiItem<string>>
    {
        LayoutInflater inflater;
        List<PISpinnerMultiItem<string>> items;
        /// <summary>
        /// The resource and textViewResourceId arguments are both passed to the base
        /// class.
        /// </summary>
        public DoubleArrayAdapter(Context context, int resource, int textViewResourceId, List<PISpinnerMultiItem<string>> objects)
          : base(context, resource, textViewResourceId, objects)
        {
            items = objects;
            inflater = LayoutInflater.From(Context);
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View dropDownView = convertView;
            if (convertView == null)
                dropDownView = inflater.Inflate(PIResources.GetLayoutResource("double_dropdownlist"), null);
            dropDownView.FindViewById<TextView>(PIResources.GetIdResource("text")).Text = items.ElementAt(position).psVisibleValue;
            {
                ImageView imageView = dropDownView.FindViewById<ImageView>(PIResources.GetIdResource("btnNext"));
                if (imageView != null && this.items != null && MultiSpinner.statusCodesDict != null)
                {
                    CPIStatusCode cPIStatusCode = null;
                    {
                        var value = items.ElementAt(position).poInternalValue;
                        if (!String.IsNullOrEmpty(value) && value != "-1")
                            MultiSpinner.statusCodesDict.TryGetValue(value, out cPIStatusCode);
                    }
                    if (cPIStatusCode != null)
                    {
                        imageView.Visibility = cPIStatusCode.hasStatusCodes() == true ? ViewStates.Visible : ViewStates.Gone;

                    }
                    else
                    {
                        imageView.Visibility = ViewStates.Gone;
                    }
                }

            }
            return dropDownView;
        }
        public override View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            return base.GetDropDownView(position, convertView, parent);
        }
    }
}
