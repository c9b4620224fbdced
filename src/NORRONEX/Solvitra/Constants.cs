using System;
using System.Globalization;

namespace NORRONEX.Solvitra
{
    /// <summary>
    /// Kinds and number formats shared by the data readers and the cap model.
    /// </summary>
    public static class Constants
    {
        public enum EErrorKind { Empty, LocalConvergence }

        public enum ETestKind { Empty, HydrostaticCompression, TriaxialCompression }

        /// <summary>
        /// Data files may use a decimal comma; it is replaced by the point before parsing.
        /// </summary>
        public const string BadDecimalSeparator = ",";
        public const string DecimalSeparator = ".";

        public static readonly IFormatProvider FormatProvider = CultureInfo.InvariantCulture;
    }
}
