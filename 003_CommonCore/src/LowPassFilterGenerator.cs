/*
 * Builds a gain window of filter_len values, flat at 1.0 in the middle. Raised-cosine ramps of
 * filter_margin_len values rise from 0 at the start and fall back toward 0 at the end.
 */
using System;

namespace Common.Core
{
    public static class LowPassFilterGenerator
    {
        /// <summary>
        /// Create low pass filter.
        /// </summary>
        /// <returns>The low pass filter.</returns>
        /// <param name="filter_len">Filter length.</param>
        /// <param name="filter_margin_len">Filter margin length.</param>
        public static double[] CreateLowPassFilter2(int filter_len, int filter_margin_len)
        {
            double[] hammering_data = new double[filter_len];
            double[] xx = new double[filter_margin_len * 2];
            double[] hammering = new double[filter_margin_len * 2];

            for (int i = 0; i < xx.Length; i++)
            {
                xx[i] = Math.Sin(Math.PI * ((double)i / (double)xx.Length));
            }

            for (int i = 0; i < filter_margin_len; i++)
            {
                // Rising ramp from 0 toward 1; a margin of 4 gives 0, 0.146, 0.5, 0.854.
                hammering[i] = 0.5 - 0.5 * Math.Cos(Math.PI * ((double)i / (double)filter_margin_len));
            }

            for (int i = 0; i < filter_margin_len; i++)
            {
                // The mirror copy gives the falling half, for example 0.854, 0.5, 0.146, 0.
                hammering[filter_margin_len + i] = hammering[filter_margin_len - i - 1];
            }

            for (int i = 0; i < hammering_data.Length; i++)
            {
                hammering_data[i] = 1.0;
            }

            // filter_len must be at least filter_margin_len or the copy throws; below 2×margin,
            // the falling ramp overwrites part of the rising one.
            Array.ConstrainedCopy(hammering, 0, hammering_data, 0, filter_margin_len);
            Array.ConstrainedCopy(hammering, filter_margin_len, hammering_data, hammering_data.Length - filter_margin_len, filter_margin_len);

            return hammering_data;
        }
    }
}
