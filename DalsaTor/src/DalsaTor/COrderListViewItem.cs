// Android -------------
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Content.PM;
using Java.IO;
using DatabaseLib;
using ComLib;

namespace DalsaTor
{
    /// <summary>
    /// Wraps one COrder so it can be supplied as list view item data through the PIListViewItemData
    /// base type.
    /// </summary>
    class COrderListViewItem : GUILayer.PIListViewItemData
    {
        public COrder pOrder { get; set; }
        /// <summary>
        /// Stores the given order as is, with no null check, and it stays replaceable through the
        /// public setter.
        /// </summary>
        public COrderListViewItem(COrder Order)
        {
            pOrder = Order;
        }
    }
}
