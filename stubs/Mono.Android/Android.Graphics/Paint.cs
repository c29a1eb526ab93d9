// Stand-in for the Android platform (Mono.Android): android.graphics.Paint, how to draw: colour,
// stroke, text size.
using System;
using SD = System.Drawing;

namespace Android.Graphics
{
    public partial class Paint : Java.Lang.Object
    {
        public Paint() { TextSize = 12f; StrokeWidth = 0f; Color = Color.Black; }
        public Paint(PaintFlags flags) : this() { AntiAlias = (flags & PaintFlags.AntiAlias) != 0; Dither = (flags & PaintFlags.Dither) != 0; }

        public Color Color { get; set; }
        public float TextSize { get; set; }
        public float StrokeWidth { get; set; }
        public bool AntiAlias { get; set; }
        public bool Dither { get; set; }
        public Join StrokeJoin { get; set; }
        public Cap StrokeCap { get; set; }
        public Style PaintStyle { get; private set; } = Style.Fill;
        public void SetStyle(Style style) { PaintStyle = style; }

        internal SD.Font Font() { return new SD.Font(SD.FontFamily.GenericSansSerif, TextSize, SD.GraphicsUnit.Pixel); }

        public float MeasureText(string text)
        {
            using (var bmp = new SD.Bitmap(1, 1))
            using (var g = SD.Graphics.FromImage(bmp))
            using (var f = Font())
                return g.MeasureString(text, f, SD.PointF.Empty, SD.StringFormat.GenericTypographic).Width;
        }

        public sealed partial class Style : Java.Lang.Object
        {
            Style() { }
            public static readonly Style Fill = new Style();
            public static readonly Style Stroke = new Style();
            public static readonly Style FillAndStroke = new Style();
        }

        public sealed partial class Join : Java.Lang.Object
        {
            Join() { }
            public static readonly Join Miter = new Join();
            public static readonly Join Round = new Join();
            public static readonly Join Bevel = new Join();
        }

        public sealed partial class Cap : Java.Lang.Object
        {
            Cap() { }
            public static readonly Cap Butt = new Cap();
            public static readonly Cap Round = new Cap();
            public static readonly Cap Square = new Cap();
        }
    }
}
