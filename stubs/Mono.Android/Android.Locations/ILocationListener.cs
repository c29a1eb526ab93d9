// Stand-in for the Android platform (Mono.Android): android.location.LocationListener.
using Android.OS;
using Android.Runtime;

namespace Android.Locations
{
    public partial interface ILocationListener : IJavaObject
    {
        void OnLocationChanged(Location location);
        void OnProviderDisabled(string provider);
        void OnProviderEnabled(string provider);
        void OnStatusChanged(string provider, Availability status, Bundle extras);
    }
}
