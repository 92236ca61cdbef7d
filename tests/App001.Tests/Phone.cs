using System;
using System.Collections.Generic;
using System.IO;
using AndroidHost;

namespace App001.Tests
{
    /// <summary>
    /// A fresh device with the remote-control app on a data folder of its own.
    /// </summary>
    static class Phone
    {
        public static string NewDataDir()
        {
            var dir = Path.Combine(Path.GetTempPath(), "arc-app-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static Device Start(string dataDir, IDictionary<string, string> settings = null)
        {
            var all = new Dictionary<string, string>(settings ?? new Dictionary<string, string>()) { ["ARC_DATA_DIR"] = dataDir };
            return new Device("arc", all);
        }

        /// <summary>
        /// Runs the commands in order and returns the last screen.
        /// </summary>
        public static string Run(this Device device, params string[] lines)
        {
            string screen = null;
            foreach (var line in lines)
                screen = device.Run(line);
            return screen;
        }

        /// <summary>
        /// A device on a new data folder after the manual setup with the given number of programs
        /// (1 = "no" to more than one program), showing the home screen.
        /// </summary>
        public static Device AtHome(int programs, out string dataDir, IDictionary<string, string> settings = null)
        {
            dataDir = NewDataDir();
            var device = Start(dataDir, settings);
            device.Run("tap btnAgreeAppInfo", "tap button_first_sub_brand", "tap buttonScanWithoutBarcode",
                "tap buttonSetupStartSetup", "tap buttonSetupSoundTestYes");
            if (programs > 1)
                device.Run("tap btn_setup_program_usage_yes", "tap layout_program0" + programs);
            else
                device.Run("tap btn_setup_program_usage_no");
            var screen = device.Run("tap btn_setup_finish");
            if (!screen.StartsWith("[HomeScreenActivity]"))
                throw new InvalidOperationException("setup did not reach the home screen:\n" + screen);
            return device;
        }

        /// <summary>
        /// A device on a new data folder after the QR setup with the picture qr/<paramref name="picture"/>
        /// (first sub-brand, pairing confirmed), showing the home screen.
        /// </summary>
        public static Device AtHomeFromQr(string picture, out string dataDir)
        {
            dataDir = NewDataDir();
            var device = Start(dataDir, new Dictionary<string, string> { ["ARC_CAMERA_IMAGE"] = Path.Combine(AppContext.BaseDirectory, "qr", picture) });
            var screen = device.Run("tap btnAgreeAppInfo", "tap button_first_sub_brand", "tap button_search_programs",
                "tap buttonSetupStartSetup", "tap buttonSetupSoundTestYes", "tap btn_setup_finish");
            if (!screen.StartsWith("[HomeScreenActivity]"))
                throw new InvalidOperationException("QR setup did not reach the home screen:\n" + screen);
            return device;
        }
    }
}
