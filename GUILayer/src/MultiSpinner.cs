/*
 * Replaces the spinner's own popup with a dialog of two stacked lists, so a status code can be
 * picked and, when that code has sub-codes, a sub-code from a second list. PerformClick builds the
 * dialog and shows the spinner's items in list1. OnItemClick looks the pick up in the static
 * statusCodesDict, fills list2 from the code's children and fades list1 out; OnAnimationEnd then
 * swaps which list is visible. A pick with no further level goes to Run through a posted Runnable,
 * which reports SelectedStatusCode to the static OnStatusChangedClickListener and dismisses the
 * dialog.
 */
using System;
using System.Collections.Generic;
using Android.Widget;
using Android.Util;
using Android.Content;
using System.Linq;
using Android.Views;
using Android.App;
using Java.Lang;
using Android.Views.Animations;
using static Android.Widget.AdapterView;

namespace GUILayer
{
    public class MultiSpinner : Spinner, IOnItemClickListener, Animation.IAnimationListener, View.IOnClickListener
    {
        /// <summary>
        /// Overwritten by each constructor call, so with several spinners mpAlertDialog returns the
        /// dialog of the one built last.
        /// </summary>
        public static MultiSpinner m_cInstance;
        public AlertDialog mDialog;
        private IOnClickListener btnAcceptClickListener;
        /// <summary>
        /// True while moving from list1 to list2 and false when going back. Both fade animations
        /// report to the same listener, so OnAnimationEnd reads this to know which list to show.
        /// </summary>
        private bool isGone;
        private CPIStatusCode sSelectedStatusCode;
        private View v;
        private Animation fadeOut;
        private ListView lv2;
        private ListView lv;
        private Animation fadeIn;
        /// <summary>
        /// Child codes of the root picked last, keyed by psStatusCode. Clicks in list2 are looked
        /// up here rather than in statusCodesDict.
        /// </summary>
        private Dictionary<string, CPIStatusCode> dict;
        private LinearLayout listmainview1;
        private LinearLayout listmainview2;
        private TextView lblTitle;
        private TextView lblTitle2;
        public static Action<CPIStatusCode> OnStatusChangedClickListener;
        public string psRemark { get; set; }
        public Context pContext;
        private MultiSpinner pSpinner;

        /// <summary>
        /// Static, so it is shared by every instance and by DoubleArrayAdapter, which uses it to
        /// decide whether to show the next arrow.
        /// </summary>
        public static System.Collections.Generic.Dictionary<string, CPIStatusCode> statusCodesDict { get; set; }

        public MultiSpinner(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            m_cInstance = this;
            this.fadeOut = AnimationUtils.LoadAnimation(context, PIResources.GetAnimationResource("fade_out"));
            this.fadeIn = AnimationUtils.LoadAnimation(context, PIResources.GetAnimationResource("fade_in"));
           this. fadeOut.SetAnimationListener(this);
            this.fadeIn.SetAnimationListener(this);
            // The spinner handles its own accept-button clicks in OnClick unless another listener
            // is set before PerformClick runs.
            this.setBtnAcceptClickListener(this);
            pContext = context;
            pSpinner = this;
        }
        public static AlertDialog mpAlertDialog
        {
            get { return m_cInstance.mDialog; }
        }
        public void SetMulitAdapter(ArrayAdapter<PISpinnerMultiItem<string>> paSpinnerArrayAdapter)
        {
            Adapter = paSpinnerArrayAdapter;
        }

        public void setBtnAcceptClickListener(IOnClickListener listener) { btnAcceptClickListener = listener; }
        public void Close()
        {
            if (mDialog != null)
            {
                mDialog.Dismiss();
            }
        }
        /// <summary>
        /// Forwards subscriptions straight to the Spinner's ItemSelected event, so handlers also
        /// fire for the SetSelection calls made in OnItemClick and pSelectedValue.
        /// </summary>
        public   event EventHandler<ItemSelectedEventArgs> ValueChanged
        {
            add
            {
                base.ItemSelected += value;
            }
            remove
            {
                base.ItemSelected -= value;
            }
        }
        public bool pbEnabled { get { return Enabled; } set { Enabled = value; } }

