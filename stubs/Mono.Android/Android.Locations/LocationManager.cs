// Stand-in for the Android platform (Mono.Android): android.location.LocationManager. Its providers
// are "gps" (fine, high power) and "network" (coarse, low power). The launcher's "gps LAT LON" is a
// fix of the gps provider (5 m): it goes, on the UI thread, to every listener registered for gps.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Android.OS;
using Android.Runtime;

namespace Android.Locations
{
    public partial class LocationManager : Java.Lang.Object
    {
        public const string GpsProvider = "gps";
        public const string NetworkProvider = "network";
        public const string PassiveProvider = "passive";

        readonly List<KeyValuePair<string, ILocationListener>> m_listeners = new List<KeyValuePair<string, ILocationListener>>();

        LocationManager() { DeviceFeeds.Register("gps", Fix); }

        bool Fix(string[] args)
        {
            if (args.Length < 2) return false;
            var location = new Location(GpsProvider)
            {
                Latitude = double.Parse(args[0], CultureInfo.InvariantCulture),
                Longitude = double.Parse(args[1], CultureInfo.InvariantCulture),
                Accuracy = 5f,
                Time = Java.Lang.JavaSystem.CurrentTimeMillis(),
            };
            List<ILocationListener> listeners;
            lock (m_listeners) listeners = m_listeners.Where(l => l.Key == GpsProvider || l.Key == PassiveProvider).Select(l => l.Value).ToList();
            foreach (var l in listeners) MainThread.Post(() => l.OnLocationChanged(location));
            return true;
        }

        /// <summary>The providers that meet the criteria.</summary>
        public IList<string> GetProviders(Criteria criteria, bool enabledOnly)
        {
            var providers = new List<string>();
            if (criteria.PowerRequirement != Power.Low) providers.Add(GpsProvider);
            if (criteria.Accuracy != Accuracy.Fine) providers.Add(NetworkProvider);
            return providers;
        }

        public string GetBestProvider(Criteria criteria, bool enabledOnly) { return GetProviders(criteria, enabledOnly).FirstOrDefault(); }

        public void RequestLocationUpdates(string provider, long minTime, float minDistance, ILocationListener listener)
        {
            if (provider != GpsProvider && provider != NetworkProvider && provider != PassiveProvider)
                throw new Java.Lang.IllegalArgumentException("provider doesn't exist: " + provider);
            lock (m_listeners) m_listeners.Add(new KeyValuePair<string, ILocationListener>(provider, listener));
        }
    }
}
