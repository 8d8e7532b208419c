using System.Globalization;
using System.Threading;
using LanriNia.Communicator.PluginUtilities.Compatibility;
using Xunit;

namespace Tests.PluginUtilities
{
    public class CompatibilityTests
    {
        [Fact]
        public void AVersion3ColourIsReadRedFirst()
        {
            var colour = V3ColorTranslator.FromHexRGB("12AB56");

            Assert.Equal(0x12, colour.R);
            Assert.Equal(0xAB, colour.G);
            Assert.Equal(0x56, colour.B);
        }

        [Fact]
        public void AVersion3NumberTakesTheDecimalSeparatorOfThisMachine()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("sv-SE");
                Assert.Equal("1.234,5", DigitsWithCommaConverter.CheckCommaInString("1.234.5"));
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                Assert.Equal("2.5", DigitsWithCommaConverter.CheckCommaInString("2,5"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
