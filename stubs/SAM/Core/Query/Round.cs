// Stand-in for SAM.Core.Query.Round and AlmostEqual (SAM, which no registry serves).
using System;

namespace SAM.Core
{
    public static partial class Query
    {
        /// <summary>
        /// The value rounded to the nearest multiple of the tolerance.
        /// </summary>
        public static double Round(this double value, double tolerance)
        {
            if (double.IsNaN(value) || tolerance <= 0)
                return value;

            return System.Math.Round(value / tolerance) * tolerance;
        }

        public static bool AlmostEqual(this double value_1, double value_2, double tolerance = Tolerance.Micrometre)
        {
            return System.Math.Abs(value_1 - value_2) <= tolerance;
        }
    }
}
