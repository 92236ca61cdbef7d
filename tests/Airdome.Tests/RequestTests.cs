/*
 * Drives the airdome app against the process that the Server fixture runs. Each test logs in on a
 * fresh device, opens an airdome and one of its pages, sends UI commands through Device.Run and
 * checks the rendered screen text. Anything pushed by the server's hubs is awaited with
 * Server.Shows, which polls until the text appears. AvailabilityTests changes the airdome's state
 * with Server.Command and always sends "alive 1" in finally, because xUnit shares one fixture
 * process across all tests of a class and a silent or PLC-down state would leak into them.
 */
using System.Collections.Generic;
using System.Diagnostics;
using AndroidHost;
using Xunit;

namespace Airdome.Tests
{
    /// <summary>Settings and lighting: rows and tiles from the server, requests that lock the pages until the server's RequestDone.</summary>
    public class RequestTests : IClassFixture<Server>
    {
        /// <summary>
        /// The class-shared fixture, used here only to send state commands to the server process.
        /// </summary>
        readonly Server _server;

        public RequestTests(Server server) => _server = server;

        /// <summary>A first start: logs in, opens the airdome and then the page from the master menu.</summary>
        internal static Device Open(string airdome, string page, out string screen)
        {
            // LoggedIn starts with a new data folder, so every call begins as a first start with
            // nothing stored.
            var app = Server.LoggedIn();
            app.Run("tap " + airdome);
            app.Run("menu up");
            // The screen returned by this tap is the page as it first loads.
            screen = app.Run("tap " + page);
            return app;
        }

        [Fact]
        public void SettingsUpdateIsClampedPostedAndLocksThePageUntilRequestDone()
        {
            var app = Open("North Hall", "Settings", out var screen);
            Assert.Contains("Label \"Select normal (Celsius)\"", screen);
            Assert.Contains("SettingsEntry \"19\"", screen);
            Assert.Contains("CustomPicker \"Auto.\"", screen);

            // The page starts at 19. It reads back 25 after the refresh even though 30 was typed,
            // so the value is limited before it is posted.
            app.Run("type SettingsEntry[0] 30");
            // Index 2 of the first picker. After the refresh the picker reads Cutback where it
            // read Auto.
            app.Run("item CustomPicker[0] 2");
            screen = app.Run("tap Update");
            // The overlay is matched as the element right after the waiting button, so this proves
            // the page is covered while the request is pending.
            Assert.Contains("#submitButton \"Please wait for previous request to finish\"\n        StackLayout #overLay", screen);
            // RequestDone arrives over the hub in its own time, so this polls instead of reading
            // the tap's screen.
            screen = Server.Shows(app, "TextView \"Request successful\"");
            // The newline right after "Update" rules out a trailing " (disabled)" marker.
            Assert.Contains("#submitButton \"Update\"\n", screen);

            app.Run("dialog Dismiss");
            screen = app.Run("item settingsListView refresh");
            Assert.Contains("SettingsEntry \"25\"", screen);
            Assert.Contains("CustomPicker \"Cutback\"", screen);
        }

        [Fact]
        public void AnAirdomeWithoutHeatingOrLightsShowsPressureOnlyAndRefusesInvalidNumbers()
        {
            var app = Open("South Court", "Settings", out var screen);
            Assert.DoesNotContain("Celsius", screen);
            Assert.Contains("Label \"Select normal pressure (Pa)\"", screen);
            Assert.Contains("  ∞\r\\nmax", screen);

            // "2x0" holds a non-digit. Tapping the next entry leaves the first one, which shows
            // the error and keeps 240 instead of the typed text.
            app.Run("type SettingsEntry[0] 2x0");
            screen = app.Run("tap SettingsEntry[1]");
            Assert.Contains("TextView \"Invalid character\"", screen);
            Assert.Contains("SettingsEntry \"240\"", screen);

            app.Run("dialog OK");
            app.Run("menu up");
            // This airdome has no lights, so the lighting page shows only the notice.
            Assert.Contains("Label \"Not avaible at the moment\"", app.Run("tap Lighting"));
        }

        [Fact]
        public void SettingsChangedAtTheAirdomeReloadThePage()
        {
            var app = Open("North Hall", "Settings", out _);
            // The value changes on the server side with no tap on the device, so the open page
            // must reload by itself.
            _server.Command("set 1 PressureMax 450");
            Server.Shows(app, "SettingsEntry \"450\"");
        }

