/*
 * Pairs a display text with a typed value for spinner lists; ToString returns the display text,
 * which is what ArrayAdapter shows.
 */
namespace GUILayer
{
    public class PISpinnerMultiItem<T> : Java.Lang.Object
    {
        public T poInternalValue { get; set; }
        public string psVisibleValue { get; set; }

        public bool pbShowAsRoot { get; set; }

        public override string ToString()
        {
            return this.psVisibleValue;
        }

        public PISpinnerMultiItem(string sVisibleValue, T oInternalValue, bool showAsRoot)
        {
            pbShowAsRoot = showAsRoot;
            this.poInternalValue = oInternalValue;
            this.psVisibleValue = sVisibleValue;
        }
    }
}
