/*
 * Background worker that imports new master data into the database when
 * Application.pMasterDatabUpdateIsAvailable is set. The push worker in this document sets that
 * flag. Each pass runs MasterData.UpdateMasterData with the device id and the current driver's
 * release number, and it keeps Application.pbIsDatabaseActualInserting true for the duration.
 * After a successful import with a subscriber attached, it clears the flag, raises pOnDataImported
 * and returns true, which makes the base loop end the thread.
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
    public class MasterDataUpdateWorkerProcess : CBackgroundMasterDataUpdateWorkerThread
    {

        public const int IMPORT_XML = 133;
        public const int EXPORT_XML = 791;

        /// <summary>
        /// Raised once per successful import with data type MasterData; without a subscriber the
        /// import result is not reported and the availability flag stays set.
        /// </summary>
        public event Action<object, MasterDataUpdateDataEventArgs> pOnDataImported;

        public class MasterDataUpdateDataEventArgs : EventArgs
        {
            public enum EDataType
            {
                Messages,
                Orders,
                Status,
                MasterData
            }

            public EDataType peDataType { get; set; }

            public MasterDataUpdateDataEventArgs(EDataType eDataType)
            {
                this.peDataType = eDataType;
            }
        }

        public MasterDataUpdateWorkerProcess()
        {
            pi4Sleep = 10000;
            pi4SleepByActivity = 10000;            
        }
       
        /// <summary>
        /// Returns true only after an Ok import with a subscriber; every other outcome, including
        /// an exception, returns false and the base loop runs another pass.
        /// </summary>
        protected override bool SingleWorkLoop()
        {
            try
            {
                bool pbActualize = false;

                //Überprüfe auf neue MasterdatenDatei
                if (Application.pMasterDatabUpdateIsAvailable)
                {
                    // Set for the duration of the import and reset in the finally block, so the
                    // flag does not stay true if UpdateMasterData throws.
                    Application.pbIsDatabaseActualInserting = true;
                    try
                    {
                        if (MasterData.UpdateMasterData(null, GUILayer.PIDevice.GetDeviceId(), CDriver.GetCurrentDriver().psReleaseNumber) == GUILayer.PIDevice.EResultCodes.Ok)
                            pbActualize = true;
                    }
                    finally
                    {
                        Application.pbIsDatabaseActualInserting = false;
                    }
                }

                // If nobody is subscribed, the flag stays set, so the next pass runs the import
                // again.
                if (pbActualize && pOnDataImported != null)
                {
                    Application.pMasterDatabUpdateIsAvailable = false;
                    this.pOnDataImported(this, new MasterDataUpdateDataEventArgs(MasterDataUpdateDataEventArgs.EDataType.MasterData));
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged as warnings with their stack trace only, and the pass
                // counts as not done.
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Warning, "Exception Push Masterdata Update worker: " + ex.StackTrace));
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
