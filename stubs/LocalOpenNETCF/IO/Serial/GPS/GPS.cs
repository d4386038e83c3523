// Stand-in for LocalOpenNETCF.IO.Serial.GPS (OpenNETCF's NMEA GPS classes): only the members the program uses.
namespace LocalOpenNETCF.IO.Serial.GPS
{
    /// <summary>
    /// The state of a GPS reading.
    /// </summary>
    public enum StatusType
    {
        NotSet,
        OK,
        Warning
    }

    /// <summary>
    /// The GPS receiver object; the program reads positions through the native GPS driver and keeps only the
    /// trace switch here.
    /// </summary>
    public class GPS
    {
        private bool m_TraceOn = false;

        /// <summary>
        /// Whether the NMEA traffic is traced.
        /// </summary>
        public bool TraceOn
        {
            get
            {
                return m_TraceOn;
            }
            set
            {
                m_TraceOn = value;
            }
        }
    }

    /// <summary>
    /// Unit conversions.
    /// </summary>
    public static class Misc
    {
        /// <summary>
        /// One knot is 1.852 km/h.
        /// </summary>
        public static decimal KnotsToKph(decimal Knots)
        {
            return Knots * 1.852m;
        }
    }
}
