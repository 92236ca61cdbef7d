/*
 * Keeps one lazily created tracer, taking its brand from static state and reading and writing its
 * device identifier through the configuration manager's instance.
 */
using System;

using Common.Core;

namespace ARC.Core
{
    public class ArcTracer : Tracer
    {
        private static string _brand;
        private static ArcTracer _instance;
        private static Action _initInsights;

        private ArcTracer(Action initializeInsights) : base(initializeInsights)
        {
        }

        /// <summary>
        /// Each call replaces the stored brand and init action, but the tracer is only built on the
        /// first call, so later actions never reach the base constructor.
        /// </summary>
        public static ArcTracer GetInstance(Action initializeInsights, string brand)
        {
            _initInsights = initializeInsights;
            _brand = brand;
            return _instance ?? (_instance = new ArcTracer(initializeInsights));
        }

        public static ArcTracer Instance
        {
            // Before any GetInstance call, _initInsights is still null and is passed as is.
            get { return _instance ?? (_instance = new ArcTracer(_initInsights)); }
        }

        protected override string GetBrandName()
        {
            return _brand;
            }

        protected override string GetDeviceIdentifier()
        {
            return ConfigurationManager.Instance.DeviceIdentifier;
        }

        protected override void SetDeviceIdentifier(string deviceIdentifier)
        {
            ConfigurationManager.Instance.DeviceIdentifier = deviceIdentifier;
        }
    }
}
