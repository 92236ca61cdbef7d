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
    }
}
