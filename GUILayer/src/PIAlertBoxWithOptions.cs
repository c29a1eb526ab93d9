/*
 * Shows a modal dialog with a list of OptionBoxItem entries above a row of buttons chosen by
 * flags. Show takes the item list from advancedParams, hands it to OptionItemsAdapter, which
 * renders each label into its own row, and wires list_ItemClick so that tapping a row runs that
 * item's action and closes the dialog. Every button receives the SetAction delegate current at the
 * time Show runs. The constructor stores the newest instance in the static m_cInstance.
 * ShowWithContext is empty, so only Show displays anything.
 */
#region Using

using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Views;

#endregion Using

namespace GUILayer
{
    public class PIAlertBoxWithOptions : PIAlertBoxBase
    {
        #region Fields

        /// <summary>
        /// Each constructor call overwrites this, so it always refers to the most recently created
        /// box.
        /// </summary>
        public static PIAlertBoxWithOptions m_cInstance;

        /// <summary>
        /// Set in Show; if no entry of advancedParams is a List&lt;OptionBoxItem&gt;, the list from
        /// an earlier Show (or null) is kept.
        /// </summary>
        private List<OptionBoxItem> optionItems;

        /// <summary>
        /// Each AddButton call receives the delegate held here at that moment, so it must be
        /// assigned before Show; later assignments do not reach existing buttons.
        /// </summary>
        public Action SetAction;

        #endregion Fields

        public PIAlertBoxWithOptions()
        {
            m_cInstance = this;
        }

        /// <summary>
        /// Empty override: calling it shows no dialog.
        /// </summary>
        public override void ShowWithContext(Android.Content.Context form, string sTitle, string sText, EAlertBoxButtons eButtons, EDialogIcons dialogIcon, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, EAdvancedControls controls = EAdvancedControls.None,  List<object> advancedParams = null)
        {
        }

        public override void Show(PIForm form, string sTitle, string sText, EAlertBoxButtons eButtons, EDialogIcons dialogIcon, Action<AlertBoxBaseEventArgs> ButtonPressed = null, int visibleButton = -1, EAdvancedControls controls = EAdvancedControls.None,  List<object> advancedParams = null)
        {


            // advancedParams must not be null here despite its default, since foreach over null
            // throws; if several entries are option lists, the last one wins.
            foreach (var o in advancedParams)
            {
                if (o is List<OptionBoxItem>)
                {
                    optionItems = (List<OptionBoxItem>)o;
                }
            }

            var ctx = form.m_form;
            LayoutInflater li = (LayoutInflater)ctx.GetSystemService(Android.Content.Context.LayoutInflaterService);
            View view = li.Inflate(GUILayer.PIResources.GetLayoutResource("dialog_options"), null);

            view.SetPadding(0, 0, 0, 0);

            // A new dialog replaces the inherited alertDialog on every Show and is made
            // non-cancelable.
            alertDialog = new CustomAlertDialog(ctx);
            alertDialog.SetCancelable(false);

            LinearLayout q = view.FindViewById<LinearLayout>(GUILayer.PIResources.GetIdResource("btnLayoutView"));


           TextView textView = view.FindViewById<TextView>(GUILayer.PIResources.GetIdResource("txtTitle"));

           // A null title throws here, before any dialog is shown.
           textView.Text = sTitle.ToUpperInvariant();

           var options = view.FindViewById<LinearLayout>(GUILayer.PIResources.GetIdResource("listFieldView"));

           var checkBoxList = options.FindViewById<ListView>(GUILayer.PIResources.GetIdResource("List"));
           checkBoxList.Adapter = new OptionItemsAdapter(ctx, optionItems);
           // The handler goes onto the ListView just inflated, so repeated Show calls do not stack
           // handlers on one list.
           checkBoxList.ItemClick += list_ItemClick;

           // Position passed to AddButton, raised after each added button in this fixed order; for
           // Ok|Cancel, Ok gets 0 and Cancel gets 1.
           int counter = 0;
           if (eButtons.HasFlag(EAlertBoxButtons.Ok))
           {
               AddButton(q, ButtonPressed, EAlertBoxButtons.Ok, counter, null, null, SetAction);
               counter++;
           }
           if (eButtons.HasFlag(EAlertBoxButtons.Yes))
           {
               AddButton(q, ButtonPressed, EAlertBoxButtons.Yes, counter, null, null,SetAction);
               counter++;
           }
           if (eButtons.HasFlag(EAlertBoxButtons.No))
           {
               AddButton(q, ButtonPressed, EAlertBoxButtons.No, counter, null, null, SetAction);
           }
           if (eButtons.HasFlag(EAlertBoxButtons.Cancel))
           {
               AddButton(q, ButtonPressed, EAlertBoxButtons.Cancel, counter, null, null, SetAction);
               counter++;
           }

           if (eButtons.HasFlag(EAlertBoxButtons.Accept))
           {
               AddButton(q, ButtonPressed, EAlertBoxButtons.Accept, counter, null, null, SetAction);
               counter++;
           }

           if (eButtons.HasFlag(EAlertBoxButtons.OrderCancel))
           {
               AddButton(q, ButtonPressed, EAlertBoxButtons.OrderCancel, counter, null, null, SetAction);
               counter++;
           }

        
           if (eButtons.HasFlag(EAlertBoxButtons.Decline))
           {
               AddButton(q, ButtonPressed, EAlertBoxButtons.Decline, counter, null, null, SetAction);
               counter++;
           }

           if (eButtons.HasFlag(EAlertBoxButtons.AcceptOrderCancel))
           {
               AddButton(q, ButtonPressed, EAlertBoxButtons.AcceptOrderCancel, counter, null, null, SetAction);
               counter++;
           }

           if (eButtons.HasFlag(EAlertBoxButtons.ResSentOrder))
           {
               AddButton(q, ButtonPressed, EAlertBoxButtons.ResSentOrder, counter, null, null, SetAction);
               counter++;
           }


           // An exception while attaching the view or showing is caught and not rethrown, so Show
           // returns normally either way.
           try
           {
               alertDialog.SetView(view);
               alertDialog.Show();
           }
           catch (Exception ex)
           {
               string error = ex.Message;
           }

        }

