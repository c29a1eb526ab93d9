/*
 * Writes scanner-service connection changes and scanner-availability notices to the console and
 * does nothing else, so the loading form's scan manager gets no state from it.
 */
using System;
using Android.OS;
using GUILayer;

using Com.Calmeza.Calbelor.Scanning.Api;
using Java.Lang;
using System.Collections.Generic;

namespace DalsaTor
{

    public class MetricScannerLoadingApiCallback : ScanManager.ApiCallback
    {
        public override void OnConnected(bool isConnected)
        {
            if (isConnected)
            {
                System.Console.WriteLine("Connected to scanner service");
            }
            else
            {
                System.Console.WriteLine("Lost connection to scanner service");
            }
        }

        /// <summary>
        /// The reported list is ignored; StartScan reads the available scanners from the manager
        /// itself.
        /// </summary>
        public override void OnScannersAvailable(IList<IScannerInfo> p0)
        {
            System.Console.WriteLine("scanners");
        }
    }

}