        [Fact]
        public void LightChosenAtItsBulbIsPostedAndLocksThePageUntilRequestDone()
        {
            var app = Open("North Hall", "Lighting", out var screen);
            // Each row pairs a label with a bulb image that shows its current state.
            Assert.Contains("Label \"Court A\"\n              Image src=ARC.Mobile.Images.lightbulb_on.png\n              Label \"Court B\"\n              Image src=ARC.Mobile.Images.lightbulb_off.png", screen);
            Assert.Contains("Label \"Entrance\"\n              Image src=ARC.Mobile.Images.lightbulb_on.png", screen);

            // Image[1] is Court B's bulb. Tapping it offers the three modes.
            Assert.Contains("dialog:\n  ListView\n    TextView \"Auto.\"\n    TextView \"Off\"\n    TextView \"On\"", app.Run("tap Image[1]"));
            app.Run("dialog On");
            screen = app.Run("tap Update");
            Assert.Contains("#saveButton \"Please wait for previous request to finish\"", screen);
            Server.Shows(app, "TextView \"Request successful\"");

            app.Run("dialog Dismiss");
            screen = app.Run("item Lights refresh");
            Assert.Contains("Label \"Court B\"\n              Image src=ARC.Mobile.Images.lightbulb_on.png", screen);
            Assert.Contains("#saveButton \"Update\"\n", screen);
        }

        [Fact]
        public void AnotherUsersRequestLocksTheSettingsUntilItIsDone()
        {
            var app = Open("North Hall", "Settings", out _);
            // A second device posts a lighting request. The first device's settings page never
            // posted, yet it locks and unlocks on that same RequestDone.
            Open("North Hall", "Lighting", out _).Run("tap Update");
            Server.Shows(app, "#submitButton \"Please wait for previous request to finish\"");
            Assert.Contains("#submitButton \"Update\"\n", Server.Shows(app, "TextView \"Request successful\""));
        }
    }

    /// <summary>The airdome's link to the server: what the pages show as it comes and goes.</summary>
    public class AvailabilityTests : IClassFixture<Server>
    {
        readonly Server _server;

        public AvailabilityTests(Server server) => _server = server;

        [Fact]
        public void ARequestTheAirdomeNeverCarriesOutFailsAndReloadsTheLights()
        {
            var app = RequestTests.Open("North Hall", "Lighting", out _);
            // From here the airdome does not carry out requests, so the Off choice below never
            // takes effect.
            _server.Command("silent 1");
            try
            {
                app.Run("tap Image[0]");
                app.Run("dialog Off");
                app.Run("tap Update");
                // After the failure the lights reload, and Court A is back to on although Off was
                // chosen.
                var screen = Server.Shows(app, "TextView \"Request failed\"");
                Assert.Contains("Label \"Court A\"\n              Image src=ARC.Mobile.Images.lightbulb_on.png", screen);
                Assert.Contains("#saveButton \"Update\"\n", screen);
            }
            finally
            {
                // Restored even when an assertion fails, so later tests in the class see a live
                // airdome.
                _server.Command("alive 1");
            }
        }

        [Fact]
        public void PlcUnavailableDisablesUpdateAndLocksSettingsLoadedMeanwhile()
        {
            var app = RequestTests.Open("North Hall", "Settings", out _);
            try
            {
                _server.Command("plc 1");
                Server.Shows(app, "#submitButton \"PLC unavailable at the moment. Please wait.\" (disabled)");
                // Once the airdome is alive again, the button returns to Update without any tap.
                _server.Command("alive 1");
                Server.Shows(app, "#submitButton \"Update\"\n");

                _server.Command("plc 1");
                app.Run("menu up");
                // A settings page opened while the PLC is down starts locked and disabled, with
                // the overlay shown.
                Assert.Contains("#submitButton \"Please wait for previous request to finish\" (disabled)\n        StackLayout #overLay", app.Run("tap Settings"));
            }
            finally
            {
                _server.Command("alive 1");
            }
        }

        [Fact]
        public void AnAirdomeSilentForThreeMinutesIsHalfDeadForFiveDeadUntilItIsAliveAgain()
        {
            // The second argument sets how long the airdome has been silent. 4 falls between the
            // three- and five-minute marks, and 6 below lies past five.
            _server.Command("silent 1 4");
            try
            {
                var app = RequestTests.Open("North Hall", "Status", out var screen);
                Assert.Contains("#UpdateStatusButton \"Half dead\" (disabled)", screen);
                _server.Command("silent 1 6");
                app.Run("menu up");
                Assert.Contains("#UpdateStatusButton \"Dead\" (disabled)", app.Run("tap Status"));
                _server.Command("alive 1");
                // Alive again, the status page refreshes by itself, so this polls.
                Server.Shows(app, "#UpdateStatusButton \"Status refreshed!\"\n");
            }
            finally
            {
                _server.Command("alive 1");
            }
        }
    }
}
