// Stand-in for the Android platform (Mono.Android): android.graphics.Canvas, drawing into a Bitmap
// with System.Drawing.
using System.Collections.Generic;
using SD = System.Drawing;
using SD2D = System.Drawing.Drawing2D;

namespace Android.Graphics
{
    public partial class Canvas : Java.Lang.Object
    {
        readonly Bitmap m_bitmap;
        readonly SD.Graphics m_g;
        readonly Stack<SD.Drawing2D.GraphicsState> m_saved = new Stack<SD2D.GraphicsState>();

        public Canvas(Bitmap bitmap)
        {
            m_bitmap = bitmap;
            m_g = SD.Graphics.FromImage(bitmap.Image);
        }

        public int Width { get { return m_bitmap.Width; } }
        public int Height { get { return m_bitmap.Height; } }

        public int Save() { m_saved.Push(m_g.Save()); return m_saved.Count; }
        public void Restore() { m_g.Restore(m_saved.Pop()); }
        public void Rotate(float degrees) { m_g.RotateTransform(degrees); }
        public void Rotate(float degrees, float px, float py) { m_g.TranslateTransform(px, py); m_g.RotateTransform(degrees); m_g.TranslateTransform(-px, -py); }

        static SD.Color ToColor(Color c) { return SD.Color.FromArgb(c.ToArgb()); }

        public void DrawColor(Color color) { m_g.Clear(ToColor(color)); }

        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) { m_g.DrawImage(bitmap.Image, left, top, bitmap.Width, bitmap.Height); }

        public void DrawBitmap(Bitmap bitmap, Rect src, Rect dst, Paint paint)
        {
            var s = src ?? new Rect(0, 0, bitmap.Width, bitmap.Height);
            m_g.DrawImage(bitmap.Image, new SD.Rectangle(dst.Left, dst.Top, dst.Width(), dst.Height()), new SD.Rectangle(s.Left, s.Top, s.Width(), s.Height()), SD.GraphicsUnit.Pixel);
        }

        /// <summary>Draws the text with its baseline at y.</summary>
        public void DrawText(string text, float x, float y, Paint paint)
        {
            using (var font = paint.Font())
            using (var brush = new SD.SolidBrush(ToColor(paint.Color)))
            {
                float ascent = font.Size * font.FontFamily.GetCellAscent(font.Style) / font.FontFamily.GetEmHeight(font.Style);
                m_g.DrawString(text, font, brush, x, y - ascent, SD.StringFormat.GenericTypographic);
            }
        }

        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint)
        {
            m_g.SmoothingMode = paint.AntiAlias ? SD2D.SmoothingMode.AntiAlias : SD2D.SmoothingMode.None;
            using (var pen = new SD.Pen(ToColor(paint.Color), System.Math.Max(1f, paint.StrokeWidth)))
            {
                if (paint.StrokeCap == Paint.Cap.Round) { pen.StartCap = SD2D.LineCap.Round; pen.EndCap = SD2D.LineCap.Round; }
                if (paint.StrokeJoin == Paint.Join.Round) pen.LineJoin = SD2D.LineJoin.Round;
                m_g.DrawLine(pen, startX, startY, stopX, stopY);
            }
        }

        protected override void Dispose(bool disposing) { if (disposing) m_g.Dispose(); base.Dispose(disposing); }
    }
}
