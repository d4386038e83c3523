/*
 * Looks up a known key's English text and shows that an unknown key yields a single space.
 */
using ZenriTix.OBTATIX.FenteNor.Localization;
using Xunit;

namespace FenteNor.Tests
{
    public class LocalizationTests
    {
        [Fact]
        public void EnglishTextComesFromTheTableAndUnknownKeysGiveASpace()
        {
            Assert.Equal("km/h", LocalizerNT.Localize(LocalizationStringNT.UNITS_SPEED_KILOMETERS_PER_HOUR, "en-US"));
            Assert.Equal(" ", LocalizerNT.Localize("NO_SUCH_KEY", "en-US"));
        }
    }
}
