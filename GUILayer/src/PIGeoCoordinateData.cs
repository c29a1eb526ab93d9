namespace GUILayer
{
    /// <summary>
    /// One geo position with its accuracy and provider; latitude and longitude are doubles despite
    /// the ps prefix.
    /// </summary>
    public class PIGeoCoordinateData
    {
        /// <summary>
        /// longitude
        /// </summary>
        public double psLongitude { get; set; }
        /// <summary>
        /// latitude
        /// </summary>
        public double psLatitude { get; set; }
        public string psSite { get; set; }
        public float pfAccuracy { get; set; }
        public int piProviderType { get; set; }
        public PIGeoCoordinateData()
        {
        }
    }
}
