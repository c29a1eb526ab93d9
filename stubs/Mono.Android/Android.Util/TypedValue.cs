// Stand-in for the Android platform (Mono.Android): android.util.TypedValue.
namespace Android.Util
{
    public partial class TypedValue : Java.Lang.Object
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * (int)metrics.DensityDpi / 72f;
                case ComplexUnitType.In: return value * (int)metrics.DensityDpi;
                case ComplexUnitType.Mm: return value * (int)metrics.DensityDpi / 25.4f;
                default: return value;
            }
        }
    }
}
