/*
 * Wraps an Android ViewSwitcher and passes animation, layout-parameter, next/previous and clear
 * calls through to it.
 */
using Android.Widget;
using Android.Views.Animations;
using Android.Views;

namespace GUILayer
{
    public class PIViewSwitcher : PIControl
    {
        private ViewSwitcher pViewSwitcher { get { return pView as ViewSwitcher; } }
        private PIViewSwitcher(PIForm parent, Android.Views.View btn) : base(parent, btn) { }

        public void StartAnimation(Animation animation)
        {
            pViewSwitcher.StartAnimation(animation);
        }

        /// <summary>
        /// LinearLayout parameters match only when the switcher's parent is a LinearLayout.
        /// </summary>
        public void SetLayoutParamerter(LinearLayout.LayoutParams lParams)
        {
            pViewSwitcher.LayoutParameters = lParams;
        }

        public void ShowNext()
        {
            pViewSwitcher.ShowNext();
        }

        public void ShowPrevious()
        {
            pViewSwitcher.ShowPrevious();
        }

        public void Clear() {
            // Removes every child view of the switcher.
            pViewSwitcher.RemoveAllViews();
        }
    }
}
