// Stand-in for the Honeywell AIDC barcode SDK (Com.Honeywell.Aidc): the manager comes back through
// its callback, the reader that claimed the scanner last hands each code that the device reads (the
// launcher's `scan`, through BarcodeReader.Deliver) to its listeners.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;

namespace Com.Honeywell.Aidc
{
    public class AidcManager : Java.Lang.Object
    {
        public interface ICreatedCallback
        {
            void OnCreated(AidcManager manager);
        }

        AidcManager() { }

        /// <summary>Connects to the scanner service; the callback runs later on another thread.</summary>
        public static void Create(Context context, ICreatedCallback callback)
        {
            ThreadPool.QueueUserWorkItem(_ => callback.OnCreated(new AidcManager()));
        }

        public BarcodeReader CreateBarcodeReader() { return new BarcodeReader(); }
    }

    public class UnsupportedPropertyException : Exception
    {
        public UnsupportedPropertyException(string message) : base(message) { }
    }

    public class BarcodeReadEvent : EventArgs
    {
        public BarcodeReadEvent(string data) { BarcodeData = data; TimeStamp = DateTime.Now.ToString("o"); }
        public string BarcodeData { get; private set; }
        public string TimeStamp { get; private set; }
    }

    public class BarcodeFailureEvent : EventArgs
    {
    }

    public class BarcodeReader : Java.Lang.Object
    {
        public interface IBarcodeListener
        {
            void OnBarcodeEvent(BarcodeReadEvent e);
            void OnFailureEvent(BarcodeFailureEvent e);
        }

        static readonly List<BarcodeReader> s_claimed = new List<BarcodeReader>();
        // The properties this reader knows; anything else is refused as on a device without it.
        static readonly HashSet<string> s_supported = new HashSet<string> { "TRIG_CONTROL_MODE", "DEC_I25_CHECK_DIGIT_MODE" };

        readonly Dictionary<string, string> m_properties = new Dictionary<string, string>();
        readonly List<IBarcodeListener> m_listeners = new List<IBarcodeListener>();

        internal BarcodeReader() { }

        public void SetProperty(string name, string value)
        {
            if (!s_supported.Contains(name))
                throw new UnsupportedPropertyException(name);
            m_properties[name] = value;
        }

        public string GetStringProperty(string name)
        {
            string value;
            return m_properties.TryGetValue(name, out value) ? value : null;
        }

        public void AddBarcodeListener(IBarcodeListener listener) { lock (m_listeners) m_listeners.Add(listener); }
        public void RemoveBarcodeListener(IBarcodeListener listener) { lock (m_listeners) m_listeners.Remove(listener); }

        static BarcodeReader()
        {
            Android.Runtime.DeviceFeeds.Register("scan", args => Deliver(args[0]));
        }

        public void Claim() { lock (s_claimed) if (!s_claimed.Contains(this)) s_claimed.Add(this); }
        public void Release() { lock (s_claimed) s_claimed.Remove(this); }
        public void Close() { Release(); }

        /// <summary>The device read a code: the reader that claimed the one scanner last tells its listeners. Returns whether one took it.</summary>
        public static bool Deliver(string code)
        {
            BarcodeReader reader;
            lock (s_claimed) reader = s_claimed.Count > 0 ? s_claimed[s_claimed.Count - 1] : null;
            if (reader == null)
                return false;
            List<IBarcodeListener> listeners;
            lock (reader.m_listeners) listeners = new List<IBarcodeListener>(reader.m_listeners);
            foreach (var listener in listeners)
                listener.OnBarcodeEvent(new BarcodeReadEvent(code));
            return true;
        }
    }
}
