/*
 * Runs the hearing-aid control app on a simulated phone after setup and checks both the rendered
 * screen and the sound it plays. Setup comes either from Phone.AtHome with a program count or from
 * AtHomeFromQr with a QR image. Tones rebuilds the expected control tone from a command byte and
 * the pairing address that setup wrote to the data folder. It then compares that tone with the
 * single WAV file the screen names. WidgetTests sits in the Background collection, so xUnit never
 * runs its tests, which send the app home and drive the widget, in parallel with other tests of
 * that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using AndroidHost;
using ARC.Core;
using Common.Core;
using Xunit;

namespace App001.Tests
{
    /// <summary>
    /// The home screen, program selection and spatial configurator after a finished setup.
    /// </summary>
    public class HomeTests
    {
        [Fact]
        public void VolumeAndMuteSendTheirTonesAndTheVolumeIsStored()
        {
            var device = Phone.AtHome(2, out var dir);

            // One step up lands on level 8 of 15. The expected tone is the volume list's entry at
            // that index.
            var screen = device.Run("tap imgViewVolumeUp");
            Assert.Contains("SeekBar #seekBarVolume progress=8/15", screen);
            Tones.AssertSent(screen, Tones.Control(dir, (byte)CommandEnumList.GetVolumeLevelCommandEnumList()[8]));

            // The first mute tap sends standby. The second, taken once the overlay has closed,
            // sends the suspend tone merged with wake.
            Tones.AssertSent(device.Run("tap imgMoreMenuSpeaker"), Tones.Control(dir, (byte)CommandEnum.UCT_STBY_GOTO));
            var p = ToneGenerationParameters.Instance;
            // The mute overlay takes the touch until it closes itself after two seconds.
            Tones.AssertSent(device.Run("wait 2100", "tap imgMoreMenuSpeaker"), AcousticTone.MergeTones(AcousticTone.GenerateSniffSuspendTone(p),
                Tones.Control(dir, (byte)CommandEnum.UCT_STBY_WAKE), 200, p));

            Assert.StartsWith("[MoreScreenActivity]", device.Run("tap imgMoreMenu"));
            // The volume survives leaving and returning to the home screen.
            Assert.Contains("SeekBar #seekBarVolume progress=8/15", device.Run("back"));
        }

        [Fact]
        public void VolumeBoundsPhoneVolumeWarningsAndHeadsetFollowTheirRules()
        {
            var device = Phone.AtHome(1, out var dir);

            // One program: the program row opens nothing; no rating popup on the first start.
            var screen = device.Run("tap layout_program_select");
            Assert.StartsWith("(nothing happened)\n[HomeScreenActivity]", screen);
            Assert.DoesNotContain("btnNotNow", screen);

            // A low phone volume makes the first tap offer to raise it instead of warning about a
            // high volume.
            screen = device.Run("volume 7", "tap imgViewVolumeDown");
            Assert.Contains("Button #btnSetVolume", screen);
            Assert.DoesNotContain("btnNoThanks", screen);
            Assert.DoesNotContain("dialog:", device.Run("dialog btnSetVolume"));

            // At full phone volume, seeking to 15 brings the other warning, with its decline
            // button.
            Assert.Contains("Button #btnNoThanks", device.Run("volume 15", "seek seekBarVolume 15"));
            device.Run("dialog btnNoThanks");
            // Once declined, the warning does not come back, and the tone for level 15 is still
            // sent.
            screen = device.Run("tap imgViewVolumeUp");
            Assert.Contains("progress=15/15", screen);
            Assert.DoesNotContain("dialog:", screen);
            Tones.AssertSent(screen, Tones.Control(dir, (byte)CommandEnumList.GetVolumeLevelCommandEnumList()[15]));

            // With a headset connected, the tap only reports it. The level stays at 15 and nothing
            // plays.
            screen = device.Run("headset on", "tap imgViewVolumeDown");
            Assert.Contains("Headset connected", screen);
            Assert.Contains("progress=15/15", screen);
            Assert.DoesNotContain("sound:", screen);

        }

        [Fact]
        public void ProgramSelectionSendsTheProgramAndTheMenuRenamesIt()
        {
            var device = Phone.AtHome(3, out var dir);

            var screen = device.Run("tap layout_program_select");
            Assert.Contains("TextView #ProgramSelectTextView \"Program 3\"", screen);
            Assert.Contains("ImageView #ProgramSelectImageView src=Program_3_Normal_1x", screen);

            // Choosing a program sends the absolute command for that program.
            screen = device.Run("tap ListItemProgram3");
            Assert.Contains("ImageView #imgViewSelectedProgram src=Program_3_Select_1x\n      TextView #ProgramName \"Program 3\"", screen);
            Tones.AssertSent(screen, Tones.Control(dir, (byte)CommandProgram.UCT_HP_ABS_03));

            // Accept stores the new name. The Cancel below keeps Kitchen and drops Garden.
            screen = device.Run("tap layout_program_select", "menu Edit", "type ProgramSelectEditText Kitchen", "menu Accept");
            Assert.Contains("TextView #ProgramSelectTextView \"Kitchen\"", screen);
            screen = device.Run("menu Edit", "type ProgramSelectEditText Garden", "menu Cancel");
            Assert.Contains("TextView #ProgramSelectTextView \"Kitchen\"", screen);
            Assert.DoesNotContain("Garden", screen);

            // With a phone volume warning the list closes from the warning's button.
            screen = device.Run("volume 7", "tap ListItemProgram1");
            Assert.StartsWith("[ProgramSelectScreenActivity]", screen);
            Tones.AssertSent(screen, Tones.Control(dir, (byte)CommandProgram.UCT_HP_ABS_01));
            Assert.Contains("TextView #ProgramName \"Kitchen\"", device.Run("dialog btnSetVolume"));
        }

        // qr/qr-home.png holds a binaural pair of brand 1, price point 700, with side look and three
        // selectable programs with volume control: CodingHpNames 1, 10 as tinnitus masker, and 11 (no
        // label of this brand).

        [Fact]
        public void QrProgramsShowTheirLabelsAndTheTinnitusMaskerOnlyOnItsProgram()
        {
            var device = Phone.AtHomeFromQr("qr-home.png", out var dir);

            var screen = device.Run("show");
            Assert.Contains("ImageView #imgViewSelectedProgram src=program_select_basic\n      TextView #ProgramName \"Universal\"", screen);
            // Program 1 is not the masker, so the tinnitus controls are absent.
            Assert.DoesNotContain("layout_tinnitus", screen);

            screen = device.Run("tap layout_program_select");
            Assert.Contains("ImageView #ProgramSelectImageView src=program_list_basic\n      TextView #ProgramSelectTextView \"Universal\"", screen);
            Assert.Contains("ImageView #ProgramSelectImageView src=Program_Favorite_Normal_1x\n      TextView #ProgramSelectTextView \"Tinnitus\"", screen);
            Assert.Contains("ImageView #ProgramSelectImageView src=programsbg_other\n      TextView #ProgramSelectTextView \"Program3\"", screen);

            // Program 2 is the masker, so its controls appear, and one step up reaches level 8.
            screen = device.Run("tap ListItemProgram2", "tap imgViewTinnitusUp");
            Assert.Contains("SeekBar #seekBarTinnitusMasker progress=8/15", screen);
            Tones.AssertSent(screen, Tones.Control(dir, (byte)CommandEnumList.GetTinnitusVolumeLevelCommandEnumList()[8]));
        }

        [Fact]
        public void SpatialDirectionsSendTheirCommandAndTheImageResetsAfterFifteenMinutes()
        {
            var device = Phone.AtHomeFromQr("qr-home.png", out var dir);

            Assert.Contains("ImageView #imageViewSpatialconfigurator src=hearfit_default", device.Run("tap layout_spatial_configurator"));
            // Each direction changes the image and sends its own command.
            var screen = device.Run("tap imageButtonLoudLeft");
            Assert.Contains("src=hearfit_left", screen);
            Tones.AssertSent(screen, Tones.Control(dir, Commands.MaxPerfLeft));
            screen = device.Run("tap imageButtonLoudRear");
            Assert.Contains("src=hearfit_rear", screen);
            Tones.AssertSent(screen, Tones.Control(dir, Commands.Rear180));

            Assert.Contains("src=hearfit_rear", device.Run("back", "tap layout_spatial_configurator"));
            // The app's shared preferences live in a single XML file, and SidelookTimer holds when
            // the direction was last set.
            var prefs = Directory.GetFiles(Path.Combine(dir, "shared_prefs")).Single();
            var xml = XDocument.Load(prefs);
            var timer = xml.Root.Elements().Single(e => (string)e.Attribute("name") == "SidelookTimer");
            // The timer was written moments ago, which shows it marks the last direction tap.
            Assert.True(DateTime.Now - DateTime.Parse(timer.Value) < TimeSpan.FromMinutes(1));
            // Moving it 16 minutes back puts it past the fifteen-minute limit. ToString and Parse
            // both use the current culture, so the value round-trips.
            timer.Value = DateTime.Now.AddMinutes(-16).ToString();
            xml.Save(prefs);
            Assert.Contains("src=hearfit_default", device.Run("back", "tap layout_spatial_configurator"));
        }

        [Fact]
        public void SpatialDirectionSendsOnceAfterAResumeAndATouchWithAHeadsetKeepsTheDirection()
        {
            var device = Phone.AtHomeFromQr("qr-home.png", out var dir);

            // Leaving for HelpActivity and coming back resumes the screen. AssertSent then
            // requires exactly one tone from the next tap.
            var screen = device.Run("tap layout_spatial_configurator", "start HelpActivity", "back", "tap imageButtonLoudLeft");
            Tones.AssertSent(screen, Tones.Control(dir, Commands.MaxPerfLeft));
            // With a headset connected, the rear tap only shows a dialog, so left remains the
            // stored direction.
            device.Run("headset on", "tap imageButtonLoudRear", "dialog OK", "headset off");
            Assert.Contains("src=hearfit_left", device.Run("back", "tap layout_spatial_configurator"));
        }
    }

    /// <summary>
    /// The home-screen widget; the app goes to the background for it.
    /// </summary>
    [Collection("Background")]
    public class WidgetTests
    {
        /// <summary>
        /// Network switched off for the widget tests.
        /// </summary>
        static readonly Dictionary<string, string> Offline = new Dictionary<string, string> { ["ARC_NETWORK"] = "off" };

        [Fact]
        public void WidgetButtonsSendTonesStoreTheChangeAndRedrawTheWidget()
        {
            var device = Phone.AtHome(3, out var dir, Offline);

            var screen = device.Run("tap layout_program_select", "tap ListItemProgram2", "home");
            // Once the app is in the background, the widget mirrors the chosen program.
            Assert.Contains("#activeProgram_image src=Program_2_Select_1x, #myHearingProgram_imageTextLabel \"Program 2\"", screen);
            Assert.Contains("#widegt_imageView7 src=LightBlueImage, #widegt_imageView8 src=GrayImage", screen);

            // Down from 2 reaches 1. The broadcasts then wrap from 1 down to 3 and from 3 up to 1.
            screen = device.Run("tap imgProgramDown");
            Assert.Contains("\"Program 1\"", screen);
            Tones.AssertSent(screen, Tones.Control(dir, (byte)CommandProgram.UCT_HP_ABS_01));
            screen = device.Run("broadcast hearing.arc.intent.action.PROGRAM_DOWN _BrandCode=1");
            Assert.Contains("\"Program 3\"", screen);
            Tones.AssertSent(screen, Tones.Control(dir, (byte)CommandProgram.UCT_HP_ABS_03));
            screen = device.Run("broadcast hearing.arc.intent.action.PROGRAM_UP _BrandCode=1");
            Assert.Contains("\"Program 1\"", screen);
            Tones.AssertSent(screen, Tones.Control(dir, (byte)CommandProgram.UCT_HP_ABS_01));

            screen = device.Run("broadcast hearing.arc.intent.action.VOLUME_UP _BrandCode=1");
            // After volume up to level 8, the eighth volume image turns light blue.
            Assert.Contains("#widegt_imageView8 src=LightBlueImage", screen);
            Tones.AssertSent(screen, Tones.Control(dir, (byte)CommandEnumList.GetVolumeLevelCommandEnumList()[8]));

            // Brand code 0 is ignored: the program stays at 1 and nothing plays.
            screen = device.Run("broadcast hearing.arc.intent.action.PROGRAM_UP _BrandCode=0");
            Assert.Contains("\"Program 1\"", screen);
            Assert.DoesNotContain("sound:", screen);

            // With a headset, the widget tap shows a toast instead of sending a tone.
            screen = device.Run("headset on", "tap imgViewVolumeUp");
            Assert.Contains("toast:", screen);
            Assert.DoesNotContain("sound:", screen);

            // Back in the app, the volume still reads 8, stored from the widget's change.
            Assert.Contains("SeekBar #seekBarVolume progress=8/15", device.Run("headset off", "return"));
        }

        [Fact]
        public void WidgetBeforeTheSetupOpensTheApp()
        {
            var device = Phone.Start(Phone.NewDataDir(), Offline);

            // Before setup there is no pairing, so the widget opens the app's info screen and
            // plays nothing.
            var screen = device.Run("home", "broadcast hearing.arc.intent.action.VOLUME_UP _BrandCode=1");
            Assert.StartsWith("[AppInfoActivity]", screen);
            Assert.DoesNotContain("sound:", screen);
        }
    }

    static class Tones
    {
        /// <summary>The control tone to the pairing address the setup stored in the shared pairing file.</summary>
        public static byte[] Control(string dir, byte command)
        {
            // The pairing address is the text after the file's last '=', parsed as a byte.
            var address = File.ReadAllText(Path.Combine(dir, "sdcard", "Taltalin", "Settings.txt")).Trim().Split('=').Last();
            return AcousticTone.GenerateControlTone(command, byte.Parse(address), ToneGenerationParameters.Instance);
        }

        /// <summary>The screen names exactly one played tone, and the WAV file holds this tone.</summary>
        public static void AssertSent(string screen, byte[] tone)
        {
            // Assert.Single fails unless the screen reports exactly one played sound.
            var file = Assert.Single(Regex.Matches(screen, @"sound: (\S+\.wav)")).Groups[1].Value;
            // The first 44 bytes are skipped as the WAV header, leaving the raw tone samples to
            // compare.
            Assert.Equal(tone, File.ReadAllBytes(file).Skip(44));
        }
    }
}
