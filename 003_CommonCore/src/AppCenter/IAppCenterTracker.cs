using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Common.Core.AppCenter
{
    /// <summary>
    /// Wraps App Center start, enable toggles and tracking so callers can depend on an abstraction.
    /// </summary>
    public interface IAppCenterTracker
    {
        /// <summary>
        /// Start App Center with key.
        /// </summary>
        /// <param name="key">Key provide by App Center.</param>
        void StartAppCenter(string key);

        /// <summary>
        /// Enables the Analytics.
        /// </summary>
        void EnableAnalytics();

        /// <summary>
        /// Disables the Analytics.
        /// </summary>
        void DisableAnalytics();

        /// <summary>
        /// Detects whether Analytics is enabled.
        /// </summary>
        /// <returns>Whether analytics is enabled.</returns>
        Task<bool> IsAnalyticsEnabled();

        /// <summary>
        /// Tracks the events.
        /// </summary>
        /// <returns>whether record complete.</returns>
        /// <param name="eventName">Event name.</param>
        /// <param name="eventProperties">Event properties.</param>
        bool TrackEvents(string eventName, IDictionary<string, string> eventProperties = null);

        /// <summary>
        /// Tracks the exception.
        /// </summary>
        /// <returns>whether record complete.</returns>
        /// <param name="exception">Exception.</param>
        bool TrackException(Exception exception);

        /// <summary>
        /// Enables the CrashLogs.
        /// </summary>
        void EnableCrashLogs();

        /// <summary>
        /// Disables the CrashLogs.
        /// </summary>
        void DisableCrashLogs();

        /// <summary>
        /// Detects whether Crash Logs are enabled.
        /// </summary>
        /// <returns>Whether Crash Logs is enabled.</returns>
        Task<bool> IsCrashLogsEnabled();
    }
}
