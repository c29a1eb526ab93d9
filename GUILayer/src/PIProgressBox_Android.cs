/*
 * Shows a modal, non-cancelable progress dialog whose parts are held in static fields, plus a
 * search field with autocomplete. Show(form, dict, thread) inflates the layout, keeps its view,
 * bar, label and list, lists the sorted step labels, starts the given thread and shows the dialog.
 * pHeader, pMessage, pProgressLabel and SetActualStatus write into those fields, so they work only
 * after a Show. Each Show overwrites that state, so only the newest box can be updated or closed.
 * PISearchDropDown fills an AutoCompleteTextView from items, maps typed text back to internal
 * values and forwards text changes to a callback.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using Android.Content;
using System.Linq;
using Android;
using System.Threading;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Java.Lang;
using Java.Util;
using System;
using Object = Java.Lang.Object;
using String = System.String;

namespace GUILayer
{
    public class PIProgressBox
    {
        /// <summary>
        /// Labels from the last Show, keyed by the values SetActualStatus looks up; their sorted
        /// key order sets the row order.
        /// </summary>
        static SortedDictionary<int, string> statusDict;
        static ProgressBar _progressBar;
        private static CustomAlertDialog alertDialog;

        private static ListView list;

        //Text im Ladebalken
        private static TextView tv;
        private static View m_view;
        public static ProgressBar pProgress { get { return _progressBar; } }
        public static string pProgressLabel { set { tv.Text = value; } }

        public enum EProgressBoxIcons
        {
            pbiTransport
        }

        /// <summary>
        /// The icon that the next Show() puts in the box.
        /// </summary>
        public static EProgressBoxIcons pIcon { get; set; }
        /// <summary>
        /// The parameterless Show looks pIcon up here, so every enum value needs an entry.
        /// </summary>
        private static readonly Dictionary<EProgressBoxIcons, string> m_dicIconDrawables = new Dictionary<EProgressBoxIcons, string> { { EProgressBoxIcons.pbiTransport, "DeliveryIcon" } };
        public static string pHeader { set { m_view.FindViewById<TextView>(PIResources.GetIdResource("txtTitle")).Text = value; } }
        public static string pMessage { set { m_view.FindViewById<TextView>(PIResources.GetIdResource("txtText")).Text = value; } }

        /// <summary>
        /// Shows the box on the top form without a list of steps, with the icon pIcon; the caller
        /// starts its own thread and sets pHeader and pMessage.
        /// </summary>
        public static void Show()
        {
            // An empty dictionary and no thread mean no step rows, and the caller drives the work
            // itself. The icon is set afterwards because m_view exists only once the inner Show
            // has inflated the layout.
            Show(PIForm.pTopForm, new SortedDictionary<int, string>(), null);
            m_view.FindViewById<ImageView>(PIResources.GetIdResource("iconImage")).SetImageResource(PIResources.GetDrawableResource(m_dicIconDrawables[pIcon]));
        }

        public static void Close()
        {
            alertDialog.Dismiss();
        }

        public static void Show(PIForm form, SortedDictionary<int, string> dict, System.Threading.Thread delegaterThread)
        {
            var context = form.m_form;
            statusDict = dict;
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            var vw = inflater.Inflate(PIResources.GetLayoutResource("custom_layout"), null);
            vw.SetPadding(0, 0, 0, 0);
            m_view = vw;

            var progressBar = vw.FindViewById<ProgressBar>(PIResources.GetIdResource("progressBarToday"));
            _progressBar = progressBar;
            tv = vw.FindViewById<TextView>(PIResources.GetIdResource("tv_progress_circle"));
            // The label starts at 1%, matching the bar below, which starts at 1 of a maximum of
            // 100.
            tv.Text = "1%";
            list = vw.FindViewById<ListView>(PIResources.GetIdResource("List"));
            // The listener swallows drag moves, so the user cannot scroll the steps by hand;
            // SetActualStatus scrolls them in code.
            list.SetOnTouchListener(ListOnTouchListerner());

            list.Adapter = new HomeScreenAdapter(context, dict);

            alertDialog = new CustomAlertDialog(context);

            progressBar.Progress = 1;
            int maxCount = 100;
            progressBar.Max = maxCount;

            // The thread starts before the dialog is shown, so its first updates can arrive while
            // Show is still finishing.
            if (delegaterThread != null)
                delegaterThread.Start();
            alertDialog.SetView(vw);
            // The box stays until code dismisses it, as Close does.
            alertDialog.SetCancelable(false);
            alertDialog.Show();
        }

        private static View.IOnTouchListener ListOnTouchListerner()
        {
            return new ListOnTouchListener();
        }

        /// <summary>
        /// Unknown keys, and calls made before any Show with a dictionary, do nothing. For example,
        /// keys {10, 20, 30} with p = 20 give index 2, which is passed to SmoothScrollToPosition.
        /// </summary>
        public static void SetActualStatus(int p)
        {
            if (statusDict != null && statusDict.ContainsKey(p))
            {
                var i = GetIndex(statusDict, p);
                if (i != -1)
                {
                    list.SmoothScrollToPosition(i);
                    var tv = list.FindViewById<TextView>(PIResources.GetIdResource("Text1"));
                }
            }
        }

        /// <summary>
        /// Returns the 1-based rank of ikey in sorted key order, or -1 when it is absent. For
        /// example, keys 5, 7, 9 with ikey 9 give 3, one more than the zero-based row of that
        /// entry.
        /// </summary>
        public static int GetIndex(SortedDictionary<int, string> dictionary, int ikey)
        {
            int index = 1; //Because we need an Offset
            foreach (KeyValuePair<int, string> entry in dictionary)
            {
                if (entry.Key == ikey)
                    return index;
                index++;
            }
            return -1;
        }
    }

    public class ListOnTouchListener : Java.Lang.Object, Android.Views.View.IOnTouchListener
    {
        public bool OnTouch(View v, MotionEvent e)
        {
            // Returning true for Move marks drags as handled, so the list is not scrolled by
            // touch; taps and other actions pass on.
            return e.Action == MotionEventActions.Move;
        }
    }

    /// <summary>
    /// One row per dictionary entry, in ascending key order, showing the value in upper case.
    /// </summary>
    public class HomeScreenAdapter : BaseAdapter<string>
    {
        private SortedDictionary<int, string> items;
        private Context context;

        public HomeScreenAdapter(Context context, SortedDictionary<int, string> items)
        {
            this.context = context;
            this.items = items;
        }

        public override long GetItemId(int position)
        {
            // Ids are row positions, not dictionary keys.
            return position;
        }

        public override string this[int position]
        {
            // ElementAt walks the sorted dictionary from its start, so each lookup costs time in
            // proportion to position.
            get { return items.ElementAt(position).Value; }
        }

        public override int Count
        {
            get { return items.Count; }
        }

        
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView;
            // Inflates only when no recycled row is offered; a reused row just gets new text.
            if (view == null)
            {
                view = ((LayoutInflater)context.GetSystemService(Context.LayoutInflaterService)).Inflate(PIResources.GetLayoutResource("customview"), null);
            }
            // ToUpperInvariant makes the casing independent of the device locale.
            view.FindViewById<TextView>(PIResources.GetIdResource("Text1")).Text = items.ElementAt(position).Value.ToUpperInvariant();

            return view;
        }

    }
}


/*******************************************************************
PISearchDropDown
 *******************************************************************/

