// Stand-in for the Android platform (Mono.Android): shared preferences, kept in a file per name
// in the folder "shared_prefs" of the app's data folder (the XML map Android writes).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Android.Content
{
    public partial interface ISharedPreferences
    {
        bool GetBoolean(string key, bool defValue);
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public partial interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutBoolean(string key, bool value);
        ISharedPreferencesEditor PutInt(string key, int value);
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }

    internal sealed class SharedPreferences : Java.Lang.Object, ISharedPreferences
    {
        static readonly Dictionary<string, SharedPreferences> s_open = new Dictionary<string, SharedPreferences>();
        readonly string m_file;
        readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

        internal static SharedPreferences Get(string name)
        {
            lock (s_open)
            {
                SharedPreferences prefs;
                if (!s_open.TryGetValue(name, out prefs))
                    s_open[name] = prefs = new SharedPreferences(Path.Combine(Context.DataFolder, "shared_prefs", name + ".xml"));
                return prefs;
            }
        }

        SharedPreferences(string file)
        {
            m_file = file;
            if (File.Exists(file))
                foreach (var e in XDocument.Load(file).Root.Elements())
                {
                    string key = (string)e.Attribute("name"), value = (string)e.Attribute("value");
                    m_values[key] = e.Name == "string" ? e.Value : e.Name == "boolean" ? (object)bool.Parse(value) : int.Parse(value);
                }
        }

        T Value<T>(string key, T defValue)
        {
            lock (m_values)
            {
                object v;
                return m_values.TryGetValue(key, out v) ? (T)v : defValue;
            }
        }

        public bool GetBoolean(string key, bool defValue) { return Value(key, defValue); }
        public string GetString(string key, string defValue) { return Value(key, defValue); }
        public ISharedPreferencesEditor Edit() { return new Editor(this); }

        void Write(Dictionary<string, object> changes)
        {
            lock (m_values)
            {
                foreach (var c in changes)
                    m_values[c.Key] = c.Value;
                var map = new XElement("map", m_values.Select(kv => kv.Value is string
                    ? new XElement("string", new XAttribute("name", kv.Key), kv.Value)
                    : new XElement(kv.Value is bool ? "boolean" : "int", new XAttribute("name", kv.Key), new XAttribute("value", kv.Value.ToString().ToLowerInvariant()))));
                Directory.CreateDirectory(Path.GetDirectoryName(m_file));
                new XDocument(map).Save(m_file);
            }
        }

        sealed class Editor : Java.Lang.Object, ISharedPreferencesEditor
        {
            readonly SharedPreferences m_prefs;
            readonly Dictionary<string, object> m_changes = new Dictionary<string, object>();

            public Editor(SharedPreferences prefs) { m_prefs = prefs; }

            ISharedPreferencesEditor Put(string key, object value) { m_changes[key] = value; return this; }
            public ISharedPreferencesEditor PutBoolean(string key, bool value) { return Put(key, value); }
            public ISharedPreferencesEditor PutInt(string key, int value) { return Put(key, value); }
            public ISharedPreferencesEditor PutString(string key, string value) { return Put(key, value); }
            public bool Commit() { m_prefs.Write(m_changes); m_changes.Clear(); return true; }
        }
    }
}
