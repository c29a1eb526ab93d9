/*
 * Pairs a visible text with an internal value of type T; ToString returns the text, which is what
 * ArrayAdapter rows display.
 */
using Android.Content;
using System;

namespace GUILayer
{
    public class PIAutoCompleteItem<T> : Java.Lang.Object
    {
        public T poInternalValue { get; set; }

        public string psVisibleValue { get; set; }


        public override string ToString()
        {
            return psVisibleValue;
        }

        public PIAutoCompleteItem(string sVisibleValue, T oInternalValue)
        {
            poInternalValue = oInternalValue;
            psVisibleValue = sVisibleValue;
        }
    }
}
