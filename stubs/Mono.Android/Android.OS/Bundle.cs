// Stand-in for the Android platform (Mono.Android): android.os.Bundle (and its base BaseBundle),
// a map of named values.
using System.Collections.Generic;

namespace Android.OS
{
    public partial class BaseBundle : Java.Lang.Object
    {
        internal readonly Dictionary<string, object> m_values = new Dictionary<string, object>();

        public ICollection<string> KeySet() { return new List<string>(m_values.Keys); }
        public bool ContainsKey(string key) { return m_values.ContainsKey(key); }
        public void Remove(string key) { m_values.Remove(key); }
        public void Clear() { m_values.Clear(); }
        public int Size() { return m_values.Count; }
        public bool IsEmpty { get { return m_values.Count == 0; } }

        public object Get(string key) { object v; return m_values.TryGetValue(key, out v) ? v : null; }
        public void Put(string key, object value) { m_values[key] = value; }

        internal T GetValue<T>(string key, T defaultValue)
        {
            object v;
            return m_values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        public string GetString(string key) { var v = Get(key); return v == null ? null : v as string ?? v.ToString(); }
        public string GetString(string key, string defaultValue) { return GetString(key) ?? defaultValue; }
        public void PutString(string key, string value) { Put(key, value); }
        public int GetInt(string key) { return GetValue(key, 0); }
        public int GetInt(string key, int defaultValue) { return GetValue(key, defaultValue); }
        public void PutInt(string key, int value) { Put(key, value); }
        public long GetLong(string key) { return GetValue(key, 0L); }
        public long GetLong(string key, long defaultValue) { return GetValue(key, defaultValue); }
        public void PutLong(string key, long value) { Put(key, value); }
        public bool GetBoolean(string key) { return GetValue(key, false); }
        public bool GetBoolean(string key, bool defaultValue) { return GetValue(key, defaultValue); }
        public void PutBoolean(string key, bool value) { Put(key, value); }
        public double GetDouble(string key) { return GetValue(key, 0.0); }
        public void PutDouble(string key, double value) { Put(key, value); }
        public float GetFloat(string key) { return GetValue(key, 0f); }
        public void PutFloat(string key, float value) { Put(key, value); }
        public string[] GetStringArray(string key) { return GetValue<string[]>(key, null); }
        public void PutStringArray(string key, string[] value) { Put(key, value); }
    }

    public partial class Bundle : BaseBundle
    {
        public Bundle() { }

        public Bundle(Bundle other)
        {
            if (other != null)
                foreach (var kv in other.m_values)
                    m_values[kv.Key] = kv.Value;
        }

        public Java.IO.ISerializable GetSerializable(string key) { return GetValue<Java.IO.ISerializable>(key, null); }
        public void PutSerializable(string key, Java.IO.ISerializable value) { Put(key, value); }
        public Bundle GetBundle(string key) { return GetValue<Bundle>(key, null); }
        public void PutBundle(string key, Bundle value) { Put(key, value); }
    }
}
