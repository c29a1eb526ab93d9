/*
 * Builds a vertical list of order rows inside the wrapped LinearLayout. InitLayout records the row
 * layout and view type and creates the item list, so it must run before Add or Clear. Each Add
 * appends the item, inflates one row and wraps it as a PILayoutListForOrder. For the normal type
 * it then hands the item and the row to pShowNormalViewAction, which fills the row. Clear empties
 * the item list and the layout together.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace GUILayer
{
    public class PILayoutListForOrder : PIControl
    {
        public enum EOrderViewType
        {
            Normal = 0,
            Special = 1,
            DirectLoad = 2,
            // The other spellings the callers use.
            NormalView = Normal, ShowSimple = Normal, SpecialStatusView = Special, DirectLoadView = DirectLoad
        }

        public Android.Widget.LinearLayout pLinearLayoutView
        {
            get
            {
                return pView as Android.Widget.LinearLayout;
            }
        }

        private EOrderViewType m_peOrderViewType;
        public int m_pi4ResourceId = 0;

        public class DataItemOrder
        {
            internal int pi4Row { get; set; }

        }
        /// <summary>
        /// Add calls this for Normal and for any undefined type value, so it must be set before
        /// such an Add.
        /// </summary>
        public Action<DataItemOrder, PILayoutListForOrder> pShowNormalViewAction { get; set; }
        

        public List<DataItemOrder> dataItems;

        public PILayoutListForOrder(PIForm parent, Android.Views.View btn) : base(parent, btn)
        {

        }

        public void InitLayout(string resource, EOrderViewType type)
        {
            m_peOrderViewType = type;
            m_pi4ResourceId = PIResources.GetLayoutResource(resource);
            dataItems = new List<DataItemOrder>();
        }

        public void Clear()
        {
            dataItems.Clear();
            pLinearLayoutView.RemoveAllViews();
        }

        public void Add(DataItemOrder newItem)
        {
            dataItems.Add(newItem);
            // The row is inflated against the list layout but not attached (false), so it takes
            // that parent's layout parameters and joins the list only through AddView at the end.
            var listitem = PIActivity.pLastCreatedForm.LayoutInflater.Inflate(m_pi4ResourceId, pLinearLayoutView, false);
            PILayoutListForOrder newView = PIControl.FromView<PILayoutListForOrder>(pForm, listitem);
            
            // Special and DirectLoad rows are added without a fill step, and aliases such as
            // ShowSimple share Normal's value and so take its branch.
            switch (m_peOrderViewType)
            {
                case EOrderViewType.Normal:
                    {
                        pShowNormalViewAction.Invoke(newItem, newView);
                        break;
                    }
                case EOrderViewType.Special:
                    {
                        break;
                    }
                case EOrderViewType.DirectLoad:
                    {
                        break;
                    }
                default:
                    {
                        pShowNormalViewAction.Invoke(newItem, newView);
                        break;
                    }

            }

            pLinearLayoutView.AddView(listitem);

        }

    }

}
