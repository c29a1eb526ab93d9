/*
 * Keeps a list of DataItemOrder objects in step with the child views of a LinearLayout. InitLayout
 * must run first to set the row layout, the view type and the list. Add then inflates a row, picks
 * a fill method from the view type and appends the row, while Clear empties both list and layout.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;

namespace GUILayer.Controls
{
    internal class PIOrdersLayoutList : PIControl
    {
        private int m_pi4ResourceId;
        private DataItemOrder.EOrderViewType m_peOrderViewType;

        public List<DataItemOrder> dataItems;

        private LinearLayout pLinearLayoutView
        {
            // An as-cast, so this is null when the control's view is not a LinearLayout.
            get { return (pView as LinearLayout); }
        }

        private PIOrdersLayoutList(PIForm parent, View btn) : base(parent, btn)
        {
        }
        
        public void InitLayout(string resource, DataItemOrder.EOrderViewType type)
        {
            m_pi4ResourceId = PIResources.GetLayoutResource(resource);
            m_peOrderViewType = type;
            dataItems = new List<DataItemOrder>();
        }

        public void Clear()
        {
            this.dataItems.Clear();
            this.pLinearLayoutView.RemoveAllViews();
        }

        public void Add(DataItemOrder newItem)
        {        
            this.dataItems.Add(newItem);

            // The layout is passed as parent so the row's layout parameters are resolved from it.
            // attachToRoot false stops the inflater from adding the view, which is added
            // explicitly once prepared.
            View view = PIActivity.pLastCreatedForm.LayoutInflater.Inflate(m_pi4ResourceId, pLinearLayoutView, false);
            PIControl.FromView<PILayoutList>(this.pForm, view);
            // Uses the type fixed in InitLayout, not the item's own peOrderViewType; unknown
            // values fall back to the normal view.
            switch (m_peOrderViewType)
            {
                case DataItemOrder.EOrderViewType.Normal:
                    ShowNormalView(newItem, view);
                    break;
                case DataItemOrder.EOrderViewType.Special:
                    ShowSpecialView(newItem, view);
                    break;
                case DataItemOrder.EOrderViewType.DirectLoad:
                    ShowDirectLoadView(newItem, view);
                    break;
                default:
                    ShowNormalView(newItem, view);
                    break;
            }
            this.pLinearLayoutView.AddView(view);
        }

        private void ShowNormalView(DataItemOrder newItem, View view)
        {
        }

        private void ShowDirectLoadView(DataItemOrder newItem, View view)
        {
        }

        private void ShowSpecialView(DataItemOrder newItem, View view)
        {
        }
    }
}
