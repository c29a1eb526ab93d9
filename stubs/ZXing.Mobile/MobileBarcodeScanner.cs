// Stand-in for ZXing.Net.Mobile's camera scanner (ZXing.Mobile.MobileBarcodeScanner): the camera
// sees the code that the launcher's `scan` gives; it is printed as a Code 128 label and read back
// with ZXing.Net, so the result is what ZXing decodes from that picture.
using System.Threading.Tasks;
using Android.Runtime;
using ZXing;

namespace ZXing.Mobile
{
    public class MobileBarcodeScanner
    {
        /// <summary>Opens the camera and completes with the next code it reads.</summary>
        public Task<Result> Scan()
        {
            var done = new TaskCompletionSource<Result>();
            System.Func<string[], bool> handler = null;
            handler = args =>
            {
                DeviceFeeds.Unregister("scan", handler);
                done.TrySetResult(Read(args[0]));
                return true;
            };
            DeviceFeeds.Register("scan", handler);
            return done.Task;
        }

        static Result Read(string code)
        {
            var writer = new BarcodeWriter { Format = BarcodeFormat.CODE_128, Options = { Width = 600, Height = 150, Margin = 10 } };
            using (var picture = writer.Write(code))
                return new BarcodeReader().Decode(picture);
        }
    }
}
