/*
 * A Spinner that replaces its own popup with an AlertDialog. When clicked, it inflates a custom
 * layout holding a list and an accept button, then fills the list through a DropDownAdapter that
 * wraps the spinner's adapter. Picking a row selects that position on the spinner and dismisses
 * the dialog. The wrapper forwards every adapter call but reports one fewer item, so the last
 * entry of the spinner's adapter never appears in the dialog.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using Android.Graphics.Drawables;
using Android.Util;

namespace GUILayer
{
  public class CustomSpinner : Spinner, AdapterView.IOnItemClickListener
  {
    /// <summary>
    /// Set by each PerformClick and reset to null after an item is picked; Close dismisses it but
    /// leaves the reference in place.
    /// </summary>
    private AlertDialog mDialog;
    /// <summary>
    /// Read only while PerformClick builds the dialog, so a listener set while a dialog is open
    /// applies from the next click on.
    /// </summary>
    private Android.Views.View.IOnClickListener btnAcceptClickListener;

    public CustomSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
    {
    }
    
    public void setBtnAcceptClickListener(Android.Views.View.IOnClickListener listener)
    {
      this.btnAcceptClickListener = listener;
    }

    public void Close()
    {
      if (this.mDialog != null)
      {
        this.mDialog.Dismiss();
      }
    }

    /// <summary>
    /// Each click inflates a fresh view and builds a new dialog, replacing any earlier mDialog
    /// reference; returning true reports the click as handled.
    /// </summary>
    public override bool PerformClick()
    {
      Context context = this.Context;
      View view = LayoutInflater.From(Context).Inflate(PIResources.GetLayoutResource("customspinner"), null);
      ListView lv = (ListView)view.FindViewById(PIResources.GetIdResource("list"));
      // The wrapper trims the adapter's last item from the list; see DropDownAdapter.Count.
      lv.Adapter = new DropDownAdapter(this.Adapter);
      lv.OnItemClickListener = this;
      ImageButton btnAccept = (ImageButton)view.FindViewById(PIResources.GetIdResource("btnAccept"));
      btnAccept.SetOnClickListener(this.btnAcceptClickListener);

      AlertDialog.Builder builder = new AlertDialog.Builder(context);
      // The dialog gets a title only when the spinner has a Prompt.
      if (this.Prompt != null)
      {
        builder.SetTitle(this.Prompt);
      }
      this.mDialog = builder.SetView(view).Create();
      this.mDialog.Show();
      return true;
    }
    
    public void OnItemClick(AdapterView parent, View view, int position, long id)
    {
      // A list position maps directly to the spinner's adapter, because the wrapper only trims the
      // end: row 2 selects adapter item 2.
      SetSelection(position);
      if (this.mDialog != null)
      {
        this.mDialog.Dismiss();
        this.mDialog = null;
      }
    }
  }

  /// <summary>
  /// Forwards list calls to the wrapped spinner adapter; with no adapter it returns null views and
  /// items, id -1, and a count of 0.
  /// </summary>
  public class DropDownAdapter : Java.Lang.Object, IListAdapter, ISpinnerAdapter
  {
    private ISpinnerAdapter mAdapter;
    private bool selectionmade;
    public DropDownAdapter(ISpinnerAdapter adapter)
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
      if (this.mAdapter != null)
      {
        return this.mAdapter.GetDropDownView(position, convertView, parent);
      }
      return null;
    }
    
    public Java.Lang.Object GetItem(int position)
    {
      if (this.mAdapter != null)
      {
        return this.mAdapter.GetItem(position);
      }
      return null;
    }
    
    public long GetItemId(int position)
    {
      if (this.mAdapter != null)
      {
        return this.mAdapter.GetItemId(position);
      }
      return -1;
    }

    /// <summary>
    /// Every row has one view type, which matches ViewTypeCount returning 1.
    /// </summary>
    public int GetItemViewType(int position)
    {
      return 0;
    }

    public void setSelectionState(bool b)
    {
      selectionmade = b;
    }

    /// <summary>
    /// Both normal rows and drop-down rows use the wrapped adapter's drop-down view.
    /// </summary>
    public View GetView(int position, View convertView, ViewGroup parent)
    {
      return GetDropDownView(position, convertView, parent);
    }
    
    public void RegisterDataSetObserver(Android.Database.DataSetObserver observer)
    {
      if (this.mAdapter != null)
      {
        this.mAdapter.RegisterDataSetObserver(observer);
      }
    }
    
    public void UnregisterDataSetObserver(Android.Database.DataSetObserver observer)
    {
      if (this.mAdapter != null)
      {
        this.mAdapter.UnregisterDataSetObserver(observer);
      }
    }
    
    public int Count
    {
      get
      {
        int count = this.mAdapter == null ? 0 : this.mAdapter.Count;
        // Reports one item fewer than the wrapped adapter: 5 items give 4 rows, while 0 stays 0
        // and a negative count passes through unchanged.
        return count <= 0 ? count : count - 1;
      }
    }

    public bool HasStableIds
    {
      get { return this.mAdapter != null && this.mAdapter.HasStableIds; }
    }
    
    public bool IsEmpty
    {
      // This follows the trimmed Count, so an adapter holding a single item reports itself as
      // empty.
      get { return this.Count == 0; }
    }
    
    public int ViewTypeCount
    {
      get { return 1; }
    }
  }
}
