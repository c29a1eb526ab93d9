/*
 * Base adapter for PIListView. It resolves a layout name to a resource id. For each row it builds
 * a PIListViewItem, marks it new, attaches the list's data for that position, and lets the
 * subclass fill it through FillRow.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Widget;
using Android.Views;

namespace GUILayer {
    public abstract class PIDataAdapter : ArrayAdapter<PIListViewItemData> {
        public abstract void FillRow(int i4Position, PIListViewItem row);

        internal PIListView pParentListView { get; private set; }
        public Context pAdapterContext { get; private set; }
        internal int pi4AdapterLayoutResourceId { get; private set; }
        public string psAdapterLayout { get; private set; }
        public List<PIListViewItemData> m_xlAdapterData { get; set; }

        /// <summary>
        /// The layout name is resolved through PIResources, which throws CGUIException for an
        /// unknown name.
        /// </summary>
        public PIDataAdapter(PIListView listView, string sLayoutId) :
            base(listView.pView.Context, PIResources.GetLayoutResource(sLayoutId)) {
            pi4AdapterLayoutResourceId = PIResources.GetLayoutResource(sLayoutId);
            psAdapterLayout = sLayoutId;
            pAdapterContext = listView.pView.Context;
            pParentListView = listView;

        }
        /// <summary>
        /// convertView is not passed on; every row comes from PIListViewItem.FromAdapter.
        /// </summary>
        public override View GetView(int i4Position, View convertView, ViewGroup parent) {
            var listItem = PIListViewItem.FromAdapter(this, parent);
            listItem.pbNew = true;
            listItem.pData = pParentListView.Get(i4Position);
            FillRow(i4Position, listItem);

            return listItem.pView;
        }

    }

    public class PIListViewItemData {
        internal int pi4Row { get; set; }
    }
}
