using Android.Widget;
using Android.Graphics;
using Android.Content.Res;
using Android.Views;

namespace GUILayer
{
    public class PIFrameLayout : PIControl
    {
        FrameLayout pFrameLayout
        {
            get { return this.pView as FrameLayout; }
        }

        private PIFrameLayout(PIForm parent, View btn)
            : base(parent, btn)
        {

        }

        /// <summary>
        /// The assigned value is ignored; any assignment sets the background to red.
        /// </summary>
        public string pRedBackgroundColor
        {
            set { pFrameLayout.SetBackgroundColor(Color.Red); }
        }

        /// <summary>
        /// The assigned value is ignored; any assignment sets the background to green.
        /// </summary>
        public string pGreenBackgroundColor
        {
            set { pFrameLayout.SetBackgroundColor(Color.Green); }
        }
    }
}
