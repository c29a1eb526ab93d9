/*
 * Pairs a visible text with an internal value of type T; ToString returns the text, which the
 * spinner's ArrayAdapter shows.
 */
using System;

namespace GUILayer
{
    public class PIComboBoxItem<T> : Java.Lang.Object
    {

        public T poInternalValue { get; set; }

        public string psVisibleValue { get; set; }



        public override string ToString()
        {
            return psVisibleValue;
        }

        public PIComboBoxItem(string sVisibleValue, T oInternalValue)
        {
            poInternalValue = oInternalValue;
            psVisibleValue = sVisibleValue;
        }

       
    }
}
