// Stand-in for the Android platform (Mono.Android): android.view.MenuInflater: reads the app's menu
// XML (Resources/menu/NAME.xml) and adds an item per <item> element, with its id (Resource.Id.x)
// and its title ("@string/..." resolved).
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;

namespace Android.Views
{
    public partial class MenuInflater : Java.Lang.Object
    {
        static readonly XNamespace s_android = "http://schemas.android.com/apk/res/android";
        readonly Context m_context;

        public MenuInflater(Context context) { m_context = context; }

        public void Inflate(int menuRes, IMenu menu)
        {
            var res = m_context.Resources;
            foreach (var item in Resources.Xml(menuRes, "menu").Descendants("item"))
            {
                string id = (string)item.Attribute(s_android + "id");
                int itemId = id == null ? 0 : res.GetIdentifier(id.Substring(id.IndexOf('/') + 1), "id", null);
                menu.Add(0, itemId, menu.Size(), res.Text((string)item.Attribute(s_android + "title")) ?? "");
            }
        }
    }
}
