/*
 * Presents a spinner adapter's items as rows in the two dialog lists of MultiSpinner, each with a
 * label, a remark field and a next arrow. The constructor copies the wrapped adapter's distinct
 * items into listDataMaster. Count, items, ids and data-set observers are passed through to the
 * wrapped adapter, while GetDropDownView builds each row from listDataMaster and the static
 * MultiSpinner.statusCodesDict. GetView reuses that row and, in list1 only, hides entries not
 * marked as roots. Row views are cached in a ViewHolder stored in the view's Tag, and remark edits
 * go back to MultiSpinner.m_cInstance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Views;
using Java.Lang;
using Android.Widget;
using Android.Util;
using Android.Content;
using static Android.Views.View;
using Android.Database;

namespace GUILayer
{
    /// <summary>
    /// Wraps a spinner adapter for the dialog lists. Count, items and ids come from the wrapped
    /// adapter, but rows are drawn from listDataMaster.
    /// </summary>
    public class MultiDropDownAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
      
        /// <summary>
        /// Filled once in the constructor; later changes to the wrapped adapter do not reach it,
        /// although Count still reads the wrapped adapter.
        /// </summary>
        private List<PISpinnerMultiItem<string>> listDataMaster;
        /// <summary>
        /// Source of Count, GetItem, GetItemId and observer registration.
        /// </summary>
        private ISpinnerAdapter mAdapter;
        LayoutInflater inflater;
        List<int> checkedViews = new List<int>();

        bool selectionmade;

        public MultiDropDownAdapter(ISpinnerAdapter adapter)
        {
            this.mAdapter = adapter;
            // Rows are inflated with the context of PIActivity.pLastCreatedForm, so that form must
            // exist before the adapter is built.
            this.inflater = LayoutInflater.From(PIActivity.pLastCreatedForm);
            int dataCount = mAdapter.Count;
            listDataMaster = new List<PISpinnerMultiItem<string>>();
            // List.Contains compares with the item type's Equals, so only items that are equal by
            // that test count as duplicates.
            for (int i = 0; i < dataCount; i++)
            {
                // Duplicates are skipped, so listDataMaster can be shorter than Count, and a
                // position near the end can then fail in ElementAt.
                if (!listDataMaster.Contains((PISpinnerMultiItem<string>)mAdapter.GetItem(i)))
                    listDataMaster.Add(((PISpinnerMultiItem<string>)mAdapter.GetItem(i)));
            }

        }

        /// <summary>
        /// Every row reports itself enabled, so the ListView delivers clicks even for hidden
        /// non-root rows and free-text rows.
        /// </summary>
        public bool AreAllItemsEnabled()
        {
            return true;
        }

        public bool IsEnabled(int position)
        { return true; }

        public View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            ViewHolder holder;
            int numDropdowns = mAdapter.Count;


            // A recycled view brings its holder back through Tag, so everything that depends on
            // position has to be set again further down.
            if (convertView == null)
            {
                convertView = inflater.Inflate(PIResources.GetLayoutResource("double_dropdownlist"), null);

                holder = new ViewHolder();

                holder.View = convertView.FindViewById<TextView>(PIResources.GetIdResource("text"));
                holder.EditView = convertView.FindViewById<EditText>(PIResources.GetIdResource("txtInput"));
                // New rows start with the remark from the last-constructed spinner.
                holder.EditView.Text = MultiSpinner.m_cInstance.psRemark != null ? MultiSpinner.m_cInstance.psRemark : "";
                // The handler is attached once per inflated view and captures that holder, so the
                // remark lands in whichever row currently owns the view.
                holder.EditView.Click += (s, e) =>
                {
                    // Tapping the remark field opens a text dialog. Confirming stores the text as
                    // the remark and then closes the spinner with that remark.
                    new PIAlertBoxWithTextInput().ShowWithContext(MultiSpinner.m_cInstance.pContext, "EINGABE", "FREITEXT EINGEBEN", PIAlertBoxBase.EAlertBoxButtons.Ok, PIAlertBoxBase.EDialogIcons.None, (pArgs) =>
                     {

                         holder.EditView.Text = PIAlertBoxWithTextInput.m_cInstance != null ? PIAlertBoxWithTextInput.m_cInstance.getSelectedVal() : "";


                         // Throws if the text dialog instance is null, even though the line above
                         // checks for it.
                         PIAlertBoxWithTextInput.m_cInstance.Close();
                         // The remark is stored before closing so that rows inflated later start
                         // with this text.
                         MultiSpinner.m_cInstance.psRemark = holder.EditView.Text;
                         MultiSpinner.m_cInstance.CloseAndUpdateWithRemark(holder.EditView.Text);
                     });
                };
                holder.Icon = convertView.FindViewById<ImageView>(PIResources.GetIdResource("btnNext"));
                // Stored so a recycled view can skip the FindViewById lookups.
                convertView.Tag = holder;
            }
            else
            {
                holder = (ViewHolder)convertView.Tag;
            }

            // The lookup uses statusCodesDict even for list2 rows, so sub-codes that are not root
            // keys get no arrow and fall into the "Text" check below.
            if (holder.Icon != null && holder.View != null && this.listDataMaster != null && MultiSpinner.statusCodesDict != null)
            {
                CPIStatusCode cPIStatusCode = null;
                var value = listDataMaster.ElementAt(position).poInternalValue;
                // Every bind starts from a blank visible label with the remark field hidden, and
                // the branches below change this, so a recycled row never keeps the previous row's
                // state.
                holder.View.Visibility = ViewStates.Visible;
                holder.View.Text = "";
                holder.EditView.Visibility = ViewStates.Gone;
                // An empty value or "-1" skips the lookup and leaves cPIStatusCode null, which
                // hides the arrow and sends the row to the "Text" check.
                if (!string.IsNullOrEmpty(value) && value != "-1")
                    MultiSpinner.statusCodesDict.TryGetValue(value, out cPIStatusCode);
                if (cPIStatusCode != null)
                {
                    // For example, a root whose pxlStatusCodes has children gets the arrow, and a
                    // leaf code does not.
                    if (cPIStatusCode.hasStatusCodes() == true)
                        holder.Icon.Visibility = ViewStates.Visible;
                    else
                    {
                        holder.Icon.Visibility = ViewStates.Gone;
                    }
                }

                else
                {
                    holder.Icon.Visibility = ViewStates.Gone;
                }
                if (cPIStatusCode != null)
                {
                    // The label is filled only for a known code whose isVisible is false, so a
                    // known code with isVisible true keeps the blank label set above.
                    if (!string.IsNullOrEmpty(value) && value != "-1" && cPIStatusCode.isVisible == false)
                    {
                        // Takes the first item with this internal value. Because listDataMaster
                        // holds distinct items, that is normally the row's own item.
                        var listItem = listDataMaster.Where((l) => l.poInternalValue == value).FirstOrDefault();
                        holder.View.Text = listItem == null ? "" : listItem.psVisibleValue;
                    }


                }
                else
                {
                    // An unknown code whose label is exactly "Text" becomes a free-text remark
                    // row. Visibility is reset above for every bound row.
                    if (listDataMaster.ElementAt(position).psVisibleValue == "Text")
                    {
                        holder.View.Visibility = ViewStates.Gone;
                        holder.EditView.Visibility = ViewStates.Visible;
                    }
                }
            }

            return convertView;
        }
        /// <summary>
        /// Reads the wrapped adapter and not listDataMaster, so click positions map onto the same
        /// indexes as the spinner's own adapter.
        /// </summary>
        public Java.Lang.Object GetItem(int position)
        {
            if (mAdapter != null)
            {
                return mAdapter.GetItem(position);
            }
            else
            {
                return null;
            }
        }

        public long GetItemId(int position)
        {
            if (mAdapter != null)
            {
                return mAdapter.GetItemId(position);
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// With a single view type, the ListView may hand any row's view to any position, which is
        /// why GetDropDownView resets state on each bind.
        /// </summary>
        public int GetItemViewType(int position)
        {
            return 0;
        }
        /// <summary>
        /// Stores the flag in selectionmade.
        /// </summary>
        public void setSelectionState(bool b)
        {
            selectionmade = b;
        }
        /// <summary>
        /// In list1, rows with pbShowAsRoot false are hidden but still take up a position.
        /// checkedViews keeps growing on every bind.
        /// </summary>
        public View GetView(int position, View convertView, ViewGroup parent)
        {
            // List rows and drop-down rows share one layout and one binding path.
            View v = GetDropDownView(position, convertView, parent);
            // The parent is cast to ListView, and root filtering applies only to list1, so list2
            // shows every sub-code.
            if (((ListView)parent).Id == PIResources.GetIdResource("list1"))
            {
                LinearLayout linearLayout = (LinearLayout)v.FindViewById(PIResources.GetIdResource("parentLayout"));

                // Hidden rows keep their position, so indexes passed to OnItemClick still line up
                // with the wrapped adapter.
                if (!listDataMaster.ElementAt(position).pbShowAsRoot)
                {
                    linearLayout.Visibility = ViewStates.Gone;
                    checkedViews.Add(position);
                }

                else
                {
                    checkedViews.Add(position);

                    linearLayout.Visibility = ViewStates.Visible;
                }
            }
            return v;
        }


        /// <summary>
        /// Observers are registered on the wrapped adapter, so calling NotifyDataSetChanged on it,
        /// as MultiSpinner.Fill does, refreshes this list.
        /// </summary>
        public void RegisterDataSetObserver(DataSetObserver observer)
        {
            if (mAdapter != null)
            {
                mAdapter.RegisterDataSetObserver(observer);
            }
        }

        public void UnregisterDataSetObserver(DataSetObserver observer)
        {
            if (mAdapter != null)
            {
                mAdapter.UnregisterDataSetObserver(observer);
            }
        }

        /// <summary>
        /// Returns 0 when there is no wrapped adapter, which also makes IsEmpty true.
        /// </summary>
        public int Count
        {
            get
            {
                if (mAdapter != null)
                {
                    return mAdapter.Count;
                }
                else
                {
                    return 0;
                }
            }
        }

        public bool HasStableIds
        {
            get
            {
                // Stable ids are claimed only when the wrapped adapter claims them.
                return mAdapter != null && mAdapter.HasStableIds;
            }
        }

        public bool IsEmpty
        {
            get
            {
                return Count == 0;
            }
        }

        public int ViewTypeCount
        {
            get
            {
                return 1;
            }
        }
    }

    /// <summary>
    /// Caches one row's label, remark field and arrow. It derives from Java.Lang.Object so it can
    /// be stored in a view's Tag.
    /// </summary>
    class ViewHolder : Java.Lang.Object
    {
        public TextView View { get; set; }
        public EditText EditView { get; set; }
        public ImageView Icon { get; set; }

    }
    /// <summary>
    /// Holds a label, a check box and an icon for a list row.
    /// </summary>
    class ViewHolderList : Java.Lang.Object
    {
        public TextView Text { get; set; }

        public CheckBox CheckBox { get; set; }

        public ImageView Icon { get; set; }

    }

}
