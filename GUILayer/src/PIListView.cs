/*
 * Wraps an Android ListView whose data lives in a PIDataAdapter created by reflection in
 * SetAdapterType. Adding, removing, replacing and reading items all go through that adapter, and
 * pAdapter throws until SetAdapterType has succeeded. ItemClickEvent re-raises item clicks as
 * ItemClicked.
 */
using System;
using System.Collections.Generic;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;

namespace GUILayer
{
    public class PIListView : PIControl
    {
        private PIDataAdapter m_Adapter;
        public PIDataAdapter pAdapter
        {
            get
            {
                if (m_Adapter == null)
                {
                    throw new CGUIException("Adapter not set");
                }
                return m_Adapter;
            }
            set => m_Adapter = value;
        }
        private ListView pListView => pView as ListView;
        /// <summary>
        /// new hides the base control's ItemClicked, so handlers attached through a PIControl
        /// reference are not raised here.
        /// </summary>
        public new event ItemEventHandler ItemClicked;
        private PIListView(PIForm parent, View listView) : base(parent, listView)
        {

        }

        public void Add(PIListViewItemData newItem)
        {
            pAdapter.Add(newItem);
        }
        public void SetSelection(int pos)
        {
            pListView.SetSelection(pos);
        }

        public void AddRange(List<PIListViewItemData> newItems)
        {
            for (int i = 0; i < newItems.Count; i++)
            {
                Add(newItems[i]);
            }
        }

        public void Remove(PIListViewItemData item)
        {
            pAdapter.Remove(item);
        }

        public void RemoveAt(int itemIndex)
        {
            // Indices at or beyond Count are ignored.
            if (itemIndex < pAdapter.Count)
            {
                PIListViewItemData itemToRemove = Get(itemIndex);
                Remove(itemToRemove);
            }
        }

        /// <summary>
        /// Yields the adapter's items lazily by index, so changing the adapter during enumeration
        /// shifts what is returned.
        /// </summary>
        public IEnumerable<PIListViewItemData> pDataItems
        {
            get
            {
                for (int i = 0; i < pAdapter.Count; i++)
                {
                    yield return pAdapter.GetItem(i);
                }
            }
        }

        /// <summary>
        /// The position counts the currently visible child views, not the adapter position.
        /// </summary>
        public View GetChildView(int pos)
        {
            return pListView.GetChildAt(pos);
        }

        /// <summary>
        /// The new item is inserted at the old item's position, which pushes the old one down by
        /// one, and the old one is then removed by reference. An item not in the adapter leaves the
        /// list unchanged.
        /// </summary>
        public void Replace(PIListViewItemData oldItem, PIListViewItemData newItem)
        {
            int pos = pAdapter.GetPosition(oldItem);
            if (pos >= 0)
            {
                pAdapter.Insert(newItem, pos);
                Remove(oldItem);
            }
        }

        public PIListViewItemData Get(int i4ItemIndex)
        {
            PIListViewItemData itemRequested = pAdapter.GetItem(i4ItemIndex);
            // The same object carries whichever index it was last fetched at.
            itemRequested.pi4Row = i4ItemIndex;
            return itemRequested;
        }

        /// <summary>
        /// The adapter type needs a constructor taking this PIListView. A failed construction logs
        /// the innermost exception's message, unwrapped from the reflection wrapper, and leaves the
        /// previous adapter in place.
        /// </summary>
        public void SetAdapterType(Type type)
        {
            if (type.IsSubclassOf(typeof(PIDataAdapter)))
            {
                try
                {
                    pAdapter = Activator.CreateInstance(type, this) as PIDataAdapter;
                    pListView.Adapter = pAdapter;
                }
                catch (Exception ex)
                {
                    for (; ex.InnerException != null; ex = ex.InnerException) { }
                    PIDevice.LogLine(ex.Message);
                }
                
            }
            else
            {
                throw new CGUIException("Invalid type passed to SetAdapterType. It must inherit from PIDataAdapter");
            }
        }

        internal void ItemClickEvent(PIListViewItem lvi)       
        {
            if (ItemClicked != null)
            {
                ItemClicked(lvi);
            }
        }

        /// <summary>
        /// Empties the adapter, then redraws the views and signals both invalidation and a data
        /// change to the list.
        /// </summary>
        public void Clear()
        {
            pAdapter.Clear();
            pListView.InvalidateViews();
            pAdapter.NotifyDataSetInvalidated();
            pAdapter.NotifyDataSetChanged();
        }
    }
}
