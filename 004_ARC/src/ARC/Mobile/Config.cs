/*
 * Holds the app's fixed connection settings in one static class. The privacy policy and service
 * addresses can be overridden by environment variables and fall back to built-in defaults. The
 * notification hub values are fixed strings.
 */
namespace ARC.Mobile
{
    public static class Config
    {
        public static readonly string PrivacyPolicyUrl = System.Environment.GetEnvironmentVariable("ARC_PRIVACY_POLICY_URL") ?? "http://app.example/PrivacyPolicy.html";

        /// <summary>
        /// This field is not readonly because Application overwrites it at startup with the address
        /// the service returns. Any code that reads it earlier gets the default.
        /// </summary>
        public static string SignalRConnString = "https://signal.example";

        public static readonly string ServiceBaseUri = System.Environment.GetEnvironmentVariable("ARC_SERVICE_BASE_URI") ?? "https://mobileservice.example/";

        public static readonly string iOSNotificationConnString = "Endpoint=sb://notificationhub.example/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=<shared-access-key>";
        public static readonly string NotificationHubName = "<notification-hub-name>";

        public static readonly string[] DroidNotifSenderIds = new[] { "<sender-id>" };
        public static readonly string DroidNotifEndPoint = "sb://notificationhub.example/";
        public static readonly string DroidNotifListenSecret = "<shared-access-key>";
    }
}
