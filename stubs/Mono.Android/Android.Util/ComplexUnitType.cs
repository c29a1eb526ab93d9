// Stand-in for the Android platform (Mono.Android): the COMPLEX_UNIT_* units of
// android.util.TypedValue.
namespace Android.Util
{
    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }
}
