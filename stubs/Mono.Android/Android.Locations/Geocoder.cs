// Stand-in for the Android platform (Mono.Android): android.location.Geocoder. The phone has no
// geocoding service, so a look-up fails as it does on such a phone.
using System.Collections.Generic;
using Android.Content;

namespace Android.Locations
{
    public partial class Geocoder : Java.Lang.Object
    {
        public Geocoder(Context context, Java.Util.Locale locale) { }

        public IList<Address> GetFromLocationName(string locationName, int maxResults)
        {
            throw new Java.IO.IOException("Service not Available");
        }
    }
}
