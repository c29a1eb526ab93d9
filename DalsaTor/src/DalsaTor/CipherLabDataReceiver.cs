/*
 * Receives broadcasts from a CipherLab barcode reader service and acts on the action string.
 * Decoded data passed to the app is cleaned and handed to the scan callback, and once the service
 * connects the reader's output is reconfigured. The callback and the ReaderManager come only from
 * the two-argument constructor; the parameterless one leaves both null.
 */
using System;
using Android.App;
using Android.Content;
using Com.Cipherlab.Barcode;

namespace DalsaTor
{
    [BroadcastReceiver]
    public class CipherLabDataReceiver : BroadcastReceiver
    {
        Com.Cipherlab.Barcode.ReaderManager mReaderManager;
        public System.Action<string> mBarcodeScanAction;

        public CipherLabDataReceiver()
        {
        }

        public CipherLabDataReceiver(System.Action<string> BarcodeScanAction, ReaderManager _ReaderManager)
        {
            mBarcodeScanAction = BarcodeScanAction;
            mReaderManager = _ReaderManager;
        }

        public override void OnReceive(Context context, Intent intent)
        {

            if (intent.Action.Equals("com.cipherlab.barcodebaseapi.SOFTTRIGGER_DATA"))
            {
                string barCode = intent.GetStringExtra("Decoder_Data");
            }

            if (intent.Action.Equals("com.cipherlab.barcodebaseapi.PASS_DATA_2_APP"))
            {
                string barCode = intent.GetStringExtra("Decoder_Data");

                // Tabs, line feeds and carriage returns are removed anywhere in the text, so
                // "4711\r\n" reaches the callback as "4711".
                string correctBarcode = System.Text.RegularExpressions.Regex.Replace(barCode, @"\t|\n|\r", "");

                mBarcodeScanAction(correctBarcode);
            }

            if (intent.Action.Equals("com.cipherlab.barcodebaseapi.SERVICE_CONNECTED"))
            {
                var readerType = mReaderManager.ReaderType;
                
                Com.Cipherlab.Barcode.Decoderparams.ReaderOutputConfiguration readerOutConfig = new Com.Cipherlab.Barcode.Decoderparams.ReaderOutputConfiguration();
                // The current configuration is read first and only keyboard emulation is changed,
                // so all other output settings are written back unchanged; with emulation off,
                // scans are not typed into focused fields as keystrokes.
                mReaderManager.Get_ReaderOutputConfiguration(readerOutConfig);
                readerOutConfig.EnableKeyboardEmulation = Com.Cipherlab.Barcode.Decoder.KeyboardEmulationType.None;
                mReaderManager.Set_ReaderOutputConfiguration(readerOutConfig);

            }
        }
    }
}
