/*
 * Background check of network reachability that keeps the offline status icon and
 * Application.eConnectionModus up to date. Each pass marks the app Online only when the network is
 * active and PIDevice.isConnected succeeds for the service URL, and Offline in every other case.
 * The base class repeats the check at least every 10000 ms.
 */
using System;
using Android.Widget;
using GUILayer;
using Android.App;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
    public class NetworkStatusWorkerProcess : CBackgroundNetworkStatusWorkerProcessThread
    {
        public NetworkStatusWorkerProcess()
        {

            pi4Sleep = 10000;
            pi4SleepByActivity = 10000;
        }

        /// <summary>
        /// Each branch that finishes without an exception sets pbActualize, so the method returns
        /// true unless something throws. Since both intervals are 10000, the pause is the same in
        /// either case.
        /// </summary>
        protected override bool SingleWorkLoop()
        {
            bool pbActualize = false;

            try
            {
                // With no active network the service is not contacted at all; the app goes
                // straight to Offline.
                if (PIDevice.IsNetworkAktive())
                {
                    // Network is up but the service URL cannot be reached: shown as Offline, even
                    // though the device itself has connectivity.
                    if(PIDevice.isConnected(PIDevice.serviceUrl))
                    {
                        Application.pOfflineStatusIcon.SetIconAndText("online_i", "Network", "Online");
                        Application.eConnectionModus = PIDevice.EConnectionModus.Online;
                        pbActualize = true;
                    }
                    else
                    {
                        Application.pOfflineStatusIcon.SetIconAndText("offline_i", "Network", "Offline");
                        Application.eConnectionModus = PIDevice.EConnectionModus.Offline;
                        pbActualize = true;
                    }
                }
                else
                {
                    //offlineStatus aktualisieren
                    Application.pOfflineStatusIcon.SetIconAndText("offline_i", "Network", "Offline");
                    Application.eConnectionModus = PIDevice.EConnectionModus.Offline;
                    pbActualize = true;
                }

                if (pbActualize)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged; the icon and connection mode keep the values
                // from the previous pass.
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Warning, "Exception:" + ex.StackTrace));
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
