// Stand-in for the Android platform (Mono.Android): the click on a dialog's button or item.
using System;

namespace Android.Content
{
    public partial class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        /// <summary>The button (DialogButtonType) or the item's position.</summary>
        public int Which { get; private set; }
    }

    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }
}
