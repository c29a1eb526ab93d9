// Stand-in for the Android platform (Mono.Android): android.hardware.SensorEvent, a reading of a
// sensor.
using System.Collections.Generic;

namespace Android.Hardware
{
    public partial class SensorEvent : Java.Lang.Object
    {
        public SensorEvent(IList<float> values) { Values = values; }
        public IList<float> Values { get; private set; }
    }
}
