// Stand-in for the Android platform (Mono.Android): android.graphics.Matrix, an affine transform (a
// System.Drawing matrix).
using SD2D = System.Drawing.Drawing2D;

namespace Android.Graphics
{
    public partial class Matrix : Java.Lang.Object
    {
        internal SD2D.Matrix Value { get; private set; } = new SD2D.Matrix();

        public void Reset() { Value = new SD2D.Matrix(); }
        public void SetRotate(float degrees, float px, float py) { Reset(); Value.RotateAt(degrees, new System.Drawing.PointF(px, py), SD2D.MatrixOrder.Append); }
        public void SetScale(float sx, float sy) { Reset(); Value.Scale(sx, sy, SD2D.MatrixOrder.Append); }
        public bool PostRotate(float degrees) { Value.Rotate(degrees, SD2D.MatrixOrder.Append); return true; }
    }
}
