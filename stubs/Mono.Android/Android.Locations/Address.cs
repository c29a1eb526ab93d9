// Stand-in for the Android platform (Mono.Android): android.location.Address.
namespace Android.Locations
{
    public partial class Address : Java.Lang.Object
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
