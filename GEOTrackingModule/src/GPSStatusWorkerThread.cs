using System;
using Android.Locations;
using GUILayer;

namespace GEOTrackingModule
{
    /// <summary>
    /// Every pass asks for the best enabled provider and calls pAction when it differs from
    /// pCurrentProvider.
    /// </summary>
    public class GPSStatusWorkerThread : CGeoTrackingStatusBackgroundThread
    {
        private enum EGPSPower { High=1,Middle,Low,None};
        
        public enum eGeoType {
            GPS = 1,
            GSM = 2,
            WLan = 3
        }

        public enum eGEOAccuracy {
            Automatic = 1,
            Exact = 2,
            Rough = 3
        }

        public GPSStatusWorkerThread (LocationManager locManager,Action<string, LocationManager> locAction, string currentProvider)
        {
            // Raised to 15000 ms by the base loop, so providers are checked every 15 s.
            pi4Sleep = 10000;
            pi4SleepByActivity = 10000;
            pLocManager = locManager;
            pAction = locAction;
            pCurrentProvider = currentProvider;

        }

        /// <summary>
        /// Working part
        /// </summary>
        protected override bool SingleWorkLoop()
        {
            // Named on the first loop only.
            if (System.Threading.Thread.CurrentThread.Name == null)
            {
                System.Threading.Thread.CurrentThread.Name = "TXNetGeoTrackingStatus";
            }
            
            try
            {
                Criteria criteria = new Criteria();
                // No accuracy or power requirement, so any enabled provider can be chosen.
                criteria.Accuracy = global::Android.Locations.Accuracy.NoRequirement;
                criteria.PowerRequirement = global::Android.Locations.Power.NoRequirement;

                if (pLocManager != null)
                {
                    String provider = pLocManager.GetBestProvider(criteria, true);

                    if (!String.Equals(provider, pCurrentProvider))
                    {                       
                        System.Console.WriteLine("New Provider =" + provider);
                        // Stored before the callback, so a failing pAction is not retried for the
                        // same provider.
                        pCurrentProvider = provider;
                        if (!string.IsNullOrEmpty(provider))
                        {
                            // Runs on this background thread, not the UI thread.
                            pAction(provider, pLocManager);
                        }                        
                    }
                    else
                    {
                        System.Console.WriteLine("No new Provider");
                    }
                }
            }
            catch (Exception e)
            {
                // Transmitting has to wait
                String message = e.Message;
                // Errors are only logged; the next check follows after the usual pause.
                System.Console.WriteLine(message);
            }
            // finally
            return false;
        }
    }
}
