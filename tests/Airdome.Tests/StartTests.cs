/*
 * Checks what the app shows on a fresh start and how it handles a push message. Each test starts
 * its own device with a new data folder through Server.Start. The fixture's environment variable
 * points the app at the server. One test swaps it for an address with no server and restores it in
 * finally, because the variable is process-wide and later starts read it.
 */
using System;
using System.Collections.Generic;
using AndroidHost;
using Xunit;

namespace Airdome.Tests
{
    public class StartTests : IClassFixture<Server>
    {
        [Fact]
        public void FirstStartShowsTheLoginPageOverTheAirdomeList()
        {
            var screen = Server.Start().Run("show");

            Assert.StartsWith("[MainActivity]", screen);
            // The login page is shown modally over the navigation page that holds the airdome
            // list.
            Assert.Contains("  ColoredNavigationPage\n    SynolinPage\n      ListView #SynolinListView\n", screen);
            Assert.Contains("  modal:\n    LoginPage \"Login\"\n", screen);
            Assert.Contains("CustomButton #LoginButton \"Submit\"", screen);
            Assert.DoesNotContain("crash:", screen);
        }

        [Fact]
        public void StartWithTheServiceUnreachableShowsTheLoginPage()
        {
            var address = Environment.GetEnvironmentVariable("ARC_SERVICE_BASE_URI");
            // An address where no server is expected. The app must still start and offer the
            // login.
            Environment.SetEnvironmentVariable("ARC_SERVICE_BASE_URI", "http://127.0.0.1:1/");
            try
            {
                var screen = Server.Start().Run("show");

                Assert.DoesNotContain("crash:", screen);
                Assert.Contains("  modal:\n    LoginPage \"Login\"\n", screen);
            }
            finally
            {
                Environment.SetEnvironmentVariable("ARC_SERVICE_BASE_URI", address);
            }
        }

        [Fact]
        public void PushMessageShowsANotificationThatOpensTheApp()
        {
            var app = Server.Start();
            // The quoted words become the notification title and the rest becomes its text.
            var screen = app.Run("push \"Pressure low\" North Hall lost pressure");

            Assert.Contains("notification: #0 \"Pressure low\" \"North Hall lost pressure\" (icon ARCTransparentBackground)", screen);
            Assert.Contains("  notification \"Pressure low\"", app.Run("home"));
            // Tapping the notification by its title brings the main activity back.
            Assert.StartsWith("[MainActivity]", app.Run("tap Pressure low"));
        }
    }
}
