/*
 * Holds static info and error logging entry points that check a shared debug flag, plus a
 * timestamp formatter.
 */
using System;

namespace ARC.Core
{
    public static class Logger
    {
        /// <summary>
        /// Public and mutable, so any caller can change it for every later log call.
        /// </summary>
        public static bool debug = true;

        public static void I(string tag, string logStr)
        {
            if (debug)
            {
            }
        }

        public static void E(string tag, string logStr)
        {
            if (debug)
            {
            }
        }

        public static string GetTimeStamp(DateTime value)
        {
            // For example, 14:05:09.1234 formats as "14 : 05 : 09 : 1234", with ffff giving
            // ten-thousandths of a second.
            return value.ToString("HH : mm : ss : ffff");
        }
    }

}
