// Stand-in for Xamarin.Insights, a discontinued crash-report service that can't be reached: each
// report is kept and written to the log (standard error) instead of being uploaded.
using System;
using System.Collections.Generic;

namespace Xamarin
{
    public static class Insights
    {
        public enum Severity
        {
            Warning,
            Error,
            Critical
        }

        static readonly List<string> Reports = new List<string>();

        public static void Report(Exception exception, IDictionary<string, string> extraData, Severity warningLevel)
        {
            var line = warningLevel + " " + exception?.GetType().Name + ": " + exception?.Message;
            if (extraData != null)
                foreach (var pair in extraData)
                    line += " " + pair.Key + "=" + pair.Value;
            lock (Reports)
            {
                Reports.Add(line);
            }
            Console.Error.WriteLine("[Insights] " + line);
        }
    }
}
