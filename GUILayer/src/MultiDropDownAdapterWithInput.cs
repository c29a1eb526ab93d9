/*
 * Wraps a spinner adapter so its items can be shown in a plain ListView inside the two-level
 * status dialog. The constructor copies the wrapped adapter's items into listDataMaster and drops
 * duplicates. GetDropDownView draws each row from that copy and from the shared
 * MultiSpinnerWithInput.statusCodesDict: it sets the text, and shows a next icon when the status
 * code has children. GetView reuses that row and, in the first list only, collapses rows that are
 * not marked to show at root level. Count, item, id and observer calls go straight to the wrapped
 * adapter.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Views;
using Android.Widget;

namespace GUILayer
{
	   public class MultiDropDownAdapterWithInput : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {

          List<PISpinnerMultiWithInputItem<string>> listDataMaster;
          ISpinnerAdapter mAdapter;
          protected LayoutInflater inflater;

          List<int> checkedViews = new List<int>();

          bool selectionmade;

      public MultiDropDownAdapterWithInput(ISpinnerAdapter adapter)
      {
            mAdapter = adapter;
            // The inflater comes from the last created form, not from a passed context, so such a
            // form must exist before construction.
            inflater = (LayoutInflater)LayoutInflater.From((Context)PIActivity.pLastCreatedForm);

            int ListItemCount = mAdapter.Count;
            listDataMaster = new List<PISpinnerMultiWithInputItem<string>>();
            for (int i = 0; i < ListItemCount; i++)
            {
                // Contains uses the items' equality, so an item equal to an earlier one is kept
                // once; with no duplicates, a row position maps to the same index here as in the
                // wrapped adapter.
                if (listDataMaster.Contains((PISpinnerMultiWithInputItem<string>)mAdapter.GetItem(i)) == false)
                {
                    listDataMaster.Add((PISpinnerMultiWithInputItem<string>)mAdapter.GetItem(i));
                }
            }
        }

          public bool AreAllItemsEnabled()
        {

            return true;
        }

        public bool IsEnabled(int position)
        {
            return true;
        }

        public View GetDropDownView(int position, View convertView, ViewGroup parent)
        {
            ViewHolderWithInput holder;
            // A new row is inflated once and its text and icon views are stored in its Tag; a
            // recycled row reads them back instead of searching again.
            if (convertView == null)
            {
                convertView = inflater.Inflate(PIResources.GetLayoutResource("double_dropdownlist"), null);

                holder = new ViewHolderWithInput();
                holder.View = convertView.FindViewById<TextView>(PIResources.GetIdResource("text"));
                holder.Icon = convertView.FindViewById<ImageView>(PIResources.GetIdResource("btnNext"));

                convertView.Tag = holder;

            }

            else
            {

                holder = (ViewHolderWithInput)convertView.Tag;

            }

            // When any of these is missing, the row is returned as inflated or recycled, with its
            // text and icon left untouched.
            if (holder.Icon != null && holder.View != null && listDataMaster != null && GUILayer.MultiSpinnerWithInput.statusCodesDict != null)
            {

                CPIStatusCodeWithInput lxlStatusCode = null;
                string selectedStatC = listDataMaster.ElementAt(position).poInternalValue;
                // A reused row starts blank, as a new one does.
                holder.View.Text = "";
                // An empty value or "-1" means no status code, so no lookup is done and the icon
                // ends up hidden.
                if (!string.IsNullOrEmpty(selectedStatC) && selectedStatC != "-1")
                {
                    MultiSpinnerWithInput.statusCodesDict.TryGetValue(selectedStatC, out lxlStatusCode);
                }

                if (lxlStatusCode != null)
                {

                    if (lxlStatusCode.hasStatusCodes())
                    {
                        holder.Icon.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        holder.Icon.Visibility = ViewStates.Gone;
                    }

                }
                else
                {
                    holder.Icon.Visibility = ViewStates.Gone;
                }


                // Text is filled only for a known status code whose isVisible is false; for
                // example, an item whose code has isVisible true shows as a blank row.
                if (!string.IsNullOrEmpty(selectedStatC) && selectedStatC != "-1" && lxlStatusCode != null && lxlStatusCode.isVisible==false)
                {
                    // The item is looked up again by value, so the first item with that value
                    // supplies the text.
                    PISpinnerMultiWithInputItem<string> item = listDataMaster.Where(l => l.poInternalValue == selectedStatC).FirstOrDefault();

                    holder.View.Text = item == null ? "" : item.psVisibleValue;
                }
            }

            return convertView;
        }

        public Java.Lang.Object GetItem(int position)
        {

            if (mAdapter != null)
            {
                return mAdapter.GetItem(position);
            }

            return null;
        }

        public long GetItemId(int position)
        {
            if (mAdapter != null)
            {
                return mAdapter.GetItemId(position);
            }
            return -1;
        }

        public int GetItemViewType(int position)
        {
            return 0;
        }

        public void setSelectionState(bool b)
        {
            selectionmade = b;
        }

        public View GetView(int position, View convertView, ViewGroup parent)
        {

            View v = GetDropDownView(position, convertView, parent);
            // The parent is cast to ListView, so this adapter can only back list views; only the
            // one with the list1 id gets root filtering.
            if (((Android.Widget.ListView)parent).Id == PIResources.GetIdResource("list1"))
            {

                var comm = (LinearLayout)v.FindViewById(PIResources.GetIdResource("parentLayout"));

                // Rows not flagged pbShowAsRoot collapse their parentLayout to Gone, so they take
                // no space in the root list.
                if (listDataMaster.ElementAt<PISpinnerMultiWithInputItem<string>>(position).pbShowAsRoot)
                {
                    checkedViews.Add(position);
                    comm.Visibility = ViewStates.Visible;
                }
                else
                {
                    comm.Visibility = ViewStates.Gone;
                    checkedViews.Add(position);
                }
            }
            return v;
        }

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

        public int Count
        {
            get
            {
                if (mAdapter != null)
                {
                    return mAdapter.Count;

                }

                return 0;
            }
        }

        public bool HasStableIds
        {
            get
            {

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
                // There is one row layout for all items, matching GetItemViewType, which returns 0
                // for every position.
                return 1;
            }
        }

    }

    /// <summary>
    /// Caches a row's text and icon views; it derives from Java.Lang.Object so it can be stored in
    /// a View's Tag.
    /// </summary>
    internal class ViewHolderWithInput : Java.Lang.Object
    {
        public TextView View { get; set; }
        public ImageView Icon { get; set; }
    }

}
