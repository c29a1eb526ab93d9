/*
 * Background check for a newer app version, repeated by the base class at least every 15000 ms.
 * When PIDevice.IsUpdateAvailable reports Ok and no update is already marked as running, it sets
 * Application.pbUpdateIsRunning and posts a notification. That flag suppresses further
 * notifications until UpdateChecker.InstallAPK clears it.
 */
using System;
using Android.App;
using Android.Content;
using Android.Database;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System.Timers;
using System.Security.Cryptography;
using System.Linq.Expressions;
using Fennenix.Mobil.BaseLib;
using DatabaseLib;
using System.Xml.Serialization;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using GUILayer;


namespace DalsaTor
{
    public class UpdateWorkerProcess : CBackgroundUpdateWorkerProcessThread
    {
        public UpdateWorkerProcess()
        {

            pi4Sleep = 10000;
            pi4SleepByActivity = 10000;
        }

        protected override bool SingleWorkLoop()
        {
            bool pbActualize = false;

            try
            {
                // The availability query is made on every pass, even while an update is marked as
                // running; its result is then ignored.
                GUILayer.PIDevice.EResultCodes pe4IsAvaiable = GUILayer.PIDevice.IsUpdateAvailable(PIApp.pVersionNumber);
                // Guards against repeated notifications: once the flag is set, passes return false
                // until the installer has been launched.
                if (!Application.pbUpdateIsRunning)
                {
                    if (pe4IsAvaiable == PIDevice.EResultCodes.Ok)
                    {
                        // The flag is set before the notification is posted, so a failure in
                        // createNotification still leaves further notifications suppressed.
                        Application.pbUpdateIsRunning = true;
                        
                        GUILayer.PIDevice.createNotification("Neue Updates verfügbar", PIActivity.pLastCreatedForm.ApplicationContext);
                        pbActualize = true;
                    }
                    else
                    {
                        pbActualize = false;                        
                    }
                    if (pbActualize)
                    {
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the availability query, is logged as a warning
                // and the pass returns false.
                Logging.AddMessage(new LogMessage(Logging.LogLevel.Warning, "Exception update worker:" + ex.StackTrace));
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
