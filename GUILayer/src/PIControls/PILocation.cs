using Android.App;
using Android.Content;
using Android.Util;
using Android.Widget;
using Android.Locations;

namespace GUILayer.PIControls
	{
	/// <summary>
	/// This class wraps the standard device location structure. It is only a copy of all of its values
	/// </summary>
	public class PILocation
		{
        #region Ctors

        /// <summary>
        /// Creates a new instance and copies the location values into its properties.
        /// </summary>
        /// <param name="loc">An instance of aandroid Location structure, containing a device location (that is, longitude and latitude, among other).</param>
		internal PILocation (Location loc)
			{
			// Only altitude, latitude and longitude are copied; the snapshot does not follow later
			// changes to the source Location, and other Location fields are dropped.
			pr8Altitude = loc.Altitude;
			pr8Latitude = loc.Latitude;
			pr8Longitude = loc.Longitude;
			}
		#endregion
        #region Public properties

        /// <summary>
        /// Gets the device's location altitude as a double.
        /// </summary>
        public double pr8Altitude
            {
            // Setters stay private so callers cannot alter a captured position.
            get;
            private set;
            }

        /// <summary>
        /// Gets the device's location longitude as a double.
        /// </summary>
		public double pr8Longitude
			{
			get;
			private set;
			}

        /// <summary>
        /// Gets the device's location latitude as a double.
        /// </summary>
        public double pr8Latitude
			{
			get;
			private set;
			}
		#endregion
		}
	}
