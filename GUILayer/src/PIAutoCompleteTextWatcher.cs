/*
 * Turns Android text-change callbacks into one Action: each OnTextChanged call runs the stored
 * action without any details of the change, while the before and after callbacks do nothing.
 */
using Android.Text;
using System;

namespace GUILayer
{
    class PIAutoCompleteTextWatcher : Java.Lang.Object, ITextWatcher
    {
        private Action m_onTextChangedAction;

        public PIAutoCompleteTextWatcher(Action onTextChangendAction)
        {
            m_onTextChangedAction = onTextChangendAction;
        }

        public void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after)
        {

        }

        public void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count)
        {
            m_onTextChangedAction();   
        }

        public void AfterTextChanged(Android.Text.IEditable s)
        {

        }
    }
}
