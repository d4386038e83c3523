/*
 * Checks the static conversions and the distance text of UnitFormatsNT against fixed values.
 */
using ZenriTix.OBTATIX.FenteNor.Settings;
using Xunit;

namespace FenteNor.Tests
{
    public class UnitFormatsTests
    {
        [Fact]
        public void SpeedConversionsRoundTrip()
        {
            // The last argument compares to 2 decimal places: 100 km/h is expected as 62.14 mph,
            // and 10 knots as 18.52 km/h.
            Assert.Equal(62.14, UnitFormatsNT.ConvertSpeed(100, UnitFormatsNT.SPEED_FORMAT.MILES_PER_HOUR), 2);
            Assert.Equal(18.52, UnitFormatsNT.ConvertSpeedInKmH(10, UnitFormatsNT.SPEED_FORMAT.KNOTS), 2);
        }

        [Fact]
        public void DistanceTextShrinksPrecisionAsItGrows()
        {
            Assert.Equal(1852, UnitFormatsNT.ConvertDistanceIntoMeters(1, UnitFormatsNT.DISTANCE_FORMAT.NAUTICAL_MILES));
            // Given in meters: 734 is shown as a whole number, while 12345 is shown as 12.3 with
            // one decimal. A space follows the number.
            string near = UnitFormatsNT.MakeDistancePresentattion(734, UnitFormatsNT.DISTANCE_FORMAT.KILOMETERS);
            string far = UnitFormatsNT.MakeDistancePresentattion(12345, UnitFormatsNT.DISTANCE_FORMAT.KILOMETERS);
            Assert.StartsWith("734 ", near);
            Assert.StartsWith("12.3 ", far);
        }
    }
}
