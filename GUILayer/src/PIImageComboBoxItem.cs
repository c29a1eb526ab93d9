/*
 * Pairs a visible text with an internal value of type T for PIImageComboBox; ToString returns the
 * visible text.
 */
using System;

namespace GUILayer
{
    public class PIImageComboBoxItem<T> : Java.Lang.Object
    {

        public T poInternalValue { get; set; }

        public string psVisibleValue { get; set; }



        public override string ToString()
        {
            return psVisibleValue;
        }

        public PIImageComboBoxItem(string sVisibleValue, T oInternalValue)
        {
            poInternalValue = oInternalValue;
            psVisibleValue = sVisibleValue;
        }
    }
}
