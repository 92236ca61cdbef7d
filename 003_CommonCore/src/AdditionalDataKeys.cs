/*
 * Key names under which Tracer attaches app name and device identifier to reports.
 */
namespace Common.Core
{
    public static class AdditionalDataKeys
    {
        public const string DeviceId = "DeviceId";
        public const string AppName = "AppName";
    }
}
