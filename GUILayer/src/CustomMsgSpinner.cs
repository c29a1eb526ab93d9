/*
 * Replaces the spinner's own popup with a dialog. A click inflates the customspinner layout and
 * fills its list through a DropDownMsgAdapter wrapped around the spinner's adapter. It also wires
 * the accept button to the listener given earlier and shows everything in an AlertDialog titled
 * with Prompt. Tapping a row comes back through OnItemClick, which selects that position and
 * dismisses the dialog. The dialog lives in mDialog between these calls, so Close and OnItemClick
 * act on the last dialog shown. setBtnAcceptClickListener has to run before the click, because the
 * listener is read only while the dialog is built.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;

namespace GUILayer
{
    public class CustomMsgSpinner : Spinner, AdapterView.IOnItemClickListener
    {
        /// <summary>
        /// Dialog from the latest PerformClick; it is null before the first click and again after a
        /// row is picked.
        /// </summary>
        private AlertDialog mDialog;
        /// <summary>
        /// Read only when PerformClick builds the dialog, so replacing it later does not reach a
        /// dialog already on screen.
        /// </summary>
        IOnClickListener btnAcceptClickListener;

        public CustomMsgSpinner(Context context) : base(context)
        {
        }

        public CustomMsgSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public CustomMsgSpinner(Context context, SpinnerMode mode) : base(context, mode)
        {
        }

        public CustomMsgSpinner(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public CustomMsgSpinner(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }

        public CustomMsgSpinner(Context context, IAttributeSet attrs, int defStyle, SpinnerMode mode) : base(context, attrs, defStyle, mode)
        {
        }

        public void setBtnAcceptClickListener(IOnClickListener listener)
        {
            btnAcceptClickListener = listener;
        }

        /// <summary>
        /// Needs a dialog on screen, because mDialog is null before the first PerformClick and
        /// after OnItemClick.
        /// </summary>
        public void Close()
        {
            mDialog.Dismiss();
        }

        /// <summary>
        /// The base is never called, so the spinner's native dropdown does not open; returning true
        /// reports the click as handled.
        /// </summary>
        public override bool PerformClick()
        {
            Context context = Context;
            View view = LayoutInflater.From(Context).Inflate(PIResources.GetLayoutResource("customspinner"), null);
            ListView list = (ListView)view.FindViewById(PIResources.GetIdResource("list"));
            // The wrapper forwards rows, counts and observers to the spinner's adapter, so the
            // dialog lists the same items the spinner holds.
            list.Adapter = new DropDownMsgAdapter(Adapter);
            list.OnItemClickListener = this;

            ImageButton btnAccept = (ImageButton)view.FindViewById(PIResources.GetIdResource("btnAccept"));
            btnAccept.SetOnClickListener(btnAcceptClickListener);

            AlertDialog.Builder builder = new AlertDialog.Builder(context);

            // Without a prompt the dialog has no title.
            if (Prompt != null)
            {
                builder.SetTitle(Prompt);
            }

            mDialog = builder.SetView(view).Create();
            mDialog.Show();
            return true;
        }

        /// <summary>
        /// Moves the spinner to the tapped row, then closes the dialog and drops the reference so
        /// the next click builds a new one.
        /// </summary>
        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            SetSelection(position);
            if (mDialog != null)
            {
                mDialog.Dismiss();
                mDialog = null;
            }
        }
    }

    /// <summary>
    /// Forwards to a wrapped ISpinnerAdapter and tolerates a null one, which gives zero rows, null
    /// views and items, and id -1. Every row is enabled and there is a single view type.
    /// </summary>
    public class DropDownMsgAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
    {
        private ISpinnerAdapter mAdapter;
        private bool selectionmade;

        public DropDownMsgAdapter(ISpinnerAdapter adapter)
        {
            this.mAdapter = adapter;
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
            if (mAdapter != null)
            {
                return mAdapter.GetDropDownView(position, convertView, parent);
            }
            else
            {
                return null;
            }
        }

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

        public int GetItemViewType(int position)
        {
            return 0;
        }

        public void setSelectionState(bool b)
        {
            selectionmade = b;
        }

        /// <summary>
        /// Rows in the dialog use the inner adapter's drop-down form, not its closed-spinner form.
        /// </summary>
        public View GetView(int position, View convertView, ViewGroup parent)
        {
            return GetDropDownView(position, convertView, parent);
        }

        /// <summary>
        /// Passing observers through lets the dialog list refresh when the inner adapter's data
        /// changes.
        /// </summary>
        public void RegisterDataSetObserver(Android.Database.DataSetObserver observer)
        {
            if (mAdapter != null)
            {
                mAdapter.RegisterDataSetObserver(observer);
            }
        }

        public void UnregisterDataSetObserver(Android.Database.DataSetObserver observer)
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
}
