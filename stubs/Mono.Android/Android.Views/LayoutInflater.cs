// Stand-in for the Android platform (Mono.Android): android.view.LayoutInflater. It reads the
// app's layout XML (Resources/layout/NAME.xml) and makes a view per element: Android tags are the
// stand-in's widget classes, dotted tags the app's own view classes; each is made with
// (Context, IAttributeSet) and gets its id (Resource.Id.x), text, hint, tag, image, visibility, enabled
// and checked state from the attributes; a child gets its layout size as layout parameters.
using System;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Widget;

namespace Android.Views
{
    public partial class LayoutInflater : Java.Lang.Object
    {
        static readonly XNamespace s_android = "http://schemas.android.com/apk/res/android";

        LayoutInflater(Context context) { Context = context; }

        public Context Context { get; private set; }

        public static LayoutInflater From(Context context) { return new LayoutInflater(context); }

        public View Inflate(int resource, ViewGroup root) { return Inflate(resource, root, root != null); }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var xml = Resources.Xml(resource, "layout");
            if (xml.Name.LocalName == "merge")
            {
                AddChildren(root, xml);
                return root;
            }
            var view = Make(xml);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }

        View Make(XElement e)
        {
            string tag = e.Name.LocalName;
            if (tag == "include")
            {
                string layout = (string)e.Attribute("layout");
                var included = Make(Resources.Xml(Context.Resources.GetIdentifier(layout.Substring(1), "layout", null), "layout"));
                var id = (string)e.Attribute(s_android + "id");
                if (id != null) included.Id = IdOf(id);
                return included;
            }
            if (tag == "view") tag = (string)e.Attribute("class");
            Type type = tag.Contains(".")
                ? AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(tag)).FirstOrDefault(t => t != null)
                : new[] { "Android.Widget.", "Android.Views.", "Android.Webkit." }.Select(ns => typeof(View).Assembly.GetType(ns + tag)).FirstOrDefault(t => t != null);
            if (type == null)
                throw new InflateException("Binary XML file: Error inflating class " + tag);
            var view = (View)Activator.CreateInstance(type, Context, new XmlAttributes(e));

            foreach (var a in e.Attributes().Where(a => a.Name.Namespace == s_android))
            {
                string value = a.Value;
                switch (a.Name.LocalName)
                {
                    case "id": view.Id = IdOf(value); break;
                    case "visibility": view.Visibility = (ViewStates)Enum.Parse(typeof(ViewStates), value, true); break;
                    case "enabled": view.Enabled = bool.Parse(value); break;
                    case "text": if (view is TextView) ((TextView)view).Text = Context.Resources.Text(value); break;
                    case "hint": if (view is TextView) ((TextView)view).Hint = Context.Resources.Text(value); break;
                    case "tag": view.Tag = new Java.Lang.String(value); break;
                    case "checked": if (view is CompoundButton) ((CompoundButton)view).Checked = bool.Parse(value); break;
                    case "src": if (view is ImageView) ((ImageView)view).SetImageResource(Context.Resources.GetIdentifier(value.Substring(1), null, null)); break;
                }
            }
            AddChildren(view as ViewGroup, e);
            return view;
        }

        void AddChildren(ViewGroup group, XElement e)
        {
            foreach (var child in e.Elements().Where(c => c.Name.LocalName != "requestFocus"))
                if (child.Name.LocalName == "merge") AddChildren(group, child); else group.AddView(Make(child), new ViewGroup.LayoutParams(Size(child, "layout_width"), Size(child, "layout_height")));
        }

        /// <summary>A child's layout_width/layout_height as its parent keeps it: match_parent (fill_parent) or wrap_content.</summary>
        static int Size(XElement e, string name)
        {
            string value = (string)e.Attribute(s_android + name);
            return value == "match_parent" || value == "fill_parent" ? ViewGroup.LayoutParams.MatchParent : ViewGroup.LayoutParams.WrapContent;
        }

        /// <summary>The value of "@+id/x" / "@id/x" (Resource.Id.x) or "@android:id/x".</summary>
        int IdOf(string value)
        {
            string name = value.Substring(value.IndexOf('/') + 1);
            int id = Context.Resources.GetIdentifier(name, "id", null);
            if (id == 0) throw new InflateException("No id " + value + " in the app's Resource.Id");
            return id;
        }

        /// <summary>An element's attributes, by name without the namespace prefix.</summary>
        sealed class XmlAttributes : Java.Lang.Object, IAttributeSet
        {
            readonly XAttribute[] m_attributes;
            public XmlAttributes(XElement e) { m_attributes = e.Attributes().Where(a => !a.IsNamespaceDeclaration).ToArray(); }
            public int AttributeCount { get { return m_attributes.Length; } }
            public string GetAttributeName(int index) { return m_attributes[index].Name.LocalName; }
            public string GetAttributeValue(int index) { return m_attributes[index].Value; }
            public string GetAttributeValue(string namespaceUri, string name)
            {
                var a = m_attributes.FirstOrDefault(x => x.Name.LocalName == name && (namespaceUri == null || x.Name.NamespaceName == namespaceUri));
                return a == null ? null : a.Value;
            }
        }
    }

    public partial class InflateException : Java.Lang.RuntimeException
    {
        public InflateException(string message) : base(message) { }
    }
}
