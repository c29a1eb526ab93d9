// Stand-in for the Android platform (Mono.Android): the arguments of TextView.TextChanged.
using System;
using System.Collections.Generic;

namespace Android.Text
{
    public partial class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int before, int after)
        {
            Text = text; Start = start; BeforeCount = before; AfterCount = after;
        }

        public IEnumerable<char> Text { get; private set; }
        public int Start { get; private set; }
        public int BeforeCount { get; private set; }
        public int AfterCount { get; private set; }
    }
}
