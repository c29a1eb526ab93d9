// Stand-in for the Android platform (Mono.Android): android.content.IntentFilter, the actions a
// receiver takes.
using System.Collections.Generic;

namespace Android.Content
{
    public partial class IntentFilter : Java.Lang.Object
    {
        readonly List<string> m_actions = new List<string>();

        public IntentFilter() { }
        public IntentFilter(string action) { AddAction(action); }

        public void AddAction(string action) { m_actions.Add(action); }
        public bool HasAction(string action) { return m_actions.Contains(action); }
    }
}