namespace GUILayer
{
    /// <summary>
    /// pAutoCompleteText casts pView on every access and is null when the control wraps another
    /// kind of view.
    /// </summary>
    public class PISearchDropDown<T> : PIControl
    {

        private SpecialNArrayAdapter<PISearchDropDownItem<T>> paSpinnerArrayAdapter;
        private event EventHandler<AdapterView.ItemSelectedEventArgs> m_EventItemSelected;
        /// <summary>
        /// Subscribing passes HandleAddEvent an ItemSelected handler that calls the subscriber with
        /// this control and null args; remove does nothing.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add
            {
                HandleAddEvent<AdapterView.ItemSelectedEventArgs>("ItemSelected",
                  (sender, e) => { value(this, null); });
            }
            remove
            {
            }
        }

        private AutoCompleteTextView pAutoCompleteText
        {
            get { return pView as AutoCompleteTextView; }
        }

        private PISearchDropDown(PIForm parent, View cb)
            : base(parent, cb)
        {
        }
        private List<PISearchDropDownItem<T>> m_xlContent;

        /// <summary>
        /// Keeps the caller's list by reference for ClearList and the value lookups, then builds a
        /// new adapter over it; calling Fill again replaces both.
        /// </summary>
        public void Fill(List<PISearchDropDownItem<T>> xlContent)
        {
            m_xlContent = xlContent;

            paSpinnerArrayAdapter = new SpecialNArrayAdapter<PISearchDropDownItem<T>>(Android.App.Application.Context, PIResources.GetLayoutResource("layout_box"), xlContent);
            pAutoCompleteText.Adapter = paSpinnerArrayAdapter;
        }

