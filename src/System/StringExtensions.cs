using System;
namespace FenviTec.Common.System.String {
    /// <summary>
    /// Converts strings to other types. Null or text that doesn't parse gives the type's default.
    /// </summary>
    public static class StringExtensions {
        #region Methods
        /// <summary>
        /// Converts the string to a Boolean.
        /// </summary>
        /// <param name="value">The string to convert.</param>
        /// <returns>The Boolean, or false.</returns>
        public static bool ToBoolean(this string value) {
            bool result;
            return bool.TryParse(value, out result) && result;
        }
        /// <summary>
        /// Converts the string to an Integer.
        /// </summary>
        /// <param name="value">The string to convert.</param>
        /// <returns>The Integer, or 0.</returns>
        public static int ToInt32(this string value) {
            int result;
            return int.TryParse(value, out result) ? result : 0;
        }
        /// <summary>
        /// Converts the string to a Double.
        /// </summary>
        /// <param name="value">The string to convert.</param>
        /// <returns>The Double, or 0.</returns>
        public static double ToDouble(this string value) {
            double result;
            return double.TryParse(value, out result) ? result : 0;
        }
        /// <summary>
        /// Converts the string to a DateTime.
        /// </summary>
        /// <param name="value">The string to convert.</param>
        /// <returns>The DateTime, or DateTime.MinValue.</returns>
        public static DateTime ToDateTime(this string value) {
            DateTime result;
            return DateTime.TryParse(value, out result) ? result : DateTime.MinValue;
        }
        /// <summary>
        /// Converts the string to the same moment as a DateTime in UTC.
        /// </summary>
        /// <param name="value">The string to convert.</param>
        /// <returns>The DateTime in UTC, or DateTime.MinValue.</returns>
        public static DateTime ToDateTimeUtc(this string value) {
            DateTime result;
            return DateTime.TryParse(value, out result) ? result.ToUniversalTime() : DateTime.MinValue;
        }
        #endregion
    }
}