        public CPIStatusCode SelectedStatusCode
        {
            get { return sSelectedStatusCode; }
            set
            {
                sSelectedStatusCode = value;
            }
        }

        public bool pbNoneSelected
        {
            get { return SelectedItem == null; }
        }
        public string pSelectedValue
        {
            // Yields "-1" when nothing is selected, the same key that list2 filters out.
            get { return SelectedItem == null ? "-1" : ((PISpinnerMultiItem<string>)SelectedItem).poInternalValue; }
            set
            {

                // Requires statusCodesDict to be set. A value that is not one of its keys leaves
                // the selection unchanged.
                if (statusCodesDict.Keys.ToList().IndexOf(value)!= -1)
                {

                    // Every matching item is selected in turn, so with duplicate internal values
                    // the last match wins.
                    for (int i = 0; i < Adapter.Count; i++)
                    {
                        if(((PISpinnerMultiItem<string>)Adapter.GetItem(i)).poInternalValue== value)
                        {
                            SetSelection(i, true);
                        }
                    }
                   
                }
            }
        }

        /// <summary>
        /// Returns true without calling the base, so the default spinner popup never opens.
        /// </summary>
        public override bool PerformClick()
        {
            var dialogLayout = LayoutInflater.From(this.Context);
            this.v = dialogLayout.Inflate(PIResources.GetLayoutResource("doublespinner"), null);

            lv = (ListView)v.FindViewById(PIResources.GetIdResource("list1"));
            listmainview1 = (LinearLayout)v.FindViewById(PIResources.GetIdResource("listmainview1"));
            // Because list1 shows the spinner's own adapter through a wrapper, a list1 position is
            // also a spinner position for SetSelection in OnItemClick.
            lv.Adapter = new MultiDropDownAdapter(Adapter);

            lblTitle = v.FindViewById<TextView>(PIResources.GetIdResource("lblTitle"));
            lblTitle.Text = GetRes("PleaseSelect");
            lv.OnItemClickListener = this;
            var btnAccept = (ImageButton)v.FindViewById(PIResources.GetIdResource("btnAccept1"));
            btnAccept.SetOnClickListener(btnAcceptClickListener);

            var dialog = new AlertDialog.Builder(pContext);
            if (Prompt != null)
            {
                dialog.SetTitle(Prompt);
            }

            // The dialog is rebuilt on every open. mDialog holds it until Run, OnClick or a click
            // made without statusCodesDict dismisses it and sets it back to null.
            this.mDialog = dialog.SetView(v).Create();
            mDialog.Show();

            return true;
        }
        public void CloseAndUpdateWithRemark(string remark)
        {
            // Needs SelectedStatusCode to be set. Run is posted to the spinner's message queue
            // rather than called directly, so the listener fires and the dialog closes on the UI
            // thread after the current call returns.
            SelectedStatusCode.psRemark = remark;
            pSpinner.Post(new Runnable(Run));
        }
        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            string SelectedValue = null;
            if (MultiSpinner.statusCodesDict != null)
            {
                CPIStatusCode rootSelectedStatusCode = null;

                // A click counts as a sub-code pick only when its row sits in the list with the
                // list2 id; any other row is treated as a list1 position.
                if (view.Parent is ListView && ((ListView)view.Parent).Id == PIResources.GetIdResource("list2"))
                {

                    // Copies list2's items so the clicked position can be mapped to its internal
                    // value.
                    int count = ((ListView)view.Parent).Adapter.Count;
                    List<PISpinnerMultiItem<string>> itemList = new List<PISpinnerMultiItem<string>>();
                    for (int counter = 0; counter < count; counter++)
                    {
                        itemList.Add((PISpinnerMultiItem<string>)((ListView)view.Parent).Adapter.GetItem(counter));
                    }

                    SelectedValue = itemList[position].poInternalValue;
                    dict.TryGetValue(SelectedValue, out rootSelectedStatusCode);

                    // Counts keys of statusCodesDict in enumeration order until it reaches the
                    // picked value. For keys "A", "B", "C" and value "B" this gives 1. A child
                    // code that is not a root key runs past all keys, giving 3 here, and the check
                    // below then skips SetSelection when the adapter has no more than 3 items. The
                    // index lines up only when the adapter lists roots in the dictionary's order.
                    int rootIndex = 0;
                    foreach (var item in statusCodesDict)
                    {
                        if (item.Key == SelectedValue)
                            break;
                        else
                            rootIndex = rootIndex + 1;
                    }
                    if (rootIndex < Adapter.Count)
                        SetSelection(rootIndex);
                }
                else
                {
                    // Selects the spinner first so that SelectedItem gives the internal value of
                    // the clicked row.
                    SetSelection(position);
                    SelectedValue = ((PISpinnerMultiItem<string>)this.SelectedItem).poInternalValue;
                    statusCodesDict.TryGetValue(SelectedValue, out rootSelectedStatusCode);

                }
                if (rootSelectedStatusCode != null)
                {
                    SelectedStatusCode = rootSelectedStatusCode;

                    if (rootSelectedStatusCode.hasStatusCodes())
                    {
                        // Builds a new dictionary for each opened root; Dictionary.Add throws if
                        // two children share a psStatusCode.
                        dict = new Dictionary<string, CPIStatusCode>();

                        foreach (var item in rootSelectedStatusCode.pxlStatusCodes)
                        {
                            dict.Add(item.psStatusCode, item);
                        }
                        lv2 = (ListView)v.FindViewById(PIResources.GetIdResource("list2"));
                        lblTitle2 = v.FindViewById<TextView>(PIResources.GetIdResource("lblTitle2"));
                        lblTitle2.Text = rootSelectedStatusCode.psText;
                        // Children keyed "-1" are left out of list2. The adapter Fill returns is
                        // then wrapped and replaces the one Fill assigned.
                        ISpinnerAdapter mAdapter = Fill(lv2, dict.Where((c) => c.Key != "-1").Select((Code) => new PISpinnerMultiItem<string>(Code.Value.psText, Code.Key, Code.Value.pbShowAsRoot)).ToList());
                        lv2.Adapter = new MultiDropDownAdapter(mAdapter);

                        listmainview2 = (LinearLayout)v.FindViewById(PIResources.GetIdResource("listmainview2"));
                        lv2.OnItemClickListener = this;
                        // Both accept buttons are rebound to the current listener, and OnClick
                        // tells them apart by id.
                        var btnAccept1 = (ImageButton)v.FindViewById(PIResources.GetIdResource("btnAccept1"));
                        btnAccept1.SetOnClickListener(btnAcceptClickListener);
                        var btnAccept2 = (ImageButton)v.FindViewById(PIResources.GetIdResource("btnAccept2"));
                        btnAccept2.SetOnClickListener(btnAcceptClickListener);
                        // The visibility swap waits for the fade-out to end; OnAnimationEnd then
                        // shows listmainview2 and hides listmainview1.
                        isGone = true;
                        listmainview1.StartAnimation(fadeOut);
                        return;

                    }
                    // Reached for a code without children from either list, so a sub-code pick
                    // also reports and closes.
                    pSpinner.Post(new Runnable(Run));
                    return;
                }
            }
            else
            {
                // With no statusCodesDict nothing can be looked up, so the click only closes the
                // dialog.
                if (mDialog != null)
                {
                    mDialog.Dismiss();
                    mDialog = null;
                }
            }
        }
        public void NotifySpinner()
        {
            PIActivity.pLastCreatedForm.RunOnUiThread(() =>
            {
                ((ArrayAdapter<PISpinnerMultiItem<string>>)Adapter).NotifyDataSetChanged();
            });
        }
        public void Run()
        {
            // If SelectedStatusCode is null, the dialog closes without reporting.
            if (SelectedStatusCode != null)
            {
                OnStatusChangedClickListener(SelectedStatusCode);
            }
            if (mDialog != null)
            {
                mDialog.Dismiss();
                mDialog = null;
            }
        }

