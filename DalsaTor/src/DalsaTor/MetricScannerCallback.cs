/*
 * Receives scan status events from the scanner service and passes decoded barcodes to the owning
 * form. Every status is handled on the form's UI thread. On a successful decode, newlines in the
 * barcode are replaced with "<br>" and the text goes to the action given at construction. Timeouts
 * are ignored, and a trigger stop is only written to the console.
 */
using System;

using Com.Calmeza.Calbelor.Scanning.Api;

namespace DalsaTor
{
    public class MetricScannerCallback : ScanManager.ScannerCallback
    {
        private frmMetricBarcode pFrm { get; set; }
        public Action<string> pBarcodeReadAction { get; set; }
        public MetricScannerCallback(frmMetricBarcode frm, Action<string> BarcodeReadAction)
        {
            pFrm = frm;
            pBarcodeReadAction = BarcodeReadAction;
        }
        public override void OnScanStatus(IScanStatus scanStatus)
        {
            pFrm.RunOnUiThread(() =>
            {
                switch (scanStatus.Status)
                {
                    case ScanStatus_Constants.STATUS_DECODER_SUCCESS:
                        var data = scanStatus.Barcode;

                        // Barcode data may contain newlines; replace them here.
                        data = data.Replace("\n", "<br>");

                        var symbology = scanStatus.Symbology;
                        // In frmMetricBarcode this action is UpdateButton, which turns the text
                        // into a CBarcode and checks it against the expected packages.
                        pBarcodeReadAction(data);
                        break;

                    case ScanStatus_Constants.STATUS_DECODER_TIMEOUT:
                        break;

                    case ScanStatus_Constants.STATUS_TRIGGER_SCAN_STOP:
                        System.Console.WriteLine("Scan stopped");
                        break;
                }
            });
        }
    }
}
