using Xunit;

namespace App001.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartShowsTheTermsAndAgreeingOpensBrandSelection()
        {
            var device = Phone.Start(Phone.NewDataDir());

            var screen = device.Run("show");
            Assert.StartsWith("[AppInfoActivity]", screen);
            Assert.Contains("Button #btnAgreeAppInfo \"Agree\"", screen);

            Assert.StartsWith("[SetupBrandSelection]", device.Run("tap btnAgreeAppInfo"));
        }

        [Fact]
        public void LaterStartWithTermsAcceptedGoesStraightToBrandSelection()
        {
            var dir = Phone.NewDataDir();
            Phone.Start(dir).Run("tap btnAgreeAppInfo");

            Assert.StartsWith("[SetupBrandSelection]", Phone.Start(dir).Run("show"));
        }
    }
}
