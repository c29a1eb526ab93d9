/*
 * Pairs a display text with an int value; ToString returns the text, so adapters show
 * psVisibleValue for each item.
 */
using Java.Lang;

namespace GUILayer
{
    public class DropDownItem : Object
    {
        public int poInternalValue { get; set; }
        public string psVisibleValue { get; set; }
        public DropDownItem(string sVisibleValue, int oInternalValue)
        {
            poInternalValue = oInternalValue;
            psVisibleValue = sVisibleValue;
        }
        public override string ToString()
        {
            return psVisibleValue;
        }
    }
}
