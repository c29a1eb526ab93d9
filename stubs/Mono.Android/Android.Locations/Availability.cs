// Stand-in for the Android platform (Mono.Android): the provider states of
// android.location.LocationProvider.
namespace Android.Locations
{
    public enum Availability { OutOfService = 0, TemporarilyUnavailable = 1, Available = 2 }
}
