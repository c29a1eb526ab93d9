/*
 * Holds one scanned barcode, whether it was found, and when it was scanned.
 */
using System;
using Fennenix.Mobil.BaseLib;

namespace DalsaTor
{
	public class CLoadingBarcode
	{
		public string psBarcode;
		public bool pbFound;
		public System.DateTime ptScanTime;
	}
}