        public void OnAnimationEnd(Animation animation)
        {
            if (isGone)
            {
                // Each list's views are invalidated before it becomes visible, so its rows are
                // redrawn with current data.
                lv2.InvalidateViews();
                listmainview2.Visibility = ViewStates.Visible;
                listmainview1.Visibility = ViewStates.Gone;
            }
            else
            {
                lv.InvalidateViews();
                listmainview2.Visibility = ViewStates.Gone;
                listmainview1.Visibility = ViewStates.Visible;
            }

        }

        public void OnAnimationRepeat(Animation animation)
        {

        }

        public void OnAnimationStart(Animation animation)
        {

        }
        public string GetRes(string res)
        {
            PIResourceStrings enumerator = new PIResourceStrings();
            return enumerator.GetStringResource(res);
        }
        /// <summary>
        /// The items handed to the constructor are cleared and added again, so the adapter holds
        /// exactly xlContent. Depends on PIActivity.pLastCreatedForm being alive.
        /// </summary>
        public ISpinnerAdapter Fill(ListView list,List<PISpinnerMultiItem<string>> xlContent)
        {
            // Detaches the old adapter before the new one is built and attached.
            list.Adapter = null;
            ArrayAdapter<PISpinnerMultiItem<string>> mAdapter = null;
            mAdapter = new ArrayAdapter<PISpinnerMultiItem<string>>(PIActivity.pLastCreatedForm.ApplicationContext, PIResources.GetLayoutResource("spinnerview"), xlContent);

            mAdapter.Clear();
            mAdapter.AddAll(xlContent);
            mAdapter.SetDropDownViewResource(PIResources.GetLayoutResource("double_dropdownlist"));
            list.Adapter = mAdapter;
            // The change notification goes through RunOnUiThread, which runs it at once on the UI
            // thread and queues it otherwise.
            PIActivity.pLastCreatedForm.RunOnUiThread(() =>
            {
                ((ArrayAdapter<PISpinnerMultiItem<string>>)list.Adapter).NotifyDataSetChanged();
            });
            return mAdapter;

        }

