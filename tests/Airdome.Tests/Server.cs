using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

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

        /// <summary>A command on the server's standard input: alive, plc or silent &lt;id&gt;.</summary>
        public void Command(string line) => _process.StandardInput.WriteLine(line);

        public static string NewDataDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "airdome-tests", Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose()
        {
            _process.Kill(true);
            _process.Dispose();
        }
    }
}
