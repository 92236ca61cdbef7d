/*
 * Runs the app against a local version server and checks the lock, end-of-life and export screens
 * that its answers lead to. The tests set each answer by rewriting the server's rules file.
 * VersionServerFixture starts the server once per test class and reads its address from the
 * server's output. Each VersionTests instance points the app at the server through a process
 * environment variable and restores the old value when disposed, which is why the class belongs to
 * the Background collection. Data-link tests start the splash with a custom URI and read the
 * export file on the emulated sdcard.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;
using Xunit;

namespace App001.Tests
{
    /// <summary>
    /// Tests that send the app to the background and back; the version check reads its address
    /// from the process environment, so they do not run in parallel.
    /// </summary>
    [CollectionDefinition("Background")]
    public class BackgroundCollection
    {
    }

    /// <summary>
    /// The version server on a free loopback port, answering from a rules file the tests write.
    /// </summary>
    public sealed class VersionServerFixture : IDisposable
    {
        readonly Process _server = new Process();
        /// <summary>
        /// The rules file sits in a fresh temp folder of its own.
        /// </summary>
        public readonly string Rules = Path.Combine(Phone.NewDataDir(), "rules.json");
        public readonly string Address;

        public VersionServerFixture()
        {
            File.WriteAllText(Rules, "{\"rules\":[]}");
            // Finds the stub's build output by swapping the test project's folder for the stub's
            // in the base path, so both must build to parallel layouts.
            var bin = AppContext.BaseDirectory.Replace(Path.Combine("tests", "App001.Tests"), Path.Combine("stubs", "VersionServer"));
            _server.StartInfo = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            // Port 0 lets the operating system pick a free port; the server must then print the
            // port it got.
            foreach (var arg in new[] { Path.Combine(bin, "VersionServer.dll"), "--urls", "http://127.0.0.1:0", "--rules", Rules })
                _server.StartInfo.ArgumentList.Add(arg);
            var listening = new TaskCompletionSource<string>();
            const string prefix = "Version server listening on ";
            // Output arrives on another thread; the first line with the prefix gives the address,
            // the first of a comma-separated list, and TrySetResult ignores any later line.
            _server.OutputDataReceived += (s, e) =>
            {
                if (e.Data != null && e.Data.StartsWith(prefix))
                    listening.TrySetResult(e.Data.Substring(prefix.Length).Split(',')[0]);
            };
            _server.Start();
            _server.BeginOutputReadLine();
            // Waits at most 30 seconds for that line.
            if (!listening.Task.Wait(30000))
                throw new InvalidOperationException("the version server did not start");
            Address = listening.Task.Result;
            // A port of 0 means the real port was never printed.
            if (new Uri(Address).Port == 0)
                throw new InvalidOperationException("the version server printed no port: " + Address);
        }

        public void Dispose()
        {
            // The server runs until killed, so this stops it once the class's tests are done.
            _server.Kill();
            _server.Dispose();
        }
    }

    /// <summary>
    /// xUnit builds a new instance for each test, so the constructor and Dispose wrap every test,
    /// while the fixture is shared.
    /// </summary>
    [Collection("Background")]
    public class VersionTests : IClassFixture<VersionServerFixture>, IDisposable
    {
        /// <summary>
        /// Answer HTML holding an Android store link, a website link and a remind-later span, which
        /// the screens turn into buttons.
        /// </summary>
        const string Message = "<div><p>This app is outdated.</p><a data-os=\"android\" href=\"https://store.example/arc\">Install</a>"
            + "<a data-button=\"website\" href=\"https://arc.example/details\">More details</a><span data-button=\"remind\">Later</span></div>";
        /// <summary>
        /// Starting the splash with this custom-scheme link makes the app export its data.
        /// </summary>
        const string Link = "start SplashActivity connexxsmartremote://x";
        readonly VersionServerFixture _server;
        /// <summary>
        /// The value the variable had before any test ran; Dispose puts it back.
        /// </summary>
        readonly string _uri = Environment.GetEnvironmentVariable("ARC_VERSION_CHECK_URI");

        public VersionTests(VersionServerFixture server)
        {
            _server = server;
            Environment.SetEnvironmentVariable("ARC_VERSION_CHECK_URI", server.Address + "/redirect/backend/blue/v26");
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ARC_VERSION_CHECK_URI", _uri);
        }

        /// <summary>
        /// Replaces the server's rules with a single rule; the anonymous type's property names
        /// become the JSON keys.
        /// </summary>
        void Answer(bool islock, bool isalert, int interval)
        {
            var rule = new { islock, isalert, interval, message_title = "New version", message_text = Message };
            File.WriteAllText(_server.Rules, JsonSerializer.Serialize(new { rules = new[] { rule } }));
        }

        static string Exported(string dataDir) => File.ReadAllText(Path.Combine(dataDir, "sdcard", "Taltalin", "MigrationData.txt"));

        [Fact]
        public void LockAnswerWinsOverAlertLocksOnReturnAndAPlainAnswerUnlocks()
        {
            var dir = Phone.NewDataDir();
            var device = Phone.Start(dir);
            device.Run("tap btnAgreeAppInfo");
            // Both islock and isalert are set, and the lock must win.
            Answer(true, true, 1);

            // The check runs when the app comes back from the background.
            var screen = device.Run("home", "return");
            Assert.StartsWith("[LockActivity]", screen);
            Assert.Contains("TextView #toolbar_title \"New version\"", screen);
            Assert.Contains("WebView #webviewLockMessage \"This app is outdated.\"", screen);
            Assert.Contains("external: android.intent.action.VIEW https://arc.example/details", device.Run("tap btn_more_details"));
            device.Run("back");
            Assert.Contains("external: android.intent.action.VIEW https://store.example/arc", device.Run("tap btn_download_installration"));
            // Not paired: the export writes NULL.
            Assert.Equal("NULL", Exported(dir));

            device.Run("back");
            // A rule with neither flag lets the next return go on to brand selection.
            Answer(false, false, 0);
            Assert.StartsWith("[SetupBrandSelection]", device.Run("home", "return"));
        }

        [Fact]
        public void AlertShowsTheEndOfLifeScreenNoMoreOftenThanTheInterval()
        {
            var dir = Phone.NewDataDir();
            var device = Phone.Start(dir);
            device.Run("tap btnAgreeAppInfo");
            Answer(false, true, 1);

            var screen = device.Run("home", "return");
            Assert.StartsWith("[EndOfLifeActivity]", screen);
            Assert.Contains("TextView #toolbar_title \"New version\"", screen);
            Assert.Contains("WebView #webView \"This app is outdated.\"", screen);
            Assert.Contains("Button #Button_MoreDetails \"More details\"", screen);
            Assert.Contains("Button #Button_RemindMeLater \"Later\"", screen);
            Assert.Contains("external: android.intent.action.VIEW https://store.example/arc", device.Run("tap Button_TakeToWebstore"));

            device.Run("back");
            // A return right after closing falls within the interval and shows nothing.
            Assert.StartsWith("[SetupBrandSelection]", device.Run("back"));
            Assert.StartsWith("[SetupBrandSelection]", device.Run("home", "return"));

            // Due at a cold start (as never shown): the screen opens over the splash and stays until Later.
            using (var db = MoreTests.Database(dir))
                db.Execute("update ApplicationConfiguration set LastShownDateTime = '0001-01-01T00:00:00.000'");
            device = Phone.Start(dir);
            // "show" returns the first screen of the cold start.
            Assert.StartsWith("[EndOfLifeActivity]", device.Run("show"));
            Assert.StartsWith("[SetupBrandSelection]", device.Run("tap Button_RemindMeLater"));
        }

        [Fact]
        public void NoNetworkNoCheck()
        {
            var device = Phone.Start(Phone.NewDataDir(), new Dictionary<string, string> { ["ARC_NETWORK"] = "off" });
            device.Run("tap btnAgreeAppInfo");
            // Even a lock answer is ignored while the network is off.
            Answer(true, false, 0);

            Assert.StartsWith("[SetupBrandSelection]", device.Run("home", "return"));
        }

        [Fact]
        public void DataLinkExportsThePairedDataEncryptedAndTellsWhenItFails()
        {
            var device = Phone.AtHome(1, out var dir);
            var file = Path.Combine(dir, "sdcard", "Taltalin", "MigrationData.txt");
            // A folder at the export file's path makes the write fail.
            Directory.CreateDirectory(file);

            var screen = device.Run(Link);
            // The same activity shows both outcomes; only the heading tells them apart.
            Assert.StartsWith("[ExportSuccessfulActivity]", screen);
            Assert.Contains("TextView #Text_Heading \"Export failed\"", screen);

            Directory.Delete(file);
            screen = device.Run(Link);
            Assert.Contains("TextView #Text_Heading \"Data exported\"", screen);
            // Paired data is exported as two Base64 parts joined by ';'.
            Assert.Matches("^[A-Za-z0-9+/]+=*;[A-Za-z0-9+/]+=*$", Exported(dir));
            // Started again from the launcher, the app goes on past the splash.
            Assert.StartsWith("[HomeScreenActivity]", device.Run("start SplashActivity"));
        }

        [Fact]
        public void DataLinkWithStorageDeniedAsksForTheSettingsAndExportsAfterwards()
        {
            var dir = Phone.NewDataDir();
            var device = Phone.Start(dir);
            device.Run("tap btnAgreeAppInfo", "permission deny android.permission.WRITE_EXTERNAL_STORAGE");

            var screen = device.Run(Link);
            Assert.StartsWith("[SplashActivity]", screen);
            Assert.Contains("Button \"Settings\"", screen);
            Assert.Contains("external: android.settings.APPLICATION_DETAILS_SETTINGS", device.Run("dialog Settings"));
            // Back from the settings still denied: the alert asks again, and its return is handled too.
            Assert.Contains("Button \"Settings\"", device.Run("back"));
            Assert.Contains("external: android.settings.APPLICATION_DETAILS_SETTINGS", device.Run("dialog Settings"));
            // Nothing is exported while the permission stays denied.
            Assert.False(File.Exists(Path.Combine(dir, "sdcard", "Taltalin", "MigrationData.txt")));

            device.Run("permission grant android.permission.WRITE_EXTERNAL_STORAGE");
            // Granted in settings, the return exports; the app is not paired, so the file holds
            // NULL.
            Assert.Contains("TextView #Text_Heading \"Data exported\"", device.Run("back"));
            Assert.Equal("NULL", Exported(dir));
        }
    }
}