        /// <summary>
        /// Clear in PISearchDropDown definierte Liste
        /// </summary>
        public void ClearList()
        {
            // Empties the stored list in place; before any Fill this does nothing.
            if (m_xlContent != null)
                m_xlContent.Clear();
        }


        public void ClearTextField()
        {
            // Assigns only when there is text, so an already empty field does not trigger the
            // text-change callback.
            if (pAutoCompleteText != null && pAutoCompleteText.Text != "")
            {
                pAutoCompleteText.Text = "";
            }
        }

        /// <summary>
        /// 
        /// Selektiert einen Eintrag in der Liste anhand des Inhaltes des internen Wertes.
        /// Dabei wird der AutoCompleteText Eintrag mit dem Text des Liste-Items ersetzt. Außerdem
        /// wird die Liste selbst positioniert, damit das ausgewählte Element auch fokussiert ist.
        /// 
        /// </summary>
        /// <param name="itemId">Interner Wert des Items, der selektiert werden soll</param>
        public void SetSelectedItem(int itemId)
        {
            // Compares the internal value's string form parsed as int, so T has to print as an
            // integer. For example, value 42 matches itemId 42, a non-numeric value throws
            // FormatException, and the first match wins.
            PISearchDropDownItem<T> itemFound = m_xlContent.Where(Item => int.Parse(Item.poInternalValue.ToString()) == itemId).FirstOrDefault();

            if (itemFound != null)
            {
                // The position comes from the adapter, whose rows may be a filtered subset; it is
                // -1 when the item is not there.
                int erg = paSpinnerArrayAdapter.GetPosition(itemFound);
                pAutoCompleteText.Text = itemFound.psVisibleValue;
                pAutoCompleteText.ListSelection = erg;
            }
        }

        public T pSelectedValue
        {
            get
            {
                // Maps typed text back to a value by exact, case-sensitive match on the visible
                // text. Empty text, no match or any exception yields default(T), such as 0 for
                // int.
                var currentSelection = pAutoCompleteText.Text;
                if (currentSelection == "")
                    return default(T);

                try
                {
                    PISearchDropDownItem<T> xSelectedItem = m_xlContent.Where(Item => Item.psVisibleValue.Equals(currentSelection)).FirstOrDefault();
                    if (xSelectedItem != null)
                        return xSelectedItem.poInternalValue;
                    else
                        return default(T);
                }
                catch (System.Exception)
                {
                    return default(T);
                }


            }

        }

        public void SelectText()
        {
            // Only sets the flag; the text is selected the next time the field gains focus.
            this.pAutoCompleteText.SetSelectAllOnFocus(true);
        }

        public string pText
        {
            get { return pAutoCompleteText.Text; }
            set { pAutoCompleteText.Text = value; }
        }

        public void HideKeyboard()
        {
            // Acts on the last created form's window, which need not be the one holding this
            // field.
            PIActivity.pLastCreatedForm.Window.SetSoftInputMode(SoftInput.StateHidden);
        }

        public void ShowDropdownWindow()
        {
            pAutoCompleteText.ShowDropDown();
        }

        public void HideDropdownWindow()
        {
            pAutoCompleteText.DismissDropDown();
        }

        public void SetOnTextChangedListener(Action onTextChangedAction)
        {
            // Each call adds another watcher, so repeated calls run their actions on every change.
            pAutoCompleteText.AddTextChangedListener(new PISearchBoxTextWatcher(onTextChangedAction));
        }

    }
}
