// Stand-in for the Android platform (Mono.Android): android.location.Geocoder. The phone has no
// geocoding data, so a look-up finds no match (an empty list).
using System.Collections.Generic;
using Android.Content;

namespace Android.Locations
{
    public partial class Geocoder : Java.Lang.Object
    {
        public Geocoder(Context context, Java.Util.Locale locale) { }

        public IList<Address> GetFromLocationName(string locationName, int maxResults)
        {
            return new List<Address>();
        }
    }
}
