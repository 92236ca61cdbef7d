/*
 * A base tracer that works out a device identifier once, at construction. If none is stored, it
 * generates one and saves it through the subclass. It then sends that identifier and the brand
 * name with each exception it reports to Xamarin Insights. The constructor calls the subclass
 * overrides before the subclass constructor body runs, so they must not rely on subclass fields.
 */
using System;
using Xamarin;
using System.Collections.Generic;

namespace Common.Core
{
    public abstract class Tracer : ITracer
    {
        private readonly string _appName;
        private readonly string _deviceIdentifier;
        Dictionary<string, string> _keyValuePairs;

        protected abstract string GetDeviceIdentifier();
        protected abstract void SetDeviceIdentifier(string deviceIdentifier);
        protected abstract string GetBrandName();
         
        public Tracer(Action initInsights)
		{
             _deviceIdentifier = GetDeviceIdInternal();
            _appName = GetBrandName();

            _keyValuePairs = new Dictionary<string, string>();
            _keyValuePairs.Add(AdditionalDataKeys.AppName, _appName);
            _keyValuePairs.Add(AdditionalDataKeys.DeviceId, _deviceIdentifier);

            // Called last, after the identifier has been resolved and saved and the pairs have
            // been built.
            initInsights();
        }

        string GetDeviceIdInternal()
		{
			var id = GetDeviceIdentifier();
            // A blank value or the literal "EMPTY" counts as unset, so a new identifier is
            // generated and saved.
            if (string.IsNullOrWhiteSpace(id) || "EMPTY" == id)
			{
				id = GenerateDeviceIdentifier();
				SetDeviceIdentifier(id);
			}

			return id;
		}

        string GenerateDeviceIdentifier()
		{
			var id = Guid.NewGuid();
			var deviceId = id.ToString();
			// Keeps the last five characters of the GUID string, so "...-1a2b3c4d5e6f" becomes
			// "d5e6f", then "D5E6F".
			deviceId = deviceId.Substring(deviceId.Length - 5);
			deviceId = deviceId.ToUpper();

			return deviceId;
		}

		void WriteToConsole(string message)
		{
		}

        public void Log(LogLevel logLevel, string message)
		{
			WriteToConsole(message);
		}

        public void Log(LogLevel logLevel, string message, Exception exception)
		{
            // Only Error and Warning are reported, and both carry the same app-name and device-id
            // pairs; other levels are not reported.
            if (LogLevel.Error == logLevel)
			{
                Insights.Report(exception, _keyValuePairs, Insights.Severity.Error);
			}
			if (LogLevel.Warning == logLevel)
			{
                Insights.Report(exception, _keyValuePairs, Insights.Severity.Warning);
			}
			WriteToConsole(message);
		}

    }
}
