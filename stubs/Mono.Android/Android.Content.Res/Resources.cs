// Stand-in for the Android platform (Mono.Android): android.content.res.Resources. Resource ids
// are the fields of the app's Resource class (Resource.Layout.x, Resource.Id.x, ...); layouts and
// strings are read from the folder "Resources" beside the app's build output (layout/NAME.xml,
// values[-LANG]/strings.xml).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Util;

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources(new AssetManager(), new DisplayMetrics(), new Configuration());

        /// <summary>The app's Resource class (the launcher sets it); its nested classes name the resource types.</summary>
        public static Type AppResourceType { get; set; }
        public static string Folder { get { return Path.Combine(Context.AppFolder, "Resources"); } }

        static Dictionary<string, Dictionary<string, int>> s_ids;
        static readonly Dictionary<string, Dictionary<string, string>> s_strings = new Dictionary<string, Dictionary<string, string>>();

        public Resources(AssetManager assets, DisplayMetrics metrics, Configuration config)
        {
            Assets = assets;
            DisplayMetrics = metrics;
            Configuration = config;
        }

        public AssetManager Assets { get; private set; }
        public DisplayMetrics DisplayMetrics { get; private set; }
        public Configuration Configuration { get; private set; }

        public void UpdateConfiguration(Configuration config, DisplayMetrics metrics)
        {
            Configuration = new Configuration(config);
            if (metrics != null) DisplayMetrics = metrics;
        }

        /// <summary>The ids by resource type ("layout", "id", "string", ...) and name.</summary>
        static Dictionary<string, Dictionary<string, int>> Ids
        {
            get
            {
                if (s_ids == null)
                {
                    var ids = new Dictionary<string, Dictionary<string, int>>();
                    foreach (var type in new[] { typeof(Android.Resource), AppResourceType }.Where(t => t != null))
                        foreach (var nested in type.GetNestedTypes())
                        {
                            Dictionary<string, int> names;
                            // Xamarin names the classes of "anim" and "attr" Animation and Attribute.
                            string kind = nested.Name == "Animation" ? "anim" : nested.Name == "Attribute" ? "attr" : nested.Name.ToLowerInvariant();
                            if (!ids.TryGetValue(kind, out names))
                                ids[kind] = names = new Dictionary<string, int>();
                            foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                                names[f.Name] = (int)f.GetValue(null);
                        }
                    s_ids = ids;
                }
                return s_ids;
            }
        }

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            // "type/name" and "package:type/name" name the type themselves.
            int colon = name.IndexOf(':'), slash = name.IndexOf('/');
            if (slash > 0) { defType = name.Substring(colon + 1, slash - colon - 1); name = name.Substring(slash + 1); }
            Dictionary<string, int> names;
            int id;
            return Ids.TryGetValue(defType, out names) && names.TryGetValue(name, out id) ? id : 0;
        }

        /// <summary>The type and name of a resource id, or null.</summary>
        public static KeyValuePair<string, string>? NameOf(int id)
        {
            foreach (var type in Ids)
                foreach (var n in type.Value)
                    if (n.Value == id)
                        return new KeyValuePair<string, string>(type.Key, n.Key);
            return null;
        }

        /// <summary>The name of a resource id of the given type, or null.</summary>
        public static string NameOf(int id, string type)
        {
            Dictionary<string, int> names;
            return Ids.TryGetValue(type, out names) ? names.Where(n => n.Value == id).Select(n => n.Key).FirstOrDefault() : null;
        }

        public string GetResourceEntryName(int id)
        {
            var name = NameOf(id);
            if (name == null) throw new NotFoundException("Unable to find resource ID #0x" + id.ToString("x"));
            return name.Value.Value;
        }

        /// <summary>The XML file of a resource (e.g. Resources/layout/NAME.xml).</summary>
        internal static XElement Xml(int id, string type)
        {
            string name = NameOf(id, type);
            if (name == null) throw new NotFoundException("Unable to find " + type + " resource ID #0x" + id.ToString("x"));
            return XDocument.Load(Path.Combine(Folder, type, name + ".xml")).Root;
        }

        /// <summary>The strings of values/strings.xml, overlaid by values-LANG/strings.xml of the configured language.</summary>
        Dictionary<string, string> Strings()
        {
            string lang = Configuration.Locale == null ? "" : Configuration.Locale.Language;
            lock (s_strings)
            {
                Dictionary<string, string> strings;
                if (!s_strings.TryGetValue(lang, out strings))
                {
                    strings = new Dictionary<string, string>();
                    foreach (var folder in new[] { "values", "values-" + lang })
                    {
                        string file = Path.Combine(Folder, folder, "strings.xml");
                        if (File.Exists(file))
                            foreach (var e in XDocument.Load(file).Root.Elements("string"))
                                strings[(string)e.Attribute("name")] = Unescape(e.Value);
                    }
                    s_strings[lang] = strings;
                }
                return strings;
            }
        }

        static string Unescape(string text)
        {
            text = text.Trim();
            if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"') text = text.Substring(1, text.Length - 2);
            return text.Replace("\\n", "\n").Replace("\\t", "\t").Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\\\", "\\");
        }

        /// <summary>A string by name, or a reference "@string/name" resolved; other text stays as it is.</summary>
        internal string Text(string value)
        {
            if (value == null || !value.StartsWith("@string/")) return value;
            string text;
            return Strings().TryGetValue(value.Substring(8), out text) ? text : value;
        }

        /// <summary>The file of a resource of any kind (e.g. Resources/drawable*/NAME.png, Resources/raw/NAME.*).</summary>
        public Stream OpenRawResource(int id)
        {
            var name = NameOf(id);
            string file = name == null || !Directory.Exists(Folder) ? null : Directory.GetDirectories(Folder, name.Value.Key + "*")
                .SelectMany(d => Directory.GetFiles(d, name.Value.Value + ".*")).FirstOrDefault();
            if (file == null) throw new NotFoundException("Resource ID #0x" + id.ToString("x"));
            return File.OpenRead(file);
        }

        public string GetString(int id)
        {
            string name = NameOf(id, "string"), text;
            if (name == null || !Strings().TryGetValue(name, out text))
                throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
            return text;
        }

        public string GetText(int id) { return GetString(id); }

        public partial class NotFoundException : Java.Lang.RuntimeException
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}
