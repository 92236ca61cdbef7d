/*
 * Exercises the end-of-life features. The version check sends app details through CoreDevice's
 * Fetcher and stores the parsed reply in the settings. The alert page follows a timing rule, and
 * migration data is exported to the in-memory file service. Reply is a JSON answer whose HTML
 * message holds links and spans tagged by platform or button, so a single check shows which parts
 * become settings and which stay in the message text.
 */
using System;
using ARC.Core;
using ARC.Core.BusinessLayer.EndOfLife;
using ARC.Core.BusinessLayer.EndOfLife.Model;
using Newtonsoft.Json;
using Xunit;

namespace Core.Tests
{
    public class VersionAndExportTests
    {
        const string Reply = "{\"isalert\":true,\"islock\":false,\"message_title\":\"Update\",\"interval\":2,\"message_text\":\"<div><p>Outdated.</p>"
            + "<a data-os=\\\"android\\\" href=\\\"https://store.example/app\\\">Install</a><a data-os=\\\"ios\\\" href=\\\"https://ios.example/app\\\">Get</a>"
            + "<a data-button=\\\"website\\\" href=\\\"https://site.example/details\\\">More details</a><span data-button=\\\"remind\\\">Later</span>"
            + "<span data-os=\\\"ios\\\">iOS only</span><span data-os=\\\"android\\\">Android only</span></div>\"}";

        static void Check()
        {
            // Every field of the info feeds the request URI. The space in UsedPhone appears as an
            // underscore in the query.
            VersionCheckManager.Instance.CheckforOldVersion(new VersionCheckInfo
            {
                AppType = "RCApps_ARC", AppVersion = "1.2.3", AppLanguage = "en", UsedPhone = "Maker Model 7", UsedOS = "a14", AppBrand = "Siemens"
            });
        }

        [Fact]
        public void VersionReplyIsStoredInTheSettings()
        {
            CoreDevice.VersionReply = Reply;
            Check();

            // The expected address shows how the request is built: a fixed base followed by
            // version, app, brand, language, phone and OS as query parameters.
            Assert.Equal("https://mobileapps.example/redirect/backend/blue/v26?pw=<PASSWORD>&v=1.2.3&app=RCApps_ARC&brand=Siemens&lang=en&phone=Maker_Model_7&os=a14",
                CoreDevice.VersionRequest.OriginalString);
            var settings = ConfigurationManager.Instance;
            Assert.True(settings.IsAlert);
            Assert.False(settings.IsLock);
            Assert.Equal("Update", settings.MessageTitle);
            Assert.Equal(2, settings.AlertInterval);
            // The android-tagged link supplies the store address and install title, while the
            // website link and the remind span supply their own address and titles.
            Assert.Equal("https://store.example/app", settings.StoreURL);
            Assert.Equal("Install", settings.DownloadInstallButtonTitle);
            Assert.Equal("https://site.example/details", settings.EolAppDetailsURL);
            Assert.Equal("More details", settings.EolAppDetailsButtonTitle);
            Assert.Equal("Later", settings.RemindLaterButtonTitle);
            // The stored message keeps the android-tagged text and drops the iOS-only span and
            // every link.
            Assert.Contains("Outdated.", settings.MessageText);
            Assert.Contains("Android only", settings.MessageText);
            Assert.DoesNotContain("iOS only", settings.MessageText);
            Assert.DoesNotContain("href", settings.MessageText);

            // An error reply leaves the stored answer as it was.
            CoreDevice.VersionReply = "{\"error\":\"unknown app\"}";
            Check();
            Assert.True(settings.IsAlert);
            Assert.Equal("Update", settings.MessageTitle);
        }

        [Fact]
        public void AlertPageShowsWhenNeverShownAndThenOnlyAfterTheIntervalFromNoon()
        {
            var settings = ConfigurationManager.Instance;
            // With an interval of 2, a page never shown before (default date) is shown, and one
            // shown a day ago is not.
            settings.AlertInterval = 2;
            settings.LastShownDateTime = default(DateTime);
            Assert.True(VersionCheckManager.Instance.ShowAlertPage());

            settings.LastShownDateTime = DateTime.Now.AddDays(-1);
            Assert.False(VersionCheckManager.Instance.ShowAlertPage());

            // Three days exceeds the interval, yet the page shows only when the current hour is 12
            // or later, and showing it stamps LastShownDateTime with today. Before noon, both
            // assertions expect false.
            settings.LastShownDateTime = DateTime.Now.AddDays(-3);
            var afterNoon = DateTime.Now.Hour >= 12;
            Assert.Equal(afterNoon, VersionCheckManager.Instance.ShowAlertPage());
            Assert.Equal(afterNoon, settings.LastShownDateTime.Date == DateTime.Now.Date);
        }

        [Fact]
        public void ExportWritesTheMigrationDataWhenPairedAndNullOtherwise()
        {
            var settings = ConfigurationManager.Instance;
            // The exported content comes from the Migrator double, which reads Language and
            // PairingAdress from these settings.
            settings.IsPaired = true;
            settings.PairingAdress = 0x21;
            settings.Language = "fr";

            new AppMigrationService().ExportMigrationData();

            var data = JsonConvert.DeserializeObject<MigrationData>(CoreDevice.ExportFile.Content);
            Assert.Equal("fr", data.LanguageLocale);
            // PairingAdress 0x21 is written in decimal, so it becomes "33".
            Assert.Equal("33", data.AcousticAddressLeft);

            settings.IsPaired = false;
            new AppMigrationService().ExportMigrationData();
            // Without pairing, the file still exists and holds the literal text NULL rather than a
            // null Content.
            Assert.Equal("NULL", CoreDevice.ExportFile.Content);
        }
    }
}
