// Stand-in for the Android platform (Mono.Android): the menu behind android.view.Menu
// (com.android.internal.view.menu.MenuBuilder), a list of items with id and title; the launcher
// fills one through the Activity's OnCreateOptionsMenu and hands the chosen item to
// OnOptionsItemSelected.
using System.Collections.Generic;

namespace Android.Views
{
    public partial class MenuBuilder : Java.Lang.Object, IMenu
    {
        readonly List<IMenuItem> m_items = new List<IMenuItem>();

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            var item = new MenuItem(itemId, title);
            m_items.Add(item);
            return item;
        }

        public IMenuItem GetItem(int index) { return m_items[index]; }
        public int Size() { return m_items.Count; }

        sealed class MenuItem : Java.Lang.Object, IMenuItem
        {
            public MenuItem(int id, string title) { ItemId = id; TitleFormatted = new Java.Lang.String(title); }
            public int ItemId { get; private set; }
            public Java.Lang.ICharSequence TitleFormatted { get; private set; }
        }
    }
}
