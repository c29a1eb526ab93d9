// Stand-in for the GARRALIABarcodeReader wrapper library: the listener interface through which
// the app's camera listeners hand a decoded code to the scan forms.
namespace GARRALIABarcodeReader
{
    public interface IBarcodeScanListener
    {
        void barcodeRead(BarcodeReadEvent e, string barcode);
    }

    public class BarcodeReadEvent : System.EventArgs
    {
    }
}
