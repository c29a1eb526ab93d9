using System;
using Android.Locations;
using GUILayer;
using ComLib.Db;
using Fennenix.Mobil.BaseLib;

namespace GEOTrackingModule
{
    /// <summary>
    /// Driver position tracker. SingleWorkLoop always returns false, so the pause between readings
    /// is always pi4Sleep, at least 1000 ms.
    /// </summary>
    public class CGeoTracking : CGeoTrackingBackgroundThread
    {
        public enum eGeoType
        {
            GPS = 1,
            NETWORK = 2,
            NONE = 3
        }

        public enum eGEOAccuracy {
            Automatic = 1,
            Exact = 2,
            Rough = 3
        }

		public static string serviceUrl = "http://geo.example/ComService/Service1.asmx";

        public enum EGeoTrackingType
        {
            Driver = 0,
            TransportOrder = 1,
            Pu = 2,
            TransportOrderPosition = 3,
        }
        /// <summary>
        /// New Geo Fields
        /// </summary>
        private static CGPSToDo m_pLastGPSTodo;
        /// <summary>
        /// Static, so it is shared by all instances. It holds the last row inserted and is used to
        /// skip repeated positions.
        /// </summary>
        public static CGPSToDo pLastGPSTodo
        {
            get
            {
                return m_pLastGPSTodo;
            }

            set
            {
                m_pLastGPSTodo = value;
            }
        }


		/// <summary>
		/// Both pauses get the same value, so the interval does not depend on the loop result.
		/// </summary>
		public CGeoTracking(Action aError, Action aTransmitted, Action aImporting, Action aConnected, int sleepTime)
        {
            IconError = aError;
            IconConnected = aConnected;
            IconImporting = aImporting;
            IconTransmitting = aTransmitted;
            pi4Sleep = sleepTime;
            pi4SleepByActivity = sleepTime;
        }


        /// <summary>
        /// Working part
        /// </summary>
        protected override bool SingleWorkLoop()
        {
            // Named on the first loop only; later loops keep the name.
            if (System.Threading.Thread.CurrentThread.Name == null)
            {
                System.Threading.Thread.CurrentThread.Name = "TXNetGeoTracking";
            }
            
            try
            {
                // This reading supplies only the provider and accuracy. The stored coordinates are
                // read separately inside AddGeoTrackingCoordinatesWithType.
                Location aLoc = PIDevice.GetLoc();

                // 1. Is there enough GPS data ?
                if (aLoc != null)
                {
                    // Testing Type
                    eGeoType piGeoType = eGeoType.NONE;
                    // Any provider other than GPS is recorded as NETWORK. NONE is only the
                    // starting value.
                    if (aLoc.Provider == LocationManager.GpsProvider) {
                        piGeoType = eGeoType.GPS;
                    } else {
                        piGeoType = eGeoType.NETWORK;
                    }

                    // 2. Add Coordinate
                    string lastcoords = AddGeoTrackingCoordinatesWithType((int)aLoc.Accuracy, (int)piGeoType, CGeoTracking.EGeoTrackingType.Driver);
                    Console.WriteLine("GeoCoords=" + lastcoords);
                }
            }
            catch (Exception e)
            {
                String message = e.Message;

                // Exceptions are sorted by exact message text. Only unmatched ones also raise the
                // error icon.
                if (e.Message == "Input string was not in a correct format.")
                {
                    Console.WriteLine(e.Message);
                }
                else if (e.Message == "Server returned an error: 550 Couldn't access this file (No data available)." ||
                   e.Message == "Couldn't access this file (No data available).")
                {
                    // Couldn't access this file 550
                    Console.WriteLine(e.Message);
                }
                else // all other exceptions
                {
                    Console.WriteLine(e.Message);
                    this.IconError();
                }
                ;
            }
            // finally
            return false;
        }
        /// <summary>
        /// Add the GeoTracking Position
        /// </summary>
        public static string AddGeoTrackingCoordinatesWithType(int piGeoAccuracy, int type, EGeoTrackingType piGeoType)
        {
            try
            {
                PIGeoCoordinateData loc = PIDevice.GetLocation();
                // Without a location, nothing is stored.
                if (loc != null)
                {
                    // One timestamp serves both as the row's creation date and in the duplicate
                    // check.
                    DateTime dtNow = DateTime.Now;

                    // 1. Add the First
                    if (pLastGPSTodo == null)
                    {
                        CGPSToDo dbGPSTodo = new CGPSToDo();
                        // The piGeoType parameter (tracking kind) goes into pi4GeoType, and type
                        // (provider kind) goes into pi4type.
                        dbGPSTodo.pi4GeoType = (int)piGeoType;
                        dbGPSTodo.pi4type = type;
                        dbGPSTodo.pi4GeoAccuracy = piGeoAccuracy;

                        dbGPSTodo.pi4Status = 1;

                        dbGPSTodo.pdLatitude = loc.psLatitude;
                        dbGPSTodo.pdLongitude = loc.psLongitude;
                        dbGPSTodo.dtCreationDate = dtNow;

                        // The lock is released by the using block even if Insert throws.
                        using (CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Insert(dbGPSTodo);
                        }

                        // Updated only after the insert succeeds, so a failed first insert is
                        // tried again on the next call.
                        pLastGPSTodo = dbGPSTodo;
                    }
                    // 2. Add New coordinate
                    else if ((!pLastGPSTodo.pdLatitude.Equals(loc.psLatitude) ||
                             !pLastGPSTodo.pdLongitude.Equals(loc.psLongitude))
                             && (!pLastGPSTodo.dtCreationDate.Equals(dtNow)))
                    {
                        CGPSToDo dbGPSTodo = new CGPSToDo();
                        dbGPSTodo.pi4GeoType = (int)piGeoType;
                        dbGPSTodo.pi4type = type;
                        dbGPSTodo.pi4GeoAccuracy = piGeoAccuracy;
                        dbGPSTodo.pi4Status = 1;               
                        dbGPSTodo.pdLatitude = loc.psLatitude;
                        dbGPSTodo.pdLongitude = loc.psLongitude;
                        dbGPSTodo.dtCreationDate = dtNow;

                        using (CSQL.LockDb())
                        {
                            CSQL.pDBLocked.Insert(dbGPSTodo);
                        }

                        pLastGPSTodo = dbGPSTodo;
                    }
                }
                // The result is always empty; failures are only logged with their stack trace.
                return "";
            }
            catch (Exception e)
            {
                Console.WriteLine("Exception add Coordinates:" + e.StackTrace);
                return "";
            }

        }
    }
}
