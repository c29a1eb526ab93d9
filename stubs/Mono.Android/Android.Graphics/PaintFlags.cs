// Stand-in for the Android platform (Mono.Android): the flags of android.graphics.Paint.
using System;

namespace Android.Graphics
{
    [Flags]
    public enum PaintFlags { AntiAlias = 1, FilterBitmap = 2, Dither = 4 }
}
