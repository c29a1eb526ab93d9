/*
 * Runs the given action on each text change and ignores the before and after callbacks. The action
 * receives no arguments, so it must read the text from the field itself.
 */
using Android.Text;
using Java.Lang;
using System;
using Object = Java.Lang.Object;

namespace GUILayer
{
    class PISearchBoxTextWatcher : Object, ITextWatcher
    {
        private Action m_onTextChangedAction;

        //Der Konstruktor für den ActionHandler.
        public PISearchBoxTextWatcher(Action onTextChangendAction)
        {
            m_onTextChangedAction = onTextChangendAction;
        }

        public void BeforeTextChanged(ICharSequence s, int start, int count, int after)
        {
            return;
        }

        //Wird bei TextChanged ein event für die PISearchboxTextChanged ausgelöst.
        public void OnTextChanged(ICharSequence s, int start, int before, int count)
        {
            m_onTextChangedAction();
        }

        public void AfterTextChanged(IEditable s)
        {
            return;
        }
    }
}
