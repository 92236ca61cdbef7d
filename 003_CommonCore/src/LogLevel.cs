/*
 * Severity levels; only Error and Warning make Tracer report exceptions to Insights.
 */
namespace Common.Core
{
    public enum LogLevel
    {
        Log,
        Error,
        Warning
    }
}
