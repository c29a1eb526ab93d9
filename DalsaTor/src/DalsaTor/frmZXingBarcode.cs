using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DatabaseLib;
using GUILayer;
using ThreadInterface;
using ZXing.Mobile;

namespace DalsaTor
{
    /// <summary>
    /// Camera barcode form of the ZXing engine (CConfigPreference.EBarcodeEngine.ZXing): the ZXing
    /// scanner reads barcodes one after the other until the driver leaves it, then the scans are
    /// handed to BarcodeReadingFinish. With pbCheckOrders, a barcode counts as found only when it
    /// belongs to a package unit of pxlOrders.
    /// </summary>
    public class frmZXingBarcode : PIForm
    {
        private List<CBarcode> m_pxlBarcodes;

        public Action<List<CBarcode>> BarcodeReadingFinish;
        public bool pbCheckOrders;
        public List<COrder> pxlOrders { get; set; }

        // The same view as the camera form frmBarcode.
        public override int FormTag
        {
            get { return 136; }
        }

        public override List<Thread> AllApplicationThreads()
        {
            return Application.allThreads;
        }

        public override List<IWorkerThread> AllApplicationWorkerThreads()
        {
            return Application.allWorkerThreads;
        }

        public override void InitForm()
        {
            m_pxlBarcodes = new List<CBarcode>();
            ScanNext();
        }

        private async void ScanNext()
        {
            ZXing.Result result = await new MobileBarcodeScanner().Scan();
            // Leaving the scanner ends the reading.
            if (result == null)
            {
                SaveAndBack();
                return;
            }
            if (!m_pxlBarcodes.Any(b => b.psBarcode == result.Text))
            {
                bool bFound = !pbCheckOrders || (pxlOrders != null && pxlOrders.SelectMany(o => o.pxlPackageUnits).Any(p => p.psBarcode == result.Text));
                m_pxlBarcodes.Add(new CBarcode() { psBarcode = result.Text, pbFound = bFound, ptScanTime = DateTime.Now });
            }
            ScanNext();
        }

        /// <summary>
        /// Hands the barcodes read so far to the caller, which closes the form.
        /// </summary>
        public void SaveAndBack()
        {
            BarcodeReadingFinish(m_pxlBarcodes);
        }
    }
}
