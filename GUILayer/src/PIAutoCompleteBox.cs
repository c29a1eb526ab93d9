/*
 * Wraps an AutoCompleteSpinner view as a control that lists PIAutoCompleteItem<T> entries, each
 * with a visible text and an internal value. Fill keeps the caller's list and binds it through a
 * SpecialNArrayAdapter. The selection members then look entries up in that list and map them to
 * adapter positions, so they need Fill to have run first. The view's accept and cancel buttons
 * report to OnClick, which closes the view and, for a tag other than "0", runs the action given to
 * SetOnTextInputAction. The text-change action is passed straight to the view.
 */
using Android.Content;
using Android.Content.Res;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics;
using Android.Views;
using Android.Views;
using Android.Views;
using Android.Widget;
using Android.Widget;
using Android.Widget;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace GUILayer
{
    public class PIAutoCompleteBox<T> : PIControl, Android.Views.View.IOnClickListener
    {
        #region Attribute

        /// <summary>
        /// Built by Fill; its positions are what SetSelection receives.
        /// </summary>
        private SpecialNArrayAdapter<PIAutoCompleteItem<T>> paSpinnerArrayAdapter;

        /// <summary>
        /// The list given to Fill, kept by reference and searched by the selection setters.
        /// </summary>
        private List<PIAutoCompleteItem<T>> m_xlContent;

        private event EventHandler<AdapterView.ItemSelectedEventArgs> m_EventItemSelected;

        public Action pOnChangedAction { get; set; }

        public Action pOnTextInputAction { get; set; }

        #endregion

        #region Propertie

        /// <summary>
        /// Null when the wrapped view is not an AutoCompleteSpinner.
        /// </summary>
        private AutoCompleteSpinner pAutoCompleteText { get { return pView as AutoCompleteSpinner; } }

        #endregion

        #region Constructor

        private PIAutoCompleteBox(PIForm parent, View cb)
            : base(parent, cb)
        {
            // One instance listens to both buttons, and OnClick tells them apart by their Tag.
            pAutoCompleteText.setBtnAcceptClickListener(this);
            pAutoCompleteText.setBtnCancelClickListener(this);
        }

        #endregion
        #region Methode
        public event EventHandler ValueChanged
        {
            // Each subscriber is wrapped in a delegate that ignores the spinner's arguments and
            // calls it with this control as sender and null event arguments.
            add { HandleAddEvent("ItemSelected", (EventHandler<AdapterView.ItemSelectedEventArgs>)delegate { value(this, null); }); }
            remove { }
        }

        public string GetTextInput()
        {
            return pAutoCompleteText.txtTitle.Text;
        }

        public string GetBoxLabel()
        {
            // Returns an empty string when no row is selected or the selected view is not a
            // TextView.
            TextView myText = pAutoCompleteText.SelectedView as TextView;
            if (myText != null)
            {
                return myText.Text;
            }
            return "";
        }

        public void SetTextInput(String text)
        {
            pAutoCompleteText.pTextTitle = text;
        }

        public void Fill(List<PIAutoCompleteItem<T>> xlContent)
        {
            // The caller's list object itself is kept, so ClearList empties the caller's list as
            // well.
            m_xlContent = xlContent;
            paSpinnerArrayAdapter = new SpecialNArrayAdapter<PIAutoCompleteItem<T>>(global::Android.App.Application.Context, PIResources.GetLayoutResource("spinnerlayout2"), xlContent);

            paSpinnerArrayAdapter.SetDropDownViewResource(PIResources.GetLayoutResource("dropdown_list"));
            pAutoCompleteText.Adapter = paSpinnerArrayAdapter;
        }

        public void ClearList()
        {
            if (m_xlContent != null)
                m_xlContent.Clear();
        }

        public void SetOnTextChangedListener(Action onTextChangedAction)
        {
            pOnChangedAction = onTextChangedAction;
            // Stored here and handed to the view as pCheckAction, which decides when it runs.
            pAutoCompleteText.pCheckAction = pOnChangedAction;
        }

        public void SetPrompt(string text)
        {
            pAutoCompleteText.Prompt = text;
        }

        public void SetOnTextInputAction(Action onTextInputAction)
        {
            pOnTextInputAction = onTextInputAction;
        }

        public void OnClick(Android.Views.View v)
        {
            // A button tagged "0" only closes the view; any other tag closes it and then runs
            // pOnTextInputAction. If that action was never set, the call throws, and the catch
            // only logs the stack trace.
            if ((v as ImageButton).Tag.ToString() == "0")
            {
                if (pAutoCompleteText != null)
                {
                    pAutoCompleteText.Close();
                }
            }
            else
            {

                try
                {
                    if (pAutoCompleteText != null)
                    {
                        pAutoCompleteText.Close();
                        pOnTextInputAction();
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception PISpinnerAdvanced close:"+e.StackTrace); 
                }

            }
        }

        public string GetRes(string res)
        {
            PIResourceStrings rs = new PIResourceStrings();
            return rs.GetStringResource(res);
        }

        public void SetSelectedItem(int itemId)
        {
            // Each internal value is turned into text and parsed as an int before the comparison,
            // so a string value "42" matches itemId 42, and a value whose text is not an integer
            // makes int.Parse throw. Only the first match is selected, and no match leaves the
            // selection unchanged.
            PIAutoCompleteItem<T> itemToSet = m_xlContent.Where(Item => (int.Parse(Item.poInternalValue.ToString()) == itemId)).FirstOrDefault<PIAutoCompleteItem<T>>(); ;

            if (itemToSet != null)
            {
                int position = paSpinnerArrayAdapter.GetPosition(itemToSet);
                pAutoCompleteText.SetSelection(position);
            }
        }

        public void selectNothing()
        {

        }

        /// <summary>
        /// Hides the soft keyboard using the token of the activity's root window.
        /// </summary>
        public void HideSpecialKeyboard(PIActivity activity)
        {
            (activity.GetSystemService(Android.Content.Context.InputMethodService) as Android.Views.InputMethods.InputMethodManager).HideSoftInputFromWindow(activity.Window.DecorView.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
        }

        /// <summary>
        /// The getter casts the item to PIAutoCompleteItem&lt;T&gt; and returns its visible value.
        /// </summary>
        public string pSelectedValueText
        {
            get
            {
                // Returns null rather than an empty string when nothing is selected.
                if (pAutoCompleteText.SelectedItem == null)
                    return null;

                return (pAutoCompleteText.SelectedItem as PIAutoCompleteItem<T>).psVisibleValue;
            }
            set
            {
                // An empty string clears the selection by passing position -1.
                if (value == "")
                {
                    pAutoCompleteText.SetSelection(-1);
                    return;
                }

                // Any other value only rewrites the text of the selected row view; the selected
                // item and its internal value stay the same.
                TextView myText = pAutoCompleteText.SelectedView as TextView;
                if (myText != null)
                {
                    myText.Text = value;
                }
            }
        }

        public T pSelectedValue
        {
            get
            {
                // default(T) is returned when nothing is selected, which can't be told apart from
                // an entry whose value is default(T).
                if (pAutoCompleteText.SelectedItem == null)
                    return default(T);

                return (pAutoCompleteText.SelectedItem as PIAutoCompleteItem<T>).poInternalValue;
            }
            // Matches on the internal value, as the getter returns it; the first equal entry wins,
            // and no match leaves the selection as it is.
            set
            {
                PIAutoCompleteItem<T> itemToSet = m_xlContent.Where(Item => Item.poInternalValue.Equals(value)).FirstOrDefault<PIAutoCompleteItem<T>>(); ;

                if (itemToSet != null)
                {
                    int position = paSpinnerArrayAdapter.GetPosition(itemToSet);
                    pAutoCompleteText.SetSelection(position, true);
                }
            }
        }

        public bool pbNoneSelected
        {
            get
            {
                return pAutoCompleteText.SelectedItem == null;
            }
        }
        #endregion
    }
}
