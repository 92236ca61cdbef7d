using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using AndroidHost;
using Xunit;

namespace Airdome.Tests
{
    /// <summary>
    /// The airdome server stand-in on a free loopback port, as a process of its own; the app finds
    /// it through ARC_SERVICE_BASE_URI.
    /// </summary>
    public sealed class Server : IDisposable
    {
        readonly Process _process;

        public Server()
        {
            var dll = typeof(Server).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().Single(a => a.Key == "AirdomeServer").Value;
            _process = Process.Start(new ProcessStartInfo("dotnet") { ArgumentList = { dll, "--urls", "http://127.0.0.1:0" }, RedirectStandardOutput = true, RedirectStandardInput = true });
            var listening = new TaskCompletionSource<string>();
            _process.OutputDataReceived += (s, e) =>
            {
                if (e.Data != null && e.Data.StartsWith("Listening on "))
                    listening.TrySetResult(e.Data.Substring("Listening on ".Length).Split(' ')[0]);
            };
            _process.BeginOutputReadLine();
            if (!listening.Task.Wait(TimeSpan.FromSeconds(60)))
                throw new InvalidOperationException("the airdome server did not start");
            Environment.SetEnvironmentVariable("ARC_SERVICE_BASE_URI", listening.Task.Result + "/");
            Environment.SetEnvironmentVariable("ARC_PRIVACY_POLICY_URL", listening.Task.Result + "/PrivacyPolicy.html");
        }

        /// <summary>A line on the server's standard input: alive, plc, silent or set (README).</summary>
        public void Command(string line) => _process.StandardInput.WriteLine(line);

        public static string NewDataDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "airdome-tests", Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>The app on a device with the data folder (a new one if none is given).</summary>
        public static Device Start(string dir = null) => new Device("airdome", new Dictionary<string, string> { ["ARC_DATA_DIR"] = dir ?? NewDataDir() });

        /// <summary>The app after the seeded user's login, showing the airdome list.</summary>
        public static Device LoggedIn(string dir = null)
        {
            var app = Start(dir);
            app.Run("type UsernameEntry demo");
            app.Run("type PasswordEntry demo123");
            Assert.Contains("Label \"North Hall\"", app.Run("tap Submit"));
            return app;
        }

        /// <summary>The screen once it shows the text (what the server's hubs send comes in its own time), failing after 15 s.</summary>
        public static string Shows(Device app, string text)
        {
            var screen = app.Run("show");
            for (var watch = Stopwatch.StartNew(); !screen.Contains(text) && watch.Elapsed.TotalSeconds < 15;)
                screen = app.Run("wait 200");
            Assert.Contains(text, screen);
            return screen;
        }

        public void Dispose()
        {
            _process.Kill(true);
            _process.Dispose();
        }
    }
}
