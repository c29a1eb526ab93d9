/*
 * One-shot background worker that only raises Application.pMasterDatabUpdateIsAvailable. The
 * master-data update worker in this document picks that flag up and performs the import. Because
 * SingleWorkLoop returns true on its first pass, the base loop ends the thread right after that
 * pass.
 */
using System;
using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Fennenix.Mobil.BaseLib;
using DatabaseLib;
using System.Xml.Serialization;


namespace DalsaTor
{
    public class PushMasterDateWorkerProcess : CBackgroundPushMasterDataWorkerThread
    {

        public const int IMPORT_XML = 133;
        public const int EXPORT_XML = 791;

        public event Action<object, MasterDataDataEventArgs> pOnDataImported;

        public class MasterDataDataEventArgs : EventArgs
        {
            public enum EDataType
            {
                Messages,
                Orders,
                Status,
                MasterData
            }

            public EDataType peDataType { get; set; }

            public MasterDataDataEventArgs(EDataType eDataType)
            {
                this.peDataType = eDataType;
            }
        }

        public PushMasterDateWorkerProcess()
        {
            pi4Sleep = 10000;
            pi4SleepByActivity = 10000;            
        }
       
        /// <summary>
        /// Returns true right after setting the flag, so the base worker stops after one pass;
        /// false would only come from an exception, and the pass would then be repeated.
        /// </summary>
        protected override bool SingleWorkLoop()
        {
            try
            {
                // Read by MasterDataUpdateWorkerProcess, which clears it again after a successful
                // import that has a subscriber.
                Application.pMasterDatabUpdateIsAvailable = true;
                return true;
            }
            catch (Exception ex)
            {
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Warning, "Exception Push Masterdata worker: " + ex.StackTrace));
            }
            return false;
        }

        /// <summary>
        /// Creates a new PIResourceStrings on each call and returns the string stored under the
        /// given key.
        /// </summary>
        public static string GetRes(String res)
        {
            GUILayer.PIResourceStrings pResStrings = new GUILayer.PIResourceStrings();
            return pResStrings.GetStringResource(res);
        }

    }
}
