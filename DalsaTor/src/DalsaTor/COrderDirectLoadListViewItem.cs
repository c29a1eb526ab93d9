/*
 * Holds one COrder as list-view item data, set at construction.
 */
using DatabaseLib;
using GUILayer;

namespace DalsaTor
{
    class COrderDirectLoadListViewItem : PIListViewItemData
    {
        public COrder pOrder { get; set; }
        public COrderDirectLoadListViewItem(COrder Order) : base() { pOrder = Order; }
    }
}
