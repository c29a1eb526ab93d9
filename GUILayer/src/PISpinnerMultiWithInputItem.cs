/*
 * Pairs display text with an internal value of type T for a spinner entry, and also holds a
 * pbShowAsRoot flag. ToString returns the display text, so text-based lists show it.
 */
using System;

namespace GUILayer {
    public class PISpinnerMultiWithInputItem<T> : Java.Lang.Object {
        public T poInternalValue { get; set; }
        public string psVisibleValue { get; set; }
        public override string ToString() {
            return this.psVisibleValue;
        }

        public PISpinnerMultiWithInputItem(string sVisibleValue, T oInternalValue, bool showAsRoot) {
            this.pbShowAsRoot = showAsRoot;
            this.poInternalValue = oInternalValue;
            psVisibleValue = sVisibleValue;
        }

        public bool pbShowAsRoot { get; set; }
    }
}
