// Stand-in for the Android platform (Mono.Android): the accuracies of android.location.Criteria.
namespace Android.Locations
{
    public enum Accuracy { NoRequirement = 0, Fine = 1, Coarse = 2 }
}
