/*
 * Drives the app through the More screen and its settings on devices prepared by Phone, and reads
 * each result from the screen text that Device.Run returns. Where a setting must persist, the test
 * also checks the app's SQLite database or a new Device on the same data folder. Tones.AssertSent
 * checks the control tones that sound-balance and battery commands send, and Peak measures how
 * loud a played WAV is. MoreInfoTests reuses MoreTests.Database to write launch counts and
 * rate-popup state into ApplicationConfiguration before each restart.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using AndroidHost;
using Common.Core;
using SQLite;
using Xunit;

namespace App001.Tests
{
    /// <summary>
    /// The More screen and the settings it opens: rows, sound balance, usage statistics, battery,
    /// broadcast level, performance level and language.
    /// </summary>
    public class MoreTests
    {
        [Fact]
        public void MoreScreenRowsOpenTheirScreensAndTheSoundBalanceIsSent()
        {
            // Manual setup with one program on the first sub-brand; unlike the QR setup in the
            // battery test, it leaves no Battery status row.
            var device = Phone.AtHome(1, out var dir);
            var screen = device.Run("tap imgMoreMenu");
            Assert.DoesNotContain("Battery status", screen);
            // The screen dump puts a row's value on the next line, indented eight spaces, so this
            // matches the Version label and its value together.
            Assert.Contains("\"Version\"\n        TextView #textview_item_value \"1.0.0.0\"", screen);

            // Each pair is a row label and the activity its tap must open; the screen text starts
            // with that activity's name in brackets.
            var rows = new[] { ("Sound settings", "SoundSettingsActivity"), ("Set up again", "SetupBrandSelection"),
                ("Advanced settings", "AdvanceSettingsActivity"), ("Language", "LanguageSelectList"), ("Help", "HelpActivity"),
                ("Legal information", "ImprintScreen") };
            foreach (var (row, activity) in rows)
            {
                Assert.StartsWith("[" + activity + "]", device.Run("tap " + row));
                // Back must return to the More screen every time, so each row is tapped from the
                // same place.
                Assert.StartsWith("[MoreScreenActivity]", device.Run("back"));
            }
            // Rate the app leaves the app with a VIEW intent to the store page rather than opening
            // an activity.
            Assert.Contains("external: android.intent.action.VIEW market://details?id=com.siemens.hearing.arc.androidapp", device.Run("tap Rate the app"));
            device.Run("back");
            // The first sub-brand is offered the other performance levels only.
            screen = device.Run("tap Advanced settings");
            Assert.DoesNotContain("level 5", screen);
            Assert.Contains("\"Other performance levels\"", screen);
            device.Run("back");

            // The first change shows the sound-balance alert; its OK blocks it from then on.
            screen = device.Run("seek seekbar_soundbalance 3");
            // The alert is open, yet the seek has already been sent as a control tone.
            Assert.Contains("#btnOK", screen);
            Tones.AssertSent(screen, Tones.Control(dir, 43));
            // Closed with back, the alert shows again on a More screen opened later.
            Assert.Contains("#btnOK", device.Run("back", "back", "tap imgMoreMenu", "seek seekbar_soundbalance 3"));
            // Only OK stores the choice; after it, no later seek opens the dialog.
            device.Run("dialog btnOK");
            screen = device.Run("seek seekbar_soundbalance 9");
            // Any open dialog would put "dialog:" into the screen text.
            Assert.DoesNotContain("dialog:", screen);
            Tones.AssertSent(screen, Tones.Control(dir, 33));

            Assert.Contains("#toggle_button \"\" [off]", device.Run("check toggle_button"));
            // The toggle reads off right after the check and again after the More screen is
            // reopened.
            Assert.Contains("#toggle_button \"\" [off]", device.Run("back", "tap imgMoreMenu"));
        }

        [Fact]
        public void BatteryButtonsAskTheAidsOfTheQrSetup()
        {
            // QR setup from a two-aid picture, which adds the Battery status row.
            var device = Phone.AtHomeFromQr("qr-binaural.png", out var dir);
            var screen = device.Run("tap imgMoreMenu", "tap Battery status");
            // With two aids the screen offers left and right buttons instead of the single check
            // button.
            Assert.DoesNotContain("#battery_status_check", screen);
            // Left and right send distinct controls, so swapping the two would fail one of these
            // asserts.
            Tones.AssertSent(device.Run("tap battery_status_left"), Tones.Control(dir, 128));
            Tones.AssertSent(device.Run("tap battery_status_right"), Tones.Control(dir, 129));
            // With a headset plugged in, the battery request is refused with a dialog and no sound
            // is played.
            screen = device.Run("headset on", "tap battery_status_left");
            Assert.Contains("dialog:", screen);
            Assert.DoesNotContain("sound:", screen);

            // One aid, on the right, without sound control: no sound balance, one check button.
            device = Phone.AtHomeFromQr("qr-monaural.png", out dir);
            screen = device.Run("tap imgMoreMenu");
            Assert.DoesNotContain("#seekbar_soundbalance", screen);
            screen = device.Run("tap Battery status");
            Assert.DoesNotContain("#battery_status_left", screen);
            // The single check button sends the same control as the right button of the two-aid
            // setup.
            Tones.AssertSent(device.Run("tap battery_status_check"), Tones.Control(dir, 129));
        }

        [Fact]
        public void BroadcastLevelSetsTheLevelOfLaterTonesAlsoAfterARestart()
        {
            var device = Phone.AtHome(1, out var dir);
            device.Run("tap imgMoreMenu", "tap Sound settings");
            // Sound settings lists the broadcast levels in listViewLang; item 2 is chosen before
            // the seek, so the tone the seek triggers plays at that level.
            var high = Peak(device.Run("item listViewLang 2", "seek seekbar_soundbalance 3"));
            // The first seek raised the sound-balance alert, so OK closes it before Sound settings
            // is reopened.
            device.Run("dialog btnOK", "tap Sound settings");
            // A different seek position is used so that a fresh tone is played.
            var low = Peak(device.Run("item listViewLang 0", "seek seekbar_soundbalance 4"));
            // Level 2 must be more than three times as loud as level 0: peaks of 12000 and 3000
            // pass, 9000 and 3000 fail, and the message shows both peaks.
            Assert.True(high > 3 * low, high + " vs " + low);

            // A new Device on the same folder stands for a restart; the stored level must give
            // exactly the same peak, and no alert comes because OK was stored.
            device = Phone.Start(dir);
            Assert.Equal(low, Peak(device.Run("tap imgMoreMenu", "seek seekbar_soundbalance 5")));
        }

        [Fact]
        public void PerformanceLevelIsReturnedToTheSetupAndStoredFromTheSettings()
        {
            // Second sub-brand, manual setup with one program, then the advanced step of
            // SetupFinish, which lists performance levels.
            var device = Phone.Start(Phone.NewDataDir());
            var screen = device.Run("tap btnAgreeAppInfo", "tap button_second_sub_brand", "tap buttonScanWithoutBarcode",
                "tap buttonSetupStartSetup", "tap buttonSetupSoundTestYes", "tap btn_setup_program_usage_no", "tap btn_setup_finish_advance");
            Assert.Contains("\"Pilot performance level 7\"", screen);
            Assert.StartsWith("[SetupFinish]", device.Run("item PerformanceLevelListView 0"));

            screen = device.Run("tap btn_setup_finish", "tap imgMoreMenu", "tap Advanced settings");
            // The regex ties the tick image to the level 5 row, so item 0 chosen in setup was
            // stored as level 5.
            Assert.Matches("\"Pilot performance level 5\"\\s+ImageView #imageViewListItemLanguageSelectCheck src=tick_grey\n", screen);
            // Chosen from Advanced settings, a level returns to the More screen, and item 1 moves
            // the tick to level 7.
            Assert.StartsWith("[MoreScreenActivity]", device.Run("item PerformanceLevelListView 1"));
            Assert.Matches("\"Pilot performance level 7\"\\s+ImageView #imageViewListItemLanguageSelectCheck src=tick_grey\n", device.Run("tap Advanced settings"));
        }

        [Fact]
        public void ChosenLanguageIsStored()
        {
            var device = Phone.AtHome(1, out var dir);
            Assert.StartsWith("[MoreScreenActivity]", device.Run("tap imgMoreMenu", "tap Language", "item listview_language_select_list 1"));
            Assert.Matches("\"German\"\\s+ImageView #imageViewListItemLanguageSelectCheck", device.Run("tap Language"));
            // The query joins the language code and its list index, so "de 1" checks both at once.
            using (var db = Database(dir))
                Assert.Equal("de 1", db.ExecuteScalar<string>("SELECT Language || ' ' || LanguageIndex FROM ApplicationConfiguration"));
        }

        /// <summary>
        /// The app's SQLite file sits at files/ARC.db3 under the data folder; callers wrap each
        /// connection in using.
        /// </summary>
        internal static SQLiteConnection Database(string dataDir) => new SQLiteConnection(Path.Combine(dataDir, "files", "ARC.db3"));

        /// <summary>
        /// Takes the path after "sound: " in the screen text; with no such line the path is empty
        /// and File.ReadAllBytes throws, which fails the test.
        /// </summary>
        static byte[] Wav(string screen) => File.ReadAllBytes(Regex.Match(screen, @"sound: (\S+)").Groups[1].Value);

        static int Peak(string screen)
        {
            var wav = Wav(screen);
            int peak = 0;
            // Skips the 44-byte header of a canonical PCM WAV and steps over 16-bit samples; the i
            // + 1 bound drops an odd trailing byte.
            for (int i = 44; i + 1 < wav.Length; i += 2)
                peak = Math.Max(peak, Math.Abs((int)(short)(wav[i] | wav[i + 1] << 8)));
            return peak;
        }
    }

    /// <summary>
    /// Help, legal pages, contact mail, the rate-the-app popup and the screens nothing opens.
    /// </summary>
    public class MoreInfoTests
    {
        [Fact]
        public void HelpAndImprintListsOpenTheirPagesAndContactUsNeedsAnAccount()
        {
            var device = Phone.AtHome(1, out _);
            device.Run("tap imgMoreMenu", "tap Help");
            Assert.Contains("\"This app is a remote control for your hearing aids.\"", device.Run("item list 1"));
            Assert.Contains("\"Question 13\"", device.Run("back", "item list 2"));
            device.Run("back", "back", "tap Legal information");
            // Legal rows 1 to 3 open the corporate, privacy and terms pages, with back returning
            // to the list between them.
            Assert.Contains("\"Corporate information, line 1.\"", device.Run("item mainListView 1"));
            Assert.Contains("\"Data privacy, paragraph 1.\"", device.Run("back", "item mainListView 2"));
            Assert.Contains("\"Terms of use, paragraph 1.\"", device.Run("back", "item mainListView 3"));

            // Help item 3 is Contact us; with no mail account on the device, sending shows a No
            // account dialog and starts nothing outside the app.
            var screen = device.Run("back", "back", "tap Help", "item list 3", "tap btnSendEmail");
            Assert.Contains("\"No account\"", screen);
            Assert.DoesNotContain("external:", screen);
            // OK on that dialog opens the system's add-account settings.
            Assert.Contains("external: android.settings.ADD_ACCOUNT_SETTINGS", device.Run("dialog OK"));
        }

        [Fact]
        public void ContactUsStartsTheMailWithThePrefilledFields()
        {
            // ARC_ACCOUNTS gives the device a mail account, so Contact us goes on to the mail
            // form.
            var device = Phone.AtHome(1, out _, new Dictionary<string, string> { ["ARC_ACCOUNTS"] = "me@mail.example" });
            var screen = device.Run("tap imgMoreMenu", "tap Help", "item list 3");
            Assert.Contains("#editTextTo \"support@arc.example\"", screen);
            Assert.Contains("#editTextSubject \"Contact us\"", screen);
            // The screen text shows the body's line breaks as backslash-n escapes.
            Assert.Contains("\\nDevice : Generic Android Host\\nOS version : Android 9\\nApp version : 1.0.0.0\\nUsage time : less than one day\\n", screen);

            // Two addresses typed with "; " between them reach the SEND intent as one
            // comma-separated EMAIL extra.
            screen = device.Run("type editTextTo a@x.example; b@y.example", "tap btnSendEmail");
            Assert.Matches("external: android.intent.action.SEND type=message/rfc822 EMAIL=a@x.example,b@y.example SUBJECT=Contact us TEXT=Please .*App version : 1.0.0.0", screen);
        }

        [Fact]
        public void RatePopupOnEveryTwentiethLaunchStoresTheAnswerAndYesOpensTheStore()
        {
            Phone.AtHome(1, out var dir);
            // The launch count is stored as if the app had been started 19, 39, 59 times since setup.
            Assert.DoesNotContain("external:", Relaunch(dir, 19, "dialog btnNotNow"));
            // Not now leaves the stored state at 0.
            Assert.Equal(0, State(dir));
            Assert.DoesNotContain("external:", Relaunch(dir, 39, "dialog btnNoThanks"));
            Assert.Equal(2, State(dir));
            // State 2 suppresses the popup on the 60th launch; "show" only returns the screen.
            Assert.DoesNotContain("dialog:", Relaunch(dir, 59, "show"));
            using (var db = MoreTests.Database(dir))
                db.Execute("UPDATE ApplicationConfiguration SET RateTheAppState = ?", 0);
            Assert.Contains("external: android.intent.action.VIEW market://details?id=com.siemens.hearing.arc.androidapp", Relaunch(dir, 79, "dialog btnYes"));
            Assert.Equal(1, State(dir));
        }

        [Fact]
        public void DeveloperScreenStoresTheGainAndTheFontDemoOpens()
        {
            var dir = Phone.NewDataDir();
            var device = Phone.Start(dir);
            Assert.Contains("\"Gain\"\n        TextView #textview_item_value \"2\"", device.Run("start DeveloperScreenActivity"));
            Assert.Contains("#textview_item_value \"1.2\"", device.Run("item list_view_info 0", "dialog 1.2", "dialog OK"));
            Assert.StartsWith("[FontDemoActivity]", device.Run("start FontDemoActivity"));

            // A new Device on the same folder still shows 1.2, so the gain was stored.
            Assert.Contains("#textview_item_value \"1.2\"", Phone.Start(dir).Run("start DeveloperScreenActivity"));
        }

        /// <summary>
        /// Writes the launch count first, because the new Device reads it at start; then runs one
        /// command on that Device.
        /// </summary>
        static string Relaunch(string dir, int launches, string command)
        {
            using (var db = MoreTests.Database(dir))
                db.Execute("UPDATE ApplicationConfiguration SET NumberOfAppLaunches = ?", launches);
            var screen = Phone.Start(dir).Run(command);
            // Error text in the screen fails the test here rather than in a later, less clear
            // assert.
            Assert.DoesNotContain("(error", screen);
            return screen;
        }

        /// <summary>
        /// The stored answer to the rate popup: 0 after Not now, 2 after No thanks, 1 after Yes.
        /// </summary>
        static int State(string dir)
        {
            using (var db = MoreTests.Database(dir))
                return db.ExecuteScalar<int>("SELECT RateTheAppState FROM ApplicationConfiguration");
        }
    }
}
