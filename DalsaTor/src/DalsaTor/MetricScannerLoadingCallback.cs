/*
 * Receives scan-status events from an opened scanner and hands each decoded barcode to a supplied
 * action on the form's UI thread. The form wires the action to UpdateButton, so every successful
 * read flows into the form's duplicate and package checks.
 */
using System;
using Android.OS;
using GUILayer;

using Com.Calmeza.Calbelor.Scanning.Api;
using Java.Lang;

namespace DalsaTor
{
    public class MetricScannerLoadingCallback : ScanManager.ScannerCallback
    {
        frmMetricBarcodeLoading pFrm;

        public System.Action<string> pBarcodeReadAction { get; set; }
        public MetricScannerLoadingCallback(frmMetricBarcodeLoading frm, System.Action<string> BarcodeReadAction)
        {
            pFrm = frm;
            pBarcodeReadAction = BarcodeReadAction;
        }
        public override void OnScanStatus(IScanStatus scanStatus)
        {
            // All handling, including the action, runs on the form's UI thread because the action
            // updates controls.
            pFrm.RunOnUiThread(() =>
            {
                switch (scanStatus.Status)
                {
                    case 1:
                        // found a barcode
                        string text = scanStatus.Barcode;
                        var symbology = scanStatus.Symbology;

                        // fix line breaks to be html compliant
                        text = text.Replace("\n", "<br>");

                        // Barcodes reach the action with newlines already replaced, so the
                        // duplicate and package-unit comparisons see the replaced text.
                        pBarcodeReadAction(text);

                        break;
                    case 2:
                        // started a scan
                        break;
                    case 3:
                        // stopped a scan
                        System.Console.WriteLine("Scan stopped");
                        break;
                    default:
                        // other
                        break;
                }
            });
        }
    }

}