        public void OnClick(View v)
        {
            try
            {
                // btnAccept1 closes the dialog without calling Run, so no status is reported on
                // this path.
                if (v is ImageButton && ((ImageButton)v).Id == PIResources.GetIdResource("btnAccept1"))
                {
                    if (mDialog != null)
                    {
                        mDialog.Dismiss();
                        mDialog = null;
                    }
                }
                else if (v is ImageButton && ((ImageButton)v).Id == PIResources.GetIdResource("btnAccept2"))
                {
                    // btnAccept2 goes back to list1. With isGone false, the end of the fade-in
                    // hides list2, and list1 is made visible first so the fade-in can be seen.
                    isGone = false;
                    listmainview1.Visibility = ViewStates.Visible;
                    listmainview1.StartAnimation(fadeIn);
                }
            }
            catch (System.Exception e)
            {
                // Any exception here is only written to the console, and the click is otherwise
                // dropped.
                System.Console.WriteLine("Exception PIMultiSpinner close:" + e.StackTrace);
            }
        }
    }

    /// <summary>
    /// Wraps an Action as a Java IRunnable so it can be handed to View.Post.
    /// </summary>
    class Runnable : Java.Lang.Object, IRunnable
    {
        private Action action;
        public Runnable(Action action)
        {
            this.action = action;
        }
        public void Run()
        {
            action.Invoke();
        }
    }
}
