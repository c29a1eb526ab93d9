// Stand-in for the Panasonic Toughpad SDK (Com.Panasonic.Toughpad.Android.Api): the API connects
// through its listener; an enabled reader hands each code the device reads (the launcher's `scan`,
// through BarcodeReaderManager.Deliver) to its listeners.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Content;
using Com.Panasonic.Toughpad.Android.Api.Barcode;

namespace Com.Panasonic.Toughpad.Android.Api
{
    public interface IToughpadApiListener
    {
        void OnApiConnected(int version);
        void OnApiDisconnected();
    }

    public static class ToughpadApi
    {
        static IToughpadApiListener s_listener;

        public static bool IsAlreadyInitialized { get { return s_listener != null; } }

        public static void Initialize(Context context, IToughpadApiListener listener)
        {
            if (s_listener != null)
                throw new InvalidOperationException("Toughpad API is already initialized");
            s_listener = listener;
            ThreadPool.QueueUserWorkItem(_ => listener.OnApiConnected(1));
        }

        public static void Destroy()
        {
            var listener = s_listener;
            s_listener = null;
            BarcodeReaderManager.DisableAll();
            if (listener != null)
                listener.OnApiDisconnected();
        }
    }
}

namespace Com.Panasonic.Toughpad.Android.Api.Barcode
{
    public class BarcodeData : Java.Lang.Object
    {
        public BarcodeData(string text) { TextData = text; }
        public string TextData { get; private set; }
    }

    public interface IBarcodeListener
    {
        void OnRead(IBarcodeReader reader, BarcodeData data);
    }

    public interface IBarcodeReader
    {
        void Enable(int timeout);
        void Disable();
        bool IsEnabled { get; }
        bool HardwareTriggerEnabled { get; set; }
        void AddBarcodeListener(IBarcodeListener listener);
        void RemoveBarcodeListener(IBarcodeListener listener);
    }

    public static class BarcodeReaderManager
    {
        class Reader : Java.Lang.Object, IBarcodeReader
        {
            internal readonly List<IBarcodeListener> Listeners = new List<IBarcodeListener>();
            public bool IsEnabled { get; private set; }
            public bool HardwareTriggerEnabled { get; set; }
            public void Enable(int timeout) { IsEnabled = true; }
            public void Disable() { IsEnabled = false; }
            public void AddBarcodeListener(IBarcodeListener listener) { lock (Listeners) Listeners.Add(listener); }
            public void RemoveBarcodeListener(IBarcodeListener listener) { lock (Listeners) Listeners.Remove(listener); }
        }

        static readonly Reader s_reader = new Reader();

        static BarcodeReaderManager()
        {
            global::Android.Runtime.DeviceFeeds.Register("scan", args => Deliver(args[0]));
        }

        /// <summary>The device's one built-in reader.</summary>
        public static IList<IBarcodeReader> BarcodeReaders { get { return new List<IBarcodeReader> { s_reader }; } }

        internal static void DisableAll() { s_reader.Disable(); lock (s_reader.Listeners) s_reader.Listeners.Clear(); }

        /// <summary>The device read a code: an enabled reader tells its listeners. Returns whether one took it.</summary>
        public static bool Deliver(string code)
        {
            if (!s_reader.IsEnabled)
                return false;
            List<IBarcodeListener> listeners;
            lock (s_reader.Listeners) listeners = new List<IBarcodeListener>(s_reader.Listeners);
            foreach (var listener in listeners)
                listener.OnRead(s_reader, new BarcodeData(code));
            return listeners.Count > 0;
        }
    }
}
