/*
 * Logging contract taking a severity level, a message and optionally an exception.
 */
using System;

namespace Common.Core
{
    public interface ITracer
    {
        void Log(LogLevel logLevel, string message);
        void Log(LogLevel logLevel, string message, Exception exception);
    }
}
