// Stand-in for the Android platform (Mono.Android): android.location.Criteria.
namespace Android.Locations
{
    public partial class Criteria : Java.Lang.Object
    {
        public Accuracy Accuracy { get; set; }
        public Power PowerRequirement { get; set; }
    }
}
