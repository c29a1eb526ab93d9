using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Locations;
using Android.OS;
using Android.Widget;
using Fennenix.Mobil.BaseLib;
using ComLib.Db;
using Firebase.Iid;
using GUILayer;
using Android.Text;
using Debug = System.Diagnostics.Debug;
using ZXing.Mobile;
using BaseLib;
using DatabaseLib;


namespace DalsaTor
{
    public class GeoTrackingToDoWorkerProcess : CGeoTrackingToDoWorkerThread
    {
        public GeoTrackingToDoWorkerProcess()
            : base()
        {
            // The worker pauses 10 000 ms between loops whether it is idle or busy.
            this.pi4Sleep = 10000;             // 10 Sekunden Pause bei idle
            this.pi4SleepByActivity = 10000;   // 10 Sekunden Pause bei aktivität               
        }
        /// <summary>
        /// Ein einzelner Arbeitsschritt
        /// </summary>
        protected override bool SingleWorkLoop()
        {
            // Without a network connection nothing is sent, and all stored positions stay in their
            // current state.
            var onlinetype = PIDevice.GetNetworkOnlineType();
            if (onlinetype == PIDevice.EConnectingType.None)
            {
                return false;
            }

            List<CGPSToDo> lstActiveGPSToDos = null;
            try
            {
                // If loading the active entries fails, the exception is swallowed and the loop
                // does nothing this round.
                lstActiveGPSToDos = CGPSToDo.GetActiveGPSToDos();
            }
            catch
            {

            }

            if (lstActiveGPSToDos != null)
            {
                foreach (var geoTodo in lstActiveGPSToDos)
                {
                    // Each entry is set to InWork and saved before it is sent. If sending fails,
                    // it is set back to Active and the next loop sends it again.
                    geoTodo.pi4Status = (int)(CGPSToDo.EGPSToDoStatus.InWork);

                    using (CSQL.LockDb())
                    {
                        CSQL.pDBLocked.Update(geoTodo);
                    }
                    try
                    {
                        bool bNeedtoSave = false;

                        // Only a Success result marks the entry as Done. Any other result code
                        // returns it to Active.
                        if (PIDevice.GetReturnCode(PIDevice.AddGeoTrackingCoordinatesWithType(geoTodo.pi4GeoAccuracy, geoTodo.pi4GeoType, geoTodo.pi4type, geoTodo.pdLatitude, geoTodo.pdLongitude, geoTodo.dtCreationDate)) == PIDevice.EResultCodes.Ok)
                        {
                            bNeedtoSave = true;                
                        }
                        

                        if (bNeedtoSave)
                        {
                            geoTodo.pi4Status = (int)(CGPSToDo.EGPSToDoStatus.Done);

                            using (CSQL.LockDb())
                            {
                                CSQL.pDBLocked.Update(geoTodo);
                            }
                        }
                        else
                        {
                            geoTodo.pi4Status = (int)(CGPSToDo.EGPSToDoStatus.Active);

                            using (CSQL.LockDb())
                            {
                                CSQL.pDBLocked.Update(geoTodo);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // An exception during sending also puts the entry back to Active, so it is
                        // retried, and the error is logged.
                        geoTodo.pi4Status = (int)(CGPSToDo.EGPSToDoStatus.Active);

                        using (CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Update(geoTodo);
                        }
                        Logging.AddMessage(new LogMessage(Logging.LogLevel.Error, "Exception Send Geo Coordinates:" + exc.StackTrace));
                    }
                }
            }
            // The method returns false on every path.
            return false;
        }


    }


}
