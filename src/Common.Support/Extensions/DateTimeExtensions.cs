namespace Common.Support.Extensions 
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Extensions for DateTime
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Extension for DateTime to determine if two dates are approximately the same 
        /// Approximately is defined as within 10 seconds of eachother
        /// </summary>
        /// <param name="firstDateTime">A date</param>
        /// <param name="secondDateTime">A date</param>
        /// <returns>True if DateTimes are within 10 seconds of eachother</returns>
        public static bool IsApproximatelyEqualTo(this DateTime firstDateTime, DateTime secondDateTime)
        {
            // Math.Abs makes argument order irrelevant, and the bound is inclusive: 12:00:00 and
            // 12:00:10 are equal, 12:00:10.001 is not. Subtraction ignores DateTimeKind, so a UTC
            // and a local value are compared by ticks alone.
            return Math.Abs((secondDateTime - firstDateTime).TotalMilliseconds) <= 10000;
        }

        /// <summary>
        /// Rounds down DateTime to the closest minute
        /// For example - 2016-01-02 12:54:45.345 to 2016-01-02 12:54:00
        /// </summary>
        /// <param name="dateTime">DateTime being rounded</param>
        /// <returns>DateTime rounded down</returns>
        public static DateTime ToRoundedTime(this DateTime dateTime)
        {
            // Rebuilding from Date plus hours and minutes drops seconds and sub-second ticks, so
            // 12:54:45.345 becomes 12:54:00. It truncates rather than rounds.
            return dateTime.Date.AddHours(dateTime.Hour).AddMinutes(dateTime.Minute);
        }

        /// <summary>
        /// Extension for DateTime to convert to our standard string format
        /// </summary>
        /// <param name="source">DateTime</param>
        /// <returns>ISO 8601 date string</returns>
        public static string ToStandardizedString(this DateTime source)
        {
            // The "o" round-trip format keeps all seven fractional digits and marks the Kind: UTC
            // ends in "Z", local carries an offset, and unspecified has neither.
            return source.ToString("o");
        }

        /// <summary>
        /// Extension for DateTime to convert nullable dates to our standard string format
        /// </summary>
        /// <param name="source">DateTime</param>
        /// <returns>ISO 8601 date string or null if date is null</returns>
        public static string ToStandardizedString(this DateTime? source)
        {
            // A null input returns null, not an empty string.
            return source?.ToStandardizedString();
        }

        /// <summary>
        /// converts a string to our standard DateTime representation
        /// </summary>
        /// <param name="sourceValue">string to convert</param>
        /// <returns>DateTime</returns>
        public static DateTime ToStandardizedDateTime(string sourceValue)
        {
            // An empty string also throws ArgumentNullException, not ArgumentException.
            if (string.IsNullOrEmpty(sourceValue))
            {
                throw new ArgumentNullException();
            }

            DateTime resultValue;
            // Invariant culture keeps parsing independent of the thread culture. AssumeLocal
            // treats text without zone information as local time.
            if (DateTime.TryParse(sourceValue, Culture, Styles, out resultValue))
            {
                return resultValue;
            }
            // Unparseable text raises InvalidCastException, not FormatException.
            throw new InvalidCastException("sourceValue was not a parseable " + typeof(DateTime) + ". Value: " + sourceValue);
        }

        /// <summary>
        /// converts a string to our standard DateTime representation silently
        /// </summary>
        /// <param name="sourceValue">string to convert</param>
        /// <returns>DateTime</returns>
        public static DateTime? ToStandardizedDateTimeSilently(string sourceValue)
        {
            try
            {
                return ToStandardizedDateTime(sourceValue);
            }
            catch
            {
                // The bare catch returns null for every failure, so null, empty and unparseable
                // input cannot be told apart here.
                return null;
            }
        }

        /// <summary>
        /// converts a string to our standard DateTime representation, defaulting to DateTime.Now
        /// </summary>
        /// <param name="sourceValue">string to convert</param>
        /// <returns>DateTime (DateTime.Now)</returns>
        public static DateTime ToStandardizedDateTimeDefaultNow(string sourceValue)
        {
            // Only null or empty input falls back to local now. Whitespace or bad text still
            // throws.
            return string.IsNullOrEmpty(sourceValue) ? DateTime.Now : ToStandardizedDateTime(sourceValue);
        }

        /// <summary>
        /// converts a string to our standard DateTime representation, defaulting to DateTime.MinValue
        /// </summary>
        /// <param name="sourceValue">string to convert</param>
        /// <returns>DateTime (MinValue)</returns>
        public static DateTime ToStandardizedDateTimeDefaultMinValue(string sourceValue)
        {
            // Only null or empty input maps to MinValue. Other bad text still throws.
            return string.IsNullOrEmpty(sourceValue) ? DateTime.MinValue : ToStandardizedDateTime(sourceValue);
        }

        /// <summary>
        /// Returns a DateTime with specified number of hours from current time 
        /// I.E 1 day would be 24
        /// </summary>
        public static DateTime GetDateTimeWithOffset(int offset)
        {
            // Null always takes the DateTime.Now branch. An offset of 24 gives this time tomorrow,
            // and negative offsets go back.
            return ToStandardizedDateTimeDefaultNow(null).AddHours(offset);
        }

        private static readonly CultureInfo Culture = CultureInfo.InvariantCulture;

        private static readonly DateTimeStyles Styles = DateTimeStyles.AssumeLocal;
    }
}
