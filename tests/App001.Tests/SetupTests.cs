/*
 * Walks the setup flow from brand selection, through a QR scan or manual setup, the sound test and
 * the choice of programs, to the home screen, checking the screen text at each step. WithCamera
 * points the emulated camera at a file in the device's data folder. Overwriting that file during a
 * test changes what the next scan sees. Other tests read files the app writes under the data
 * folder, the played WAV files and the stored pairing channel, to see what setup left behind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AndroidHost;
using Xunit;

namespace App001.Tests
{
    public class SetupTests
    {
        /// <summary>
        /// QR pictures ship in a qr folder next to the test binaries.
        /// </summary>
        static string Picture(string name) => Path.Combine(AppContext.BaseDirectory, "qr", name + ".png");

        /// <summary>
        /// A new device whose camera sees the file <paramref name="camera"/>, at first a copy of the
        /// given picture; copying another picture there points the camera at it.
        /// </summary>
        static Device WithCamera(string picture, out string camera)
        {
            var dir = Phone.NewDataDir();
            camera = Path.Combine(dir, "camera.png");
            // The folder is new, so the copy without overwrite cannot clash; later swaps pass
            // true.
            File.Copy(Picture(picture), camera);
            return Phone.Start(dir, new Dictionary<string, string> { ["ARC_CAMERA_IMAGE"] = camera });
        }

        [Fact]
        public void SubBrandButtonsOpenTheWelcomeScreenWithTheirText()
        {
            var device = Phone.Start(Phone.NewDataDir());
            device.Run("tap btnAgreeAppInfo");

            // The second and third sub-brands each show the welcome text for their own system,
            // with back returning to brand selection.
            Assert.Contains("set up the app for your CROS system.\"", device.Run("tap button_second_sub_brand"));
            Assert.Contains("set up the app for your BiCROS system.\"", device.Run("back", "tap button_third_sub_brand"));
            var screen = device.Run("back", "tap button_first_sub_brand");
            Assert.StartsWith("[WelcomeActivity]", screen);
            Assert.Contains("#textWelcome2 \"Scan the QR code from your hearing care professional to set up the app.\"", screen);

            // Scanning without a code leads to manual setup, whose screen has the manual start
            // button.
            screen = device.Run("tap buttonScanWithoutBarcode");
            Assert.StartsWith("[SetupWelcome]", screen);
            Assert.Contains("Button #buttonSetUpStartMf", screen);
        }

        [Fact]
        public void QrCodeOfTheAppsBrandSetsUpTheProgramsItNames()
        {
            var device = WithCamera("qr-valid", out _);
            device.Run("tap btnAgreeAppInfo", "tap button_first_sub_brand");

            var screen = device.Run("tap button_search_programs");
            Assert.StartsWith("[SetupWelcome]", screen);
            // The scanner marker shows the camera was used during this tap.
            Assert.Contains("scanner:", screen);
            Assert.Contains("set up by your hearing care professional.\"", screen);
            screen = device.Run("tap buttonSetupStartSetup", "tap buttonSetupSoundTestYes");
            Assert.StartsWith("[SetupFinish]", screen);
            // A QR setup skips the program-count question and offers no advanced step on
            // SetupFinish.
            Assert.DoesNotContain("btn_setup_finish_advance", screen);

            screen = device.Run("tap btn_setup_finish");
            Assert.StartsWith("[HomeScreenActivity]", screen);
            // The programs come from the code: Universal first, then Noisy environment, and no
            // third one.
            Assert.Contains("#ProgramName \"Universal\"", screen);
            screen = device.Run("tap layout_program_select");
            Assert.Contains("#ProgramSelectTextView \"Noisy environment\"", screen);
            Assert.DoesNotContain("ListItemProgram3", screen);
        }

        [Fact]
        public void CodesOfAnotherBrandOrUnreadableOpenTheFailureScreenAndNoCodeClosesTheScanner()
        {
            var device = WithCamera("qr-other-brand", out var camera);
            device.Run("tap btnAgreeAppInfo", "tap button_first_sub_brand");
            Assert.StartsWith("[QRVerificationFailureActivity]", device.Run("tap button_search_programs"));

            // Overwriting the camera file makes Try again scan an unreadable picture, which keeps
            // the failure screen.
            File.Copy(Picture("qr-unreadable"), camera, true);
            var screen = device.Run("tap buttonTryAgain");
            Assert.StartsWith("[QRVerificationFailureActivity]", screen);
            Assert.Contains("scanner:", screen);

            // Scanning without a code still reaches manual setup, even from the failure screen.
            screen = device.Run("tap buttonScanWithoutBarcode");
            Assert.StartsWith("[SetupWelcome]", screen);
            Assert.Contains("Button #buttonSetUpStartMf", screen);

            // The scanner keeps looking at a picture without a code until the user closes it.
            File.Copy(Picture("qr-none"), camera, true);
            // Back leaves SetupWelcome for the welcome screen, and the new scan stays open there.
            screen = device.Run("back", "tap button_search_programs");
            Assert.StartsWith("[WelcomeActivity]", screen);
            Assert.Contains("scanner:", screen);
        }

        [Fact]
        public void DeniedCameraAsksForItInTheSettingsAndScansOnceAllowed()
        {
            var device = WithCamera("qr-valid", out _);
            device.Run("tap btnAgreeAppInfo", "tap button_first_sub_brand", "permission deny camera");

            var screen = device.Run("tap button_search_programs");
            Assert.StartsWith("[WelcomeActivity]", screen);
            // A dialog asking for camera access appears instead of the scanner.
            Assert.Contains("Allow camera access to scan the QR code.", screen);
            Assert.DoesNotContain("scanner:", screen);

            // Its Settings button opens the app's details page in the system settings, another
            // app.
            Assert.StartsWith("[other app: android.settings.APPLICATION_DETAILS_SETTINGS", device.Run("dialog Settings"));
            // Granting there and coming back resumes the scan, which reaches SetupWelcome.
            screen = device.Run("permission grant camera", "back");
            Assert.StartsWith("[SetupWelcome]", screen);
            Assert.Contains("scanner:", screen);
        }

        [Fact]
        public void SoundTestSendsThePairingToneAndYesKeepsTheChannelForTheNextSetup()
        {
            var dir = Phone.NewDataDir();
            // ARC_HEADSET starts the device with a headset plugged in.
            var device = Phone.Start(dir, new Dictionary<string, string> { ["ARC_HEADSET"] = "on" });
            device.Run("tap btnAgreeAppInfo", "tap button_first_sub_brand", "tap buttonScanWithoutBarcode");

            var screen = device.Run("tap buttonSetupStartSetup");
            Assert.StartsWith("[SetupWelcome]", screen);
            // A plugged headset blocks the sound test with an alert and plays no tone.
            Assert.Contains("Headset connected", screen);
            Assert.DoesNotContain("sound:", screen);

            screen = device.Run("dialog OK", "headset off", "tap buttonSetupStartSetup");
            Assert.StartsWith("[SetupSoundTest]", screen);
            // Exactly one WAV file, the pairing tone, is written to the audio folder.
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "audio"), "*.wav"));
            Assert.StartsWith("[SetupWelcome]", device.Run("tap buttonSetupSoundTestNo"));
            // The channel file lives on the emulated sdcard under the data folder.
            var channel = Path.Combine(dir, "sdcard", "Taltalin", "Settings.txt");
            // No returns to SetupWelcome without storing a channel.
            Assert.False(File.Exists(channel));

            Assert.StartsWith("[SetupProgramUsage]", device.Run("tap buttonSetupStartSetup", "tap buttonSetupSoundTestYes"));
            // The first sub-brand pairs on one of the addresses 0x10..0x1E.
            Assert.Matches("^Evvidor=(1[6-9]|2[0-9]|30)$", File.ReadAllText(channel).Trim());

            // Starting again finds the stored channel and skips the sound test.
            screen = device.Run("back", "back", "tap buttonSetupStartSetup");
            // Back twice returns to SetupWelcome; the stored channel then sends start straight to
            // the program count, with no tone.
            Assert.StartsWith("[SetupProgramUsage]", screen);
            Assert.DoesNotContain("sound:", screen);
            screen = device.Run("tap btn_setup_program_usage_no", "tap btn_setup_finish");
            Assert.Contains("#ProgramName \"Program 1\"", screen);
            // With a single program the program selector does nothing.
            Assert.Contains("(nothing happened)", device.Run("tap layout_program_select"));
        }

        [Fact]
        public void ManualSetupCreatesTheCountedProgramsAtTheLevelChosenInAdvancedSettings()
        {
            var device = Phone.Start(Phone.NewDataDir());
            device.Run("tap btnAgreeAppInfo", "tap button_second_sub_brand", "tap buttonScanWithoutBarcode",
                "tap buttonSetupStartSetup", "tap buttonSetupSoundTestYes", "tap btn_setup_program_usage_yes");

            // Choosing four programs ends at SetupFinish.
            Assert.StartsWith("[SetupFinish]", device.Run("tap layout_program04"));
            var screen = device.Run("tap btn_setup_finish_advance");
            Assert.Contains("\"Pilot performance level 5\"", screen);
            // The advanced list for this sub-brand includes level 5, and item 0 returns to
            // SetupFinish.
            Assert.StartsWith("[SetupFinish]", device.Run("item PerformanceLevelListView 0"));

            // Level 5 offers the spatial configurator on the home screen.
            screen = device.Run("tap btn_setup_finish");
            Assert.Contains("LinearLayout #layout_spatial_configurator", screen);
            screen = device.Run("tap layout_program_select");
            // Program 4 exists and a fifth does not, so the count chosen in setup was kept.
            Assert.Contains("#ProgramSelectTextView \"Program 4\"", screen);
            Assert.DoesNotContain("ListItemProgram5", screen);
        }

        [Fact]
        public void TinnitusScreensMarkTheMaskerPrograms()
        {
            var device = Phone.Start(Phone.NewDataDir());
            // Manual setup with three programs on the first sub-brand.
            device.Run("tap btnAgreeAppInfo", "tap button_first_sub_brand", "tap buttonScanWithoutBarcode",
                "tap buttonSetupStartSetup", "tap buttonSetupSoundTestYes", "tap btn_setup_program_usage_yes", "tap layout_program03");
            // The masker screen is started directly by name, and No goes on to SetupFinish.
            Assert.StartsWith("[SetupFinish]", device.Run("start SetupTinnitusMasker", "tap buttonSetuptinMaskerNo"));

            var screen = device.Run("start SetupTinnitusMasker", "tap buttonSetuptinMaskerYes");
            // Yes asks which program is the masker; with three programs, only layouts 1 and 2 are
            // offered.
            Assert.StartsWith("[SetupTinnitusProgramNumber]", screen);
            Assert.Contains("LinearLayout #programNumberLayout2", screen);
            Assert.DoesNotContain("programNumberLayout3", screen);
            screen = device.Run("tap programNumberLayout1", "tap programNumberLayout2", "tap programNumberLayout1");
            Assert.Contains("#buttonSetupNotknown \"I do not know\" (disabled)", screen);

            screen = device.Run("tap buttonSetupContinue", "tap btn_setup_finish", "tap layout_program_select");
            Assert.Contains("#ProgramSelectTextView \"Program 2\"", screen);
            // One program is now named Tinnitus masker, while Program 2 keeps its name.
            Assert.Contains("#ProgramSelectTextView \"Tinnitus masker\"", screen);
        }
    }
}
