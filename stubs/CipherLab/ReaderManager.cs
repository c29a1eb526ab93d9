// Stand-in for the CipherLab barcode reader SDK (Com.Cipherlab.Barcode): the reader service
// answers by broadcasts, as on the device; a code the device reads (the launcher's `scan`, through
// ReaderManager.Deliver) goes to the app as a "Decoder_Data" broadcast.
using System.Threading;
using Android.Content;
using Com.Cipherlab.Barcode.Decoder;
using Com.Cipherlab.Barcode.Decoderparams;

namespace Com.Cipherlab.Barcode
{
    public class ReaderManager : Java.Lang.Object
    {
        public const string ActionServiceConnected = "com.cipherlab.barcodebaseapi.SERVICE_CONNECTED";
        public const string ActionPassData = "com.cipherlab.barcodebaseapi.PASS_DATA_2_APP";
        public const string ActionSoftTriggerData = "com.cipherlab.barcodebaseapi.SOFTTRIGGER_DATA";

        static ReaderManager s_instance;

        static ReaderManager()
        {
            Android.Runtime.DeviceFeeds.Register("scan", args => Deliver(args[0]));
        }

        readonly Context m_context;
        readonly ReaderOutputConfiguration m_output = new ReaderOutputConfiguration();
        bool m_softTrigger;

        ReaderManager(Context context) { m_context = context; }

        /// <summary>Binds to the reader service; SERVICE_CONNECTED is broadcast once it is up.</summary>
        public static ReaderManager InitInstance(Context context)
        {
            var manager = new ReaderManager(context);
            s_instance = manager;
            ThreadPool.QueueUserWorkItem(_ =>
            {
                Thread.Sleep(100);
                context.SendBroadcast(new Intent(ActionServiceConnected));
            });
            return manager;
        }

        public ReaderType ReaderType { get { return ReaderType.Imager; } }

        public void Get_ReaderOutputConfiguration(ReaderOutputConfiguration config)
        {
            config.EnableKeyboardEmulation = m_output.EnableKeyboardEmulation;
        }

        public void Set_ReaderOutputConfiguration(ReaderOutputConfiguration config)
        {
            m_output.EnableKeyboardEmulation = config.EnableKeyboardEmulation;
        }

        /// <summary>The next code read is sent as soft-trigger data.</summary>
        public void SoftScanTrigger() { m_softTrigger = true; }

        /// <summary>The device read a code: it is broadcast to the app of the last manager. Returns whether one was there.</summary>
        public static bool Deliver(string code)
        {
            var manager = s_instance;
            if (manager == null)
                return false;
            var intent = new Intent(manager.m_softTrigger ? ActionSoftTriggerData : ActionPassData);
            manager.m_softTrigger = false;
            intent.PutExtra("Decoder_Data", code);
            manager.m_context.SendBroadcast(intent);
            return true;
        }
    }
}

namespace Com.Cipherlab.Barcode.Decoder
{
    public enum KeyboardEmulationType { None = 0, InputMethod = 1, TextInjection = 2 }

    public enum ReaderType { Unknown = 0, Imager = 1, Laser = 2 }
}

namespace Com.Cipherlab.Barcode.Decoderparams
{
    public class ReaderOutputConfiguration : Java.Lang.Object
    {
        public KeyboardEmulationType EnableKeyboardEmulation { get; set; } = KeyboardEmulationType.InputMethod;
    }
}
