using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Common.Core.AppCenter
{
    public class AppCenterTracker : IAppCenterTracker
    {
        public AppCenterTracker() { }

        #region [ App Center Start ]

        /// <summary>
        /// Start App Center with key.
        /// </summary>
        /// <param name="key">Key provide by App Center.</param>
        public void StartAppCenter(string key)
        {
            // A null or empty key skips starting, so later tracking calls run without App Center
            // started.
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            Microsoft.AppCenter.AppCenter.Start(key, typeof(Analytics), typeof(Crashes));
        }

        #endregion

        #region [ Analytics Related ]

        /// <summary>
        /// Enables the Analytics.
        /// </summary>
        public void EnableAnalytics()
        {
            // The returned task is not awaited, so the change may not have applied on return.
            Analytics.SetEnabledAsync(true);
        }

        /// <summary>
        /// Disables the Analytics.
        /// </summary>
        public void DisableAnalytics()
        {
            Analytics.SetEnabledAsync(false);
        }

        /// <summary>
        /// Detects whether Analytics is enabled.
        /// </summary>
        /// <returns>Whether analytics is enabled.</returns>
        public async Task<bool> IsAnalyticsEnabled()
        {
            return await Analytics.IsEnabledAsync();
        }

        #endregion

        #region [ Crashes Related ]

        /// <summary>
        /// Enables the CrashLogs.
        /// </summary>
        public void EnableCrashLogs()
        {
            // Not awaited, as with the analytics toggle.
            Crashes.SetEnabledAsync(true);
        }

        /// <summary>
        /// Disables the CrashLogs.
        /// </summary>
        public void DisableCrashLogs()
        {
            Crashes.SetEnabledAsync(false);
        }

        /// <summary>
        /// Detects whether Crash Logs are enabled.
        /// </summary>
        /// <returns>Whether Crash Logs is enabled.</returns>
        public async Task<bool> IsCrashLogsEnabled()
        {
            return await Crashes.IsEnabledAsync();
        }

        #endregion

        #region [ Tracking ]

        /// <summary>
        /// Tracks the events.
        /// </summary>
        /// <returns>whether record complete.</returns>
        /// <param name="eventName">Event name.</param>
        /// <param name="eventProperties">Event properties.</param>
        public bool TrackEvents(string eventName, IDictionary<string, string> eventProperties = null)
        {
            // Names of 256 or more characters are rejected and false is returned, not sent.
            if (string.IsNullOrEmpty(eventName) || eventName.Length >= 256)
            {
                return false;
            }
            
            if (eventProperties != null)
            {
                // Any key or value that is null or of 125 or more characters rejects the whole event.
                if (eventProperties.Any(item => item.Key == null || item.Value == null || item.Key.Length >= 125 || item.Value.Length >= 125))
                {
                    return false;
                }
            }

            Analytics.TrackEvent(eventName, eventProperties);

            return true;
        }

        /// <summary>
        /// Tracks the exception.
        /// </summary>
        /// <returns>whether record complete.</returns>
        /// <param name="exception">Exception.</param>
        public bool TrackException(Exception exception)
        {
            // Message and stack trace are also sent as properties; StackTrace is null for an
            // exception never thrown.
            var properties = new Dictionary<string, string>{
                { "Exception Message", exception.Message },
                { "Exception StackTrace", exception.StackTrace }
            };

            Crashes.TrackError(exception, properties);

            // Always true; the result does not reflect delivery.
            return true;
        }

        #endregion
    }
}
