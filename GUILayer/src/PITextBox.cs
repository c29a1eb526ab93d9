/*
 * Extends the label wrapper for EditText views with keyboard and input control. It can show or
 * hide the soft keyboard, set the window's soft-input mode, switch to phone-style input, set hints
 * and selection, and add a text-changed callback. Several methods act on
 * PIActivity.pLastCreatedForm rather than this box's own form, so they change the window of the
 * most recently created activity. MyTextWatcher adapts a plain Action to Android's ITextWatcher
 * and calls it after each change.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;

namespace GUILayer
{
    public class PITextBox : PILabel
    {
        private EditText pTextBox
        {
            get { return pView as EditText; }
        }
        /// <summary>
        /// Private, so instances come from PIControl.FromView.
        /// </summary>
        private PITextBox(PIForm parent, View v) : base(parent, v) { }

        public EditText pEditText
        {
            get
            {
                return pTextBox;
            }
        }

        public void ClearFocus()
        {
            pTextBox.ClearFocus();
        }

        /// <summary>
        /// The setter renders HTML into styled text, but the getter returns only the plain text.
        /// For example, setting "&lt;b&gt;Hi&lt;/b&gt;" reads back as "Hi".
        /// </summary>
        public string pHtmlText
        {
            set
            {
                pTextBox.TextFormatted = Android.Text.Html.FromHtml(value);
            }
            get
            {
                return pTextBox.Text;
            }
        }

        /// <summary>
        /// Applies to the last created activity's window and takes effect when that window gains
        /// focus.
        /// </summary>
        public void HideKeyboard()
        {
            PIActivity.pLastCreatedForm.Window.SetSoftInputMode(Android.Views.SoftInput.StateAlwaysHidden);
        }

        public void HideSpecialKeyboard(PIActivity activity)
        {            
            var imm = activity.GetSystemService(Android.Content.Context.InputMethodService) as Android.Views.InputMethods.InputMethodManager;
            // Hides the keyboard for the activity window; does nothing if it is already hidden.
            imm.HideSoftInputFromWindow(activity.Window.DecorView.WindowToken, Android.Views.InputMethods.HideSoftInputFlags.None);
        }

        public void ShowSpecialKeyboard(PIActivity activity)
        {
            // Focus is requested first because ShowSoftInput targets the view that has input
            // focus.
            if (activity != null && pView != null)
            {
                pView.RequestFocus();
                var imm = activity.GetSystemService(Android.Content.Context.InputMethodService) as Android.Views.InputMethods.InputMethodManager;
                imm.ShowSoftInput(pView, Android.Views.InputMethods.ShowFlags.Forced);
                imm.ToggleSoftInput(Android.Views.InputMethods.ShowFlags.Forced, Android.Views.InputMethods.HideSoftInputFlags.ImplicitOnly);
            }
        }

        /// <summary>
        /// Uses the given activity's input service; the overload below uses the last created
        /// activity.
        /// </summary>
        public void ShowKeyboard(PIActivity activity)
        {
            var imm = activity.GetSystemService(Android.Content.Context.InputMethodService) as Android.Views.InputMethods.InputMethodManager;
            imm.ShowSoftInput(this.pTextBox, Android.Views.InputMethods.ShowFlags.Forced);
        }

        public void ShowKeyboard()
        {
            var imm = PIActivity.pLastCreatedForm.GetSystemService(Android.Content.Context.InputMethodService) as Android.Views.InputMethods.InputMethodManager;
            imm.ShowSoftInput(this.pTextBox, Android.Views.InputMethods.ShowFlags.Forced);
        }

        public void SetPanMode()
        {
            // With AdjustPan the window slides so the focused field stays visible; SetSpecialMode
            // uses AdjustResize, which shrinks the window to fit above the keyboard instead.
            PIActivity.pLastCreatedForm.Window.SetSoftInputMode(Android.Views.SoftInput.AdjustPan);
        }

        public void SetSpecialMode()
        {
            PIActivity.pLastCreatedForm.Window.SetSoftInputMode(Android.Views.SoftInput.AdjustResize);
        }

        public void DisableKeyboard()
        {
            PIActivity.pLastCreatedForm.Window.SetSoftInputMode(Android.Views.SoftInput.StateAlwaysHidden);
        }

        public void SetNumericMode()
        {
            // The phone input class brings up a dial-style keypad instead of a full keyboard.
            pTextBox.InputType = Android.Text.InputTypes.ClassPhone;
        }

        public string pHint
        {
            set
            {
                this.pTextBox.Hint = value;
                // Each time a hint is set, its color is also set to gray.
                this.pTextBox.SetHintTextColor(Color.Gray);
            }
        }

        public void SelectAll()
        {
            this.pTextBox.SelectAll();
        }

        public void SetSelectFocus(bool value)
        {
            this.pTextBox.SetSelectAllOnFocus(value);
        }

        public void SetOnTextChangedListener(Action onTextChangedAction)
        {
            // Each call adds another watcher; earlier ones stay attached, so every registered
            // action runs on each change.
            this.pTextBox.AddTextChangedListener(new MyTextWatcher(onTextChangedAction));
        }
    }

    /// <summary>
    /// Only AfterTextChanged does anything; the other two ITextWatcher callbacks are required by
    /// the interface.
    /// </summary>
    class MyTextWatcher : Java.Lang.Object, Android.Text.ITextWatcher
    {
        Action m_onTextChangedAction;

        public MyTextWatcher(Action onTextChangendAction)
        {
            m_onTextChangedAction = onTextChangendAction;
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {

        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {

        }

        public void AfterTextChanged(IEditable s)
        {
            // Runs after every edit, including text set from code.
            m_onTextChangedAction();
        }
    }

}