        public Action getAction()
        {
            return SetAction;
        }
        /// <summary>
        /// Elapsed-realtime milliseconds of the last accepted item tap; starting at 0 means the
        /// first tap is accepted once the device has been up 2 seconds.
        /// </summary>
        private long mLastButtonMenuClickTime;
        private void list_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Debounce: a tap within 2000 ms of the last accepted one is ignored; after an
            // accepted tap at 10000, one at 11500 is dropped and one at 12100 runs.
            if (Android.OS.SystemClock.ElapsedRealtime() - mLastButtonMenuClickTime < 2000)
            {
                return;
            }


            // Stamped before the action runs, so taps arriving while the action is busy are
            // blocked too.
            mLastButtonMenuClickTime = Android.OS.SystemClock.ElapsedRealtime();


           // The row item comes back through the Java-side adapter, which is why OptionBoxItem
           // derives from Java.Lang.Object.
           var   val = ((AdapterView)(ListView)sender).GetItemAtPosition(e.Position) as OptionBoxItem; 

            // The action runs before Close, so if it throws, the dialog stays open.
            val.ItemAction.Invoke();

            Close();
        }

        public override void Close()
        {
            base.Close();
        }
    }

    /// <summary>
    /// Feeds the option list to the ListView; item id equals position, and Count reads the list
    /// directly, so a null list throws when the ListView asks for it.
    /// </summary>
    public class OptionItemsAdapter : BaseAdapter<OptionBoxItem>
    {
        List<OptionBoxItem> items;
        Android.Content.Context context;
        /// <summary>
        /// Holds the caller's list itself rather than a copy.
        /// </summary>
        public OptionItemsAdapter(Android.Content.Context context, List<OptionBoxItem> items)
        {
            this.context = context;
            this.items = items;
        }
        public override long GetItemId(int position)
        {
            return position;
        }
        public override OptionBoxItem this[int position]
        {
            get { return items[position]; }
        }
        public override int Count
        {
            get { return items.Count; }
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView; // re-use an existing view, if one is available
            if (view == null) // otherwise create a new one
                view = ((LayoutInflater)context.GetSystemService(Android.Content.Context.LayoutInflaterService)).Inflate(PIResources.GetLayoutResource("option_dropdown"), null);
            // Only a non-null item with Visibilty set gets its label written; other items still
            // take up a row.
            var item = items[position];
            if (item != null)
            {
                if (item.Visibilty)
                {
                    view.FindViewById<TextView>(GUILayer.PIResources.GetIdResource("text")).Text = item.ItemLabel;
                }
            }
            return view;
        }
    }

    /// <summary>
    /// Derives from Java.Lang.Object so instances can pass through the Android adapter and back;
    /// Visibilty defaults to true.
    /// </summary>
    public class OptionBoxItem : Java.Lang.Object
    {
        public Action ItemAction;
        public string ItemLabel;
        public bool Visibilty;


        public OptionBoxItem(Action itemAction, string itemLabel, bool visibility = true)
        {
            ItemAction = itemAction;
            ItemLabel = itemLabel;
            Visibilty = visibility;
        }
    }
}
