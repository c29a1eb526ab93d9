using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Graphics;

namespace GUILayer
{
    /// <summary>
    /// The PIListViewItem is an abstract class that PIListView Adapters that derive from PIDataAdapter should be implementing
    /// </summary>
    public class PIListViewItem:PIControl
    {
        public bool pbNew = false;

        internal static PIListViewItem FromAdapter(PIDataAdapter adapter, ViewGroup group)
        {
            // Inflates without attaching to the group, as an adapter must, so the list view adds
            // the row itself.
            View View = (adapter.pAdapterContext as Activity).LayoutInflater.Inflate(adapter.pi4AdapterLayoutResourceId, group, false);
            var lvi = PIControl.FromView<PIListViewItem>(adapter.pParentListView.pForm, View);
            lvi.pParentListView = adapter.pParentListView;

            // Each row forwards its click to the parent list view's item click handler.
            lvi.Click += (b, c) =>
            {
                lvi.pParentListView.ItemClickEvent(lvi);
            };
            return lvi;
        }

        private PIListViewItem(PIForm parent, View view)
            : base(parent, view)
        {
        }

        /// <summary>
        /// Sets/Gets the backing data associated with the PIListViewItem
        /// </summary>
        public PIListViewItemData pData
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the parent PIListView object which contains the adapter that the PIListViewItem is bound to
        /// </summary>
        public PIListView pParentListView { get; private set; }
    }
}
