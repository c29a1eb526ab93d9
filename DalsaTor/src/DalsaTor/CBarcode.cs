/*
 * Holds one scanned barcode with its found flag, package status code and scan time.
 */
using System;

namespace DalsaTor
{
    public class CBarcode
    {
        public string psBarcode;
        public bool pbFound;
        public string psStatusCode;
        public DateTime ptScanTime;

        public CBarcode()
        {
        }
    }
}
