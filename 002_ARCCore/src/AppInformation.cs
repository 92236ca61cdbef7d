/*
 * Exposes two static read-only key strings, a general one and an alpha one.
 */
namespace ARC.Core
{
    public static class AppInformation
    {
        public static readonly string InsightsApiKey = "YOUR_INSIGHTS_API_KEY";

        public static readonly string InsightsApiKey_Alpha = "YOUR_INSIGHTS_API_KEY_ALPHA";
    }
}
