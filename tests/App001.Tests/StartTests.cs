/*
 * Checks where the app lands when it starts: the terms screen on a fresh data folder, brand
 * selection once the terms are stored, and a storage permission request on the home screen.
 */
using System.Collections.Generic;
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
            // Agreeing on one Device stores the acceptance in the folder; a second Device on it
            // stands for a later start.
            Phone.Start(dir).Run("tap btnAgreeAppInfo");

            Assert.StartsWith("[SetupBrandSelection]", Phone.Start(dir).Run("show"));
        }

        [Fact]
        public void AgreeingAfterLeavingAndReturningOpensBrandSelectionOnce()
        {
            // No network, so the return runs no version check.
            var device = Phone.Start(Phone.NewDataDir(), new Dictionary<string, string> { ["ARC_NETWORK"] = "off" });

            // The app is sent home and brought back before Agree; back must then reach the
            // device's home screen, so brand selection opened only once.
            Assert.StartsWith("[SetupBrandSelection]", device.Run("home", "return", "tap btnAgreeAppInfo"));
            Assert.StartsWith("[home screen]", device.Run("back"));
        }

        [Fact]
        public void HomeAfterTheRatingWasAnsweredStillAsksForStorage()
        {
            Phone.AtHome(1, out var dir);
            // "No thanks" was chosen in an earlier run, so no rating popup comes.
            using (var db = MoreTests.Database(dir))
                db.Execute("UPDATE ApplicationConfiguration SET RateTheAppState = ?", 2);

            // After a restart the storage request appears on the home screen; its denial shows in
            // the screen text after a trip to More and back.
            var screen = Phone.Start(dir).Run("permission deny android.permission.READ_EXTERNAL_STORAGE", "tap imgMoreMenu", "back");
            Assert.StartsWith("[HomeScreenActivity]", screen);
            Assert.Contains("permission: android.permission.READ_EXTERNAL_STORAGE denied", screen);
        }
    }
}
