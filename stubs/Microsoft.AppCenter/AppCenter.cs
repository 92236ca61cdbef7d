// Stand-in for the Microsoft App Center SDK (Microsoft.AppCenter, .Analytics, .Crashes), a retired
// telemetry service that can't be reached: it keeps what the app sends and writes it to the log
// (standard error) instead of uploading it.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        internal static readonly List<string> Log = new List<string>();

        internal static string AppSecret;

        public static void Start(string appSecret, params Type[] services)
        {
            AppSecret = appSecret;
            Write("start " + string.Join(",", Array.ConvertAll(services, s => s.Name)));
        }

        internal static void Write(string line)
        {
            lock (Log)
            {
                Log.Add(line);
            }
            Console.Error.WriteLine("[AppCenter] " + line);
        }

        internal static string Describe(IDictionary<string, string> properties)
        {
            if (properties == null)
                return string.Empty;
            var parts = new List<string>();
            foreach (var pair in properties)
                parts.Add(pair.Key + "=" + pair.Value);
            return " {" + string.Join(", ", parts) + "}";
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        /// <summary>
        /// The switch is kept only in this field and is true again on each run, as in Crashes; the
        /// real SDK persists the enabled state across launches.
        /// </summary>
        static bool _enabled = true;

        public static Task SetEnabledAsync(bool enabled)
        {
            _enabled = enabled;
            AppCenter.Write("analytics enabled=" + enabled);
            return Task.CompletedTask;
        }

        public static Task<bool> IsEnabledAsync()
        {
            return Task.FromResult(_enabled);
        }

        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            if (_enabled)
                AppCenter.Write("event " + name + AppCenter.Describe(properties));
        }
    }
}

namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
        static bool _enabled = true;

        public static Task SetEnabledAsync(bool enabled)
        {
            _enabled = enabled;
            AppCenter.Write("crashes enabled=" + enabled);
            return Task.CompletedTask;
        }

        public static Task<bool> IsEnabledAsync()
        {
            return Task.FromResult(_enabled);
        }

        public static void TrackError(Exception exception, IDictionary<string, string> properties = null)
        {
            // This logs just the type, message and properties; the real SDK sends a handled error
            // report with the stack trace.
            if (_enabled)
                AppCenter.Write("error " + exception.GetType().Name + ": " + exception.Message + AppCenter.Describe(properties));
        }
    }
}
