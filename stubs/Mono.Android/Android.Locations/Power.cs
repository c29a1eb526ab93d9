// Stand-in for the Android platform (Mono.Android): the power requirements of
// android.location.Criteria.
namespace Android.Locations
{
    public enum Power { NoRequirement = 0, Low = 1, Medium = 2, High = 3 }
}
