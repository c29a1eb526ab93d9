/*
 * Shows a spinner's status codes as a two-level picker inside a dialog instead of the usual
 * drop-down. PerformClick builds the dialog with the root list. OnItemClick looks the tapped value
 * up in the static statusCodesDict: a code with children fills a second list and fades the first
 * one out, while a leaf is reported through the static OnStatusChangedClickListener from a posted
 * Run, which also closes the dialog. The animation end callback swaps the visible list based on
 * isGone. The shared view and list fields are set by PerformClick, so item taps and button clicks
 * need it to run first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using Android.Database;


namespace GUILayer
{
    /// <summary>
    /// Adapts a C# delegate to Java's IRunnable so it can be handed to View.Post.
    /// </summary>
    internal class RunnableWithInput : Java.Lang.Object,Java.Lang.IRunnable
     {
          private Action action;
          
         public  RunnableWithInput(Action action)
          {
            this.action = action;
          }
         
         public void Run()
          {
            this.action();
          }

     }

    public class MultiSpinnerWithInput : Spinner, AdapterView.IOnItemClickListener, Animation.IAnimationListener, View.IOnClickListener
    {
        AlertDialog mDialog;
        View.IOnClickListener btnAcceptClickListener;
        bool isGone;
        CPIStatusCodeWithInput sSelectedStatusCode;
        View v;

        Animation fadeOut;
        ListView lv2;
        ListView lv;
        Animation fadeIn;
        Dictionary<String, CPIStatusCodeWithInput> dict;

        public static Dictionary<String, CPIStatusCodeWithInput> statusCodesDict { get; set; }
        
        LinearLayout listmainview1, listmainview2;
        TextView lblTitle,lblTitle2;

        Context pContext;
  
        /// <summary>
        /// Both fade animations report back to this spinner, and the spinner is also the default
        /// listener for the accept buttons.
        /// </summary>
        public MultiSpinnerWithInput(Context context, IAttributeSet attrs) : base(context, attrs)
        {

            fadeOut = AnimationUtils.LoadAnimation(context, PIResources.GetAnimationResource("fade_out"));
            fadeIn = AnimationUtils.LoadAnimation(context, PIResources.GetAnimationResource("fade_in"));

            fadeOut.SetAnimationListener(this);
            fadeIn.SetAnimationListener(this);

            setBtnAcceptClickListener(this);
            pContext = context;
            // pSpinner is this instance; it is used later to post Run onto the spinner's message
            // queue.
            pSpinner = this;
        }

        public void SetMulitAdapter(ArrayAdapter<PISpinnerMultiWithInputItem<String>> paSpinnerArrayAdapter)
        {
            this.Adapter = paSpinnerArrayAdapter;
        }

        public void setBtnAcceptClickListener(View.IOnClickListener listener)
        {
            btnAcceptClickListener = listener;
        }

        /// <summary>
        /// Replaces the standard drop-down. Each tap inflates a fresh dialog layout and re-reads
        /// the root list fields from it. Returning true reports the click as handled without
        /// calling the base, so the system drop-down does not open.
        /// </summary>
        public override bool PerformClick()
        {

            LayoutInflater inflater = LayoutInflater.From(Context);
            v = inflater.Inflate(PIResources.GetLayoutResource("doublespinner"), null);

            lv = (ListView)((View)v).FindViewById(PIResources.GetIdResource("list1"));
            listmainview1 = (LinearLayout)((View)v).FindViewById(PIResources.GetIdResource("listmainview1"));

            // The root list shows the spinner's own adapter through the wrapper, which collapses
            // items not marked for root display.
            lv.Adapter = new MultiDropDownAdapterWithInput(Adapter);


            lblTitle = v.FindViewById<TextView>(PIResources.GetIdResource("lblTitle"));
            lblTitle.Text = GetRes("PleaseSelect");

            lv.OnItemClickListener = this;

            var btnAccept = (ImageButton)((View)v).FindViewById(PIResources.GetIdResource("btnAccept1"));
            // btnAccept1 gets the same listener again when a second list is opened.
            btnAccept.SetOnClickListener(btnAcceptClickListener);

            AlertDialog.Builder b = new AlertDialog.Builder(pContext);
            if (Prompt != null)
                b.SetTitle(Prompt);
            mDialog = b.SetView(v).Create();
            mDialog.Show();
            return true;
        }



        /// <summary>
        /// Handles taps from both lists. A tap is treated as a child tap only when its parent list
        /// has the list2 id; any other ListView parent, or a parent that is not a list, selects
        /// directly on the spinner at the tapped position.
        /// </summary>
        public void OnItemClick(AdapterView parent, View view, int position, long id)
        {
            String selectedStatC = "-1";
            if (statusCodesDict != null)
            {
                CPIStatusCodeWithInput lxlStatusCode = null;
                if (view.Parent is Android.Widget.ListView)
                {
                    if (((ListView)view.Parent).Id == PIResources.GetIdResource("list2"))
                    {
                        //Statuscode for a subview
                        int lSpinnerCount = ((ListView)view.Parent).Adapter.Count;
                        // The second list's adapter items are copied out so that the tapped
                        // position can be read as a status code value.
                        List<PISpinnerMultiWithInputItem<string>> lxlItems = new List<PISpinnerMultiWithInputItem<string>>();
                        for (int i = 0; i < lSpinnerCount; i++)
                        {
                            lxlItems.Add((PISpinnerMultiWithInputItem<string>)((ListView)view.Parent).Adapter.GetItem(i));
                        }

                        selectedStatC = lxlItems[position].poInternalValue;

                        // Child codes are looked up in dict, the child map built when the parent
                        // was opened, not in the root dictionary.
                        dict.TryGetValue(selectedStatC, out lxlStatusCode);

                        //Set the parent, based on the selected child
                        int iPos1 = 0;
                        // Finds the child's index in statusCodesDict by enumeration order and
                        // selects that index on the spinner, which relies on the dictionary
                        // enumerating in the spinner adapter's order. For example, with keys A, B,
                        // C and child B, iPos1 becomes 1. If the child is not a root key, iPos1
                        // ends equal to the dictionary count.
                        foreach (KeyValuePair<String, CPIStatusCodeWithInput> Code in statusCodesDict)
                        {
                            if (Code.Key == selectedStatC)
                            {
                                break;
                            }
                            iPos1++;
                        }
                        SetSelection(iPos1);
                    }
                    else
                    {
                        //Statuscode for a parentview
                        SetSelection(position);
                        // SelectedItem reflects the SetSelection call just made, so its value is
                        // the tapped root item's.
                        selectedStatC = ((PISpinnerMultiWithInputItem<string>)SelectedItem).poInternalValue;
                        statusCodesDict.TryGetValue(selectedStatC, out lxlStatusCode);
                    }
                }
                else
                {
                    //Statuscode when using a button 
                    SetSelection(position);
                    selectedStatC = ((PISpinnerMultiWithInputItem<string>)SelectedItem).poInternalValue;
                    statusCodesDict.TryGetValue(selectedStatC, out lxlStatusCode);
                }


                // An unknown code does nothing and leaves the dialog open. A code with children
                // opens the second list. A leaf posts Run to the spinner's queue instead of
                // calling it, so Run executes after the current click handling returns.
                if (lxlStatusCode != null)
                {
                    // The chosen code is stored before deciding whether to drill down, so a later
                    // Run reports the latest leaf.
                    SelectedStatusCode = lxlStatusCode;

                    if (lxlStatusCode.hasStatusCodes())
                        {
                        // dict is rebuilt for each opened parent, keyed by child code; a second
                        // child with the same code makes Add throw.
                        dict = new Dictionary<string, CPIStatusCodeWithInput>();
                        foreach (CPIStatusCodeWithInput sc in lxlStatusCode.pxlStatusCodes)
                        {
                            dict.Add(sc.psStatusCode, sc);
                        }

                        ISpinnerAdapter lISpinnerAdapter;
                        lv2 = (ListView)((View)v).FindViewById(PIResources.GetIdResource("list2"));

                        lblTitle2 = v.FindViewById<TextView>(PIResources.GetIdResource("lblTitle2"));
                        lblTitle2.Text = lxlStatusCode.psText;

                        // Children with code "-1" are left out of the second list. Each remaining
                        // child becomes an item with its text, its code and its root flag.
                        lISpinnerAdapter = Fill(lv2, dict.Where(c => c.Key != "-1").Select(Code => new PISpinnerMultiWithInputItem<string>(Code.Value.psText, Code.Key, Code.Value.pbShowAsRoot)).ToList());

                        lv2.Adapter = new MultiDropDownAdapterWithInput(lISpinnerAdapter);


                        listmainview2 = (LinearLayout)((View)v).FindViewById(PIResources.GetIdResource("listmainview2"));

                        lv2.OnItemClickListener = this;

                        var btnAccept1 = (ImageButton)((View)v).FindViewById(PIResources.GetIdResource("btnAccept1"));
                        btnAccept1.SetOnClickListener(btnAcceptClickListener);

                        var btnAccept2 = (ImageButton)((View)v).FindViewById(PIResources.GetIdResource("btnAccept2"));
                        btnAccept2.SetOnClickListener(btnAcceptClickListener);

                        // isGone tells OnAnimationEnd to show the second list once the fade-out
                        // finishes.
                        isGone = true;
                        listmainview1.StartAnimation(fadeOut);

                    }
                    else
                    {
                  
                        //Waiting until all Enabled/Disabled controls are executed.
                        pSpinner.Post(new RunnableWithInput(Run));
                    
                    }
                }
            }
            else
            {
                // Without statusCodesDict nothing can be looked up, so the tap only closes the
                // dialog.
                if(mDialog != null)
                {
                    mDialog.Dismiss();
                    mDialog = null;
                }
            }
        }

        MultiSpinnerWithInput pSpinner;


        /// <summary>
        /// Refreshes the spinner's adapter on the UI thread; the adapter must be the ArrayAdapter
        /// set through SetMulitAdapter, or the cast fails.
        /// </summary>
        public void NotifySpinner()
        {
            PIActivity.pLastCreatedForm.RunOnUiThread(() =>
            {
                ((ArrayAdapter<PISpinnerMultiWithInputItem<string>>)((AdapterView<ISpinnerAdapter>)this).Adapter).NotifyDataSetChanged();
            });
        }

        public void Close()
        {
            if (mDialog != null)
            {
                mDialog.Dismiss();
            }
        }

        public event EventHandler<AdapterView.ItemSelectedEventArgs> ValueChanged
        {
            // Handlers are added straight to the base ItemSelected event, so they fire on every
            // selection change the spinner reports, including SetSelection calls made here.
            add { base.ItemSelected += value; }
            remove { }
        }

        public bool pbEnabled
        {
            get { return Enabled; }
            set
            {
                Enabled = value; 
            }
        }

        /// <summary>
        /// Static, so one handler receives leaf selections from every instance. Run invokes it
        /// whenever a code is selected, so it must be assigned first.
        /// </summary>
        public static Action<CPIStatusCodeWithInput> OnStatusChangedClickListener;

        public CPIStatusCodeWithInput SelectedStatusCode
        {
            get
            {
                return sSelectedStatusCode;
            }

            set
            {
                sSelectedStatusCode = value;
            }
        }

        /*	
            Show no selected value.
         */
        public bool pbNoneSelected
        {
            get
            {
                return SelectedItem == null;
            }
        }

        public string pSelectedValue
        {
            get
            {
                if (SelectedItem == null)
                {
                    // "-1" is the same value the dropdown adapter treats as no status code.
                    return "-1";
                }
                else
                {
                    return ((PISpinnerMultiWithInputItem<string>)SelectedItem).poInternalValue;
                }
            }

            set
            {
                // statusCodesDict must be set. A value that is not one of its keys is ignored.
                // Otherwise every adapter item with that value is selected in turn, so the last
                // match wins.
                if (statusCodesDict.Keys.ToList().
                    IndexOf(value) != -1)
                {
                    for (int i = 0; i < Adapter.Count; i++)
                    {
                        if (((PISpinnerMultiWithInputItem<string>)Adapter.GetItem(i)).poInternalValue == value)
                        {
                            SetSelection(i, true);
                        }
                    }
                }
            }
        }

        public string GetRes(string res)
        {
            PIResourceStrings lResStr = new PIResourceStrings();
            return lResStr.GetStringResource(res);
        }

        /// <summary>
        /// Builds an ArrayAdapter over the items, using spinnerview for rows and
        /// double_dropdownlist for drop-down rows, and sets it on the list. It returns the adapter
        /// so the caller can wrap it; that wrapper then replaces it on the list.
        /// </summary>
        public  ISpinnerAdapter Fill(ListView list, List<PISpinnerMultiWithInputItem<String>> xlContent)
        {

            list.Adapter = null;

            ArrayAdapter<PISpinnerMultiWithInputItem<String>> adapter = null;

            adapter = new ArrayAdapter<PISpinnerMultiWithInputItem<String>>
                (PIActivity.pLastCreatedForm.ApplicationContext, PIResources.GetLayoutResource("spinnerview"), xlContent);

            adapter.Clear();
            adapter.AddAll(xlContent);
            adapter.SetDropDownViewResource(PIResources.GetLayoutResource("double_dropdownlist"));
            list.Adapter = adapter;


            // Notify the adapter the data has been changed
            PIActivity.pLastCreatedForm.RunOnUiThread(() =>
            {
                ((ArrayAdapter<PISpinnerMultiWithInputItem<String>>) list.Adapter).NotifyDataSetChanged();
            });

            return adapter;
        }

        /// <summary>
        /// Runs from the posted runnable: it reports the selected code to the static listener, then
        /// dismisses and clears the dialog.
        /// </summary>
        public void Run()
        {
            
            if(SelectedStatusCode != null)
            {
                OnStatusChangedClickListener(SelectedStatusCode);
            }

            if (mDialog != null)
            {
                mDialog.Dismiss();
                mDialog = null;
            }
        }

        /// <summary>
        /// Called for both fades. With isGone true, after the fade-out, the second list replaces
        /// the first. With isGone false, after the fade-in, the first list returns and the second
        /// hides. InvalidateViews redraws the list that is about to show.
        /// </summary>
        public void OnAnimationEnd(Animation animation)
        {
            if (isGone)
            {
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

        public void OnAnimationRepeat(Animation animation) { }

        public void OnAnimationStart(Animation animation) { }

        /// <summary>
        /// Receives accept button taps when this spinner is their listener. btnAccept1 closes the
        /// dialog. btnAccept2 clears isGone and fades the root list back in, and the animation end
        /// then hides the second list.
        /// </summary>
        public void OnClick(View v)
        {
            try
            {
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
                    isGone = false;
                    listmainview1.Visibility = ViewStates.Visible;
                    listmainview1.StartAnimation(fadeIn);
                }
            }
            catch (Exception e)
            {
                // Any exception while closing or switching lists is only written to the console
                // and is not rethrown.
                Console.WriteLine("Exception PIMultiSpinner close:" + e.StackTrace);
            }
        }

    }
}
