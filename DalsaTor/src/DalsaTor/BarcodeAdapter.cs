/*
 * Binds a list of scanned barcodes to an Android list view, one inflated "barcoderow" per item,
 * each with a hidden delete panel that a long press on the row fades in or out. GetView reuses
 * rows through a view holder kept in the view's Tag. Each row's delete button hands its barcode
 * text to the delete callback given to the constructor. Add and Delete change ServiceItems and
 * call NotifyDataSetChanged, which makes the list view call Count and GetView again.
 * DeleteCloseListener finishes the fade-out by hiding the panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using DatabaseLib;
using Java.Lang;
using System.Collections;
using GUILayer;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
    /// <summary>
    /// GetView and Delete treat every item as a BarcodeItem, so T is meant to be that type.
    /// </summary>
    public class BarcodeAdapter<T> : BaseAdapter
    {
        protected Activity Context;
        protected List<T> ServiceItems;

        private bool firstLoadItem = false;
        private bool added = false;
        private bool removed = false;

        protected Action<string> DeleteAction;

        public BarcodeAdapter(Activity context, IEnumerable services, Action<string> deleteAction)
        {
            DeleteAction = deleteAction;
            Context = context;
            // The sequence must be a List<T>, because the as-cast yields null for any other
            // IEnumerable and Count then fails; the adapter keeps the caller's list itself, so Add
            // and Delete change that same list.
            ServiceItems = services as List<T>;
        }

        public override long GetItemId(int position)
        {
            // Row ids are just positions, so an item's id changes when Add inserts at the top.
            return position;
        }

        public override int Count
        {
            get { return ServiceItems.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            BarcodeViewHolder holder = null;
            View view = convertView;
            // A null convertView means there is no row to recycle: one is inflated, its controls
            // are looked up once, and the delete button and long press are wired only here, so
            // recycled rows never get a second handler.
            if (view == null)
            {
                view = Context.LayoutInflater.Inflate(PIResources.GetLayoutResource("barcoderow"), null);
                holder = new BarcodeViewHolder();

                holder.Barcode = view.FindViewById<TextView>(PIResourceExternal.GetId("lblBarcode"));
                holder.DeleteButton = view.FindViewById<ImageButton>(PIResourceExternal.GetId("btnDeleteBarcode"));
                var layoDelete = view.FindViewById<LinearLayout>(PIResourceExternal.GetId("layDelete"));
                holder.DeleteButton.Click += (sender, e) =>
                {
                    int p = position;
                    var barcode = holder.Barcode.Text;
                    // The panel is hidden before the callback runs, and the callback gets the text
                    // currently shown in the row, not an index.
                    layoDelete.Visibility = ViewStates.Gone;
                    DeleteAction(barcode);
                };
                view.Tag = holder;

                var layout = view.FindViewById<LinearLayout>(PIResourceExternal.GetId("layDelete"));
                view.LongClick += View_Click;
            }
            else
            {
                // A recycled row may still show the delete panel from its previous item, so the
                // panel is hidden before rebinding.
                holder = view.Tag as BarcodeViewHolder;
                view.FindViewById<LinearLayout>(PIResourceExternal.GetId("layDelete")).Visibility = ViewStates.Gone;
            }

            // Even positions get a light grey and odd ones white: positions 0, 2 and 4 are grey, 1
            // and 3 are white.
            if (position % 2 == 0)
            {
                view.SetBackgroundColor(Android.Graphics.Color.ParseColor("#f8f8f8"));
            }
            else
            {
                view.SetBackgroundColor(Android.Graphics.Color.White);
            }

            // The item's Barcode goes into the reused TextView, which is also the text the delete
            // button later reads.
            BarcodeItem si = ServiceItems[position] as BarcodeItem;
            holder.Barcode.Text = si.Barcode;
      
            if (position == 0)
            {
                if (ServiceItems.Count > 6)
                {
                    if (added != false)
                    {
                        added = false;
                    }

                }
                else
                {

                    if (firstLoadItem == true)
                    {
                        firstLoadItem = false;
                        if (added != false) { added = false; }
                    }
                    else
                    {
                        firstLoadItem = true;
                    }
                }
            }
            return view;
        }


        /// <summary>
        /// Long-press handler: the sender is the row's root view, which must be a LinearLayout for
        /// the cast, and the delete panel inside it is toggled.
        /// </summary>
        void View_Click(object sender, System.EventArgs e)
        {
            LinearLayout view = sender as LinearLayout;
            LinearLayout viewReal = view.FindViewById<LinearLayout>(PIResourceExternal.GetId("layDelete"));

            if (viewReal != null)
            {
                if (viewReal.Visibility == Android.Views.ViewStates.Gone)
                {
                    // Showing is immediate; the alpha animation to 1 over 1000 ms only restores
                    // full opacity.
                    viewReal.Visibility = ViewStates.Visible;
                    viewReal.Animate().Alpha(1f).SetDuration(1000);
                }
                else
                {
                    // The panel stays Visible during the 1000 ms fade and is set Gone only when
                    // DeleteCloseListener sees the animation end.
                    Animation animation = new AlphaAnimation(1, 0); // parameter 1 und 0 steuern das Ausblenden
                    animation.Duration = 1000;
                    animation.SetAnimationListener(new DeleteCloseListener(viewReal));
                    viewReal.StartAnimation(animation);
                }
            }
        }

        private void SwipeLeftAction()
        {
        }
        
        public void Add(T service, ListView listView)
        {
            // New items go in at index 0, so the newest scan is shown first.
            ServiceItems.Insert(0, service);
            added = true;
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Finds the item by its barcode text; if several items share it, the last match is
        /// removed, and with no match nothing changes and no refresh happens.
        /// </summary>
        public void Delete(string barcode)
        {
            int rem = -1;
            // Cast needs every item to be a BarcodeItem and throws InvalidCastException otherwise;
            // this copy is only read, and removal happens on ServiceItems by index.
            List<BarcodeItem> bci = ServiceItems.Cast<BarcodeItem>().ToList();

            for (int i = 0; i < bci.Count; i++)
            {
                if (bci[i].Barcode.Equals(barcode))
                {
                    rem = i;
                }
            }

            if (rem > -1)
            {
                ServiceItems.RemoveAt(rem);
                removed = true;
                NotifyDataSetChanged();
            }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            // BarcodeItem does not derive from Java.Lang.Object, so for those items this returns
            // null.
            return ServiceItems[position] as Java.Lang.Object;
        }

        /// <summary>
        /// Derives from Java.Lang.Object so that it can be stored in a view's Tag.
        /// </summary>
        private class BarcodeViewHolder : Java.Lang.Object
        {
            public TextView Position { get; set; }
            public TextView Barcode { get; set; }
            public ImageButton DeleteButton { get; set; }
        }
    }

    class DeleteCloseListener : Java.Lang.Object, Animation.IAnimationListener
    {
        LinearLayout layDelete;
        public DeleteCloseListener(LinearLayout layDelete)
        {
            this.layDelete = layDelete;
        }

        /// <summary>
        /// Runs when the fade-out ends: it hides the panel and detaches itself from the animation.
        /// </summary>
        public void OnAnimationEnd(Animation animation)
        {
            layDelete.Visibility = ViewStates.Gone;
            animation.SetAnimationListener(null);

        }

        public void OnAnimationRepeat(Animation animation)
        {
        }

        public void OnAnimationStart(Animation animation)
        {
        }
    }
}
