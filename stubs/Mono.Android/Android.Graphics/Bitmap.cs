// Stand-in for the Android platform (Mono.Android): android.graphics.Bitmap, pixels held in a
// System.Drawing bitmap (libgdiplus under Mono).
using System;
using System.IO;
using SD = System.Drawing;

namespace Android.Graphics
{
    public sealed partial class Bitmap : Java.Lang.Object
    {
        internal SD.Bitmap Image { get; private set; }

        internal Bitmap(SD.Bitmap image, Config config) { Image = image; BitmapConfig = config; }

        public int Width { get { return Image.Width; } }
        public int Height { get { return Image.Height; } }
        public Config BitmapConfig { get; private set; }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            return new Bitmap(new SD.Bitmap(width, height, SD.Imaging.PixelFormat.Format32bppArgb), config);
        }

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height)
        {
            return CreateBitmap(source, x, y, width, height, null, false);
        }

        /// <summary>The part (x, y, width, height) of the source, transformed by the matrix.</summary>
        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            var box = new[] { new SD.PointF(0, 0), new SD.PointF(width, 0), new SD.PointF(0, height), new SD.PointF(width, height) };
            if (m != null) m.Value.TransformPoints(box);
            float minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue;
            foreach (var p in box) { minX = Math.Min(minX, p.X); minY = Math.Min(minY, p.Y); maxX = Math.Max(maxX, p.X); maxY = Math.Max(maxY, p.Y); }
            var result = new SD.Bitmap(Math.Max(1, (int)Math.Round(maxX - minX)), Math.Max(1, (int)Math.Round(maxY - minY)), SD.Imaging.PixelFormat.Format32bppArgb);
            using (var g = SD.Graphics.FromImage(result))
            {
                g.TranslateTransform(-minX, -minY);
                if (m != null) g.MultiplyTransform(m.Value);
                g.DrawImage(source.Image, new SD.Rectangle(0, 0, width, height), new SD.Rectangle(x, y, width, height), SD.GraphicsUnit.Pixel);
            }
            return new Bitmap(result, source.BitmapConfig);
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (format == CompressFormat.Png)
            {
                Image.Save(stream, SD.Imaging.ImageFormat.Png);
                return true;
            }
            var codec = Array.Find(SD.Imaging.ImageCodecInfo.GetImageEncoders(), c => c.FormatID == SD.Imaging.ImageFormat.Jpeg.Guid);
            using (var ps = new SD.Imaging.EncoderParameters(1))
            {
                ps.Param[0] = new SD.Imaging.EncoderParameter(SD.Imaging.Encoder.Quality, (long)quality);
                Image.Save(stream, codec, ps);
            }
            return true;
        }

        public void EraseColor(int color)
        {
            using (var g = SD.Graphics.FromImage(Image)) g.Clear(SD.Color.FromArgb(color));
        }

        public void Recycle()
        {
            if (Image != null) Image.Dispose();
            Image = null;
        }

        public sealed partial class Config : Java.Lang.Object
        {
            Config(string name) { m_name = name; }
            readonly string m_name;
            public static readonly Config Alpha8 = new Config("ALPHA_8");
            public static readonly Config Argb4444 = new Config("ARGB_4444");
            public static readonly Config Argb8888 = new Config("ARGB_8888");
            public static readonly Config Rgb565 = new Config("RGB_565");
            public override string ToString() { return m_name; }
        }

        public sealed partial class CompressFormat : Java.Lang.Object
        {
            CompressFormat(string name) { m_name = name; }
            readonly string m_name;
            public static readonly CompressFormat Jpeg = new CompressFormat("JPEG");
            public static readonly CompressFormat Png = new CompressFormat("PNG");
            public override string ToString() { return m_name; }
        }
    }
}
