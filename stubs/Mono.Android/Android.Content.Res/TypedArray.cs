// Stand-in for the Android platform (Mono.Android): android.content.res.TypedArray, the values a
// theme gives for attributes; the stand-in's theme gives none, so the defaults are returned.
namespace Android.Content.Res
{
    public partial class TypedArray : Java.Lang.Object
    {
        public int GetResourceId(int index, int defValue) { return defValue; }
        public void Recycle() { }
    }
}
