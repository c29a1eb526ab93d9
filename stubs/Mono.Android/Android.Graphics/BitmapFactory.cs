// Stand-in for the Android platform (Mono.Android): android.graphics.BitmapFactory: decodes images
// (JPEG, PNG, ...) with System.Drawing, honouring InJustDecodeBounds and InSampleSize.
using System;
using System.IO;
using Android.Content.Res;
using SD = System.Drawing;

namespace Android.Graphics
{
    public partial class BitmapFactory : Java.Lang.Object
    {
        public static Bitmap DecodeStream(Stream stream) { return DecodeStream(stream, null, null); }

        public static Bitmap DecodeStream(Stream stream, Rect outPadding, Options opts)
        {
            SD.Bitmap image;
            try
            {
                using (var decoded = SD.Image.FromStream(stream))
                {
                    if (opts != null)
                    {
                        opts.OutWidth = decoded.Width;
                        opts.OutHeight = decoded.Height;
                        if (opts.InJustDecodeBounds) return null;
                    }
                    int sample = opts == null || opts.InSampleSize < 1 ? 1 : opts.InSampleSize;
                    image = new SD.Bitmap(decoded, Math.Max(1, decoded.Width / sample), Math.Max(1, decoded.Height / sample));
                }
            }
            catch (ArgumentException)
            {
                return null; // not an image
            }
            return new Bitmap(image, opts == null || opts.InPreferredConfig == null ? Bitmap.Config.Argb8888 : opts.InPreferredConfig);
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) { return DecodeByteArray(data, offset, length, null); }
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts) { return DecodeStream(new MemoryStream(data, offset, length), null, opts); }

        public static Bitmap DecodeFile(string pathName) { return DecodeFile(pathName, null); }

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!File.Exists(pathName)) return null;
            using (var s = new FileStream(pathName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) return DecodeStream(s, null, opts);
        }

        public static Bitmap DecodeResource(Resources res, int id, Options opts)
        {
            using (var s = res.OpenRawResource(id)) return DecodeStream(s, null, opts);
        }

        public partial class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public bool InPurgeable { get; set; }
            public bool InInputShareable { get; set; }
            public bool InDither { get; set; }
            public Bitmap.Config InPreferredConfig { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }
    }
}
