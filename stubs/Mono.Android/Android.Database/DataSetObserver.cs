// Stand-in for the Android platform (Mono.Android): android.database.DataSetObserver, told when an
// adapter's data change.
namespace Android.Database
{
    public abstract partial class DataSetObserver : Java.Lang.Object
    {
        public virtual void OnChanged() { }
        public virtual void OnInvalidated() { }
    }
}
