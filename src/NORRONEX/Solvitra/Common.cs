using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NORRONEX.Solvitra
{
    public static class Common
    {
        public static double Max(List<double> values)
        {
            return values.Max();
        }

        public static double Min(List<double> values)
        {
            return values.Min();
        }

        /// <summary>
        /// Six significant digits; the exponent form for magnitudes from 1e6 up and below 1e-5.
        /// </summary>
        public static string DoubleToString(double number)
        {
            return number.ToString("G6", CultureInfo.InvariantCulture);
        }
    }
}
