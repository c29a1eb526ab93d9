/*
 * Generic form of DropDownItem: a visible text paired with an internal value of type T, which
 * adapters show through ToString.
 */
using Java.Lang;

namespace GUILayer
{
    public class PISearchDropDownItem<T> : Object
    {
        public T poInternalValue { get; set; }
        public string psVisibleValue { get; set; }
        public PISearchDropDownItem(string sVisibleValue, T oInternalValue)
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
