/*
 * Holds two read-only insights API key strings as static fields, a default one and an Alpha
 * variant.
 */
namespace ARC.Core.Utils
{
    public static class AppInformation
    {
        public static readonly string InsightsApiKey = "YOUR_INSIGHTS_API_KEY";

        public static readonly string InsightsApiKey_Alpha = "YOUR_INSIGHTS_API_KEY_ALPHA";

    }
}
