/*
 * Checks the DateTime extension helpers against one fixed UTC moment: the ten-second tolerance of
 * IsApproximatelyEqualTo, rounding down to the minute, string output, and the strict, silent and
 * defaulting string parsers. Tests that depend on the clock compare through
 * IsApproximatelyEqualTo, not exact equality.
 */
namespace Common.Support.Tests
{
    using System;

    using Common.Support.Extensions;

    using Xunit;

    public class DateTimeExtensionsTests
    {
        /// <summary>
        /// The 345 ms part lets the string test show seven fractional digits and lets the rounding
        /// test show seconds and milliseconds being dropped.
        /// </summary>
        private static readonly DateTime Moment = new DateTime(2016, 1, 2, 12, 54, 45, 345, DateTimeKind.Utc);

        [Fact]
        public void IsApproximatelyEqualTo_AllowsTenSecondsEitherWay()
        {
            Assert.True(Moment.IsApproximatelyEqualTo(Moment.AddSeconds(10)));
            Assert.True(Moment.IsApproximatelyEqualTo(Moment.AddSeconds(-10)));
            // 10001 ms is one millisecond past the tolerance, so exactly ten seconds counts as
            // equal.
            Assert.False(Moment.IsApproximatelyEqualTo(Moment.AddMilliseconds(10001)));
        }

        [Fact]
        public void ToRoundedTime_RoundsDownToTheMinute()
        {
            Assert.Equal(new DateTime(2016, 1, 2, 12, 54, 0, DateTimeKind.Utc), Moment.ToRoundedTime());
        }

        [Fact]
        public void ToStandardizedString_GivesIso8601OrNull()
        {
            // A UTC value gives seven fractional digits and a trailing Z, and the nullable
            // overload gives the same text.
            Assert.Equal("2016-01-02T12:54:45.3450000Z", Moment.ToStandardizedString());
            Assert.Equal("2016-01-02T12:54:45.3450000Z", ((DateTime?)Moment).ToStandardizedString());
            Assert.Null(((DateTime?)null).ToStandardizedString());
        }

        [Fact]
        public void ToStandardizedDateTime_ParsesOrThrows()
        {
            // DateTime equality ignores Kind, so this checks only the parsed date and time.
            Assert.Equal(new DateTime(2016, 1, 2, 12, 54, 45), DateTimeExtensions.ToStandardizedDateTime("2016-01-02T12:54:45"));
            Assert.Throws<InvalidCastException>(() => DateTimeExtensions.ToStandardizedDateTime("nope"));
            // Empty input throws ArgumentNullException rather than the InvalidCastException used
            // for unparseable text.
            Assert.Throws<ArgumentNullException>(() => DateTimeExtensions.ToStandardizedDateTime(""));
        }

        [Fact]
        public void ToStandardizedDateTime_SilentAndDefaultForms()
        {
            Assert.Equal(new DateTime(2016, 1, 2), DateTimeExtensions.ToStandardizedDateTimeSilently("2016-01-02"));
            Assert.Null(DateTimeExtensions.ToStandardizedDateTimeSilently("nope"));
            // Empty input falls back to the current time, so the result is checked with the
            // ten-second tolerance.
            Assert.True(DateTimeExtensions.ToStandardizedDateTimeDefaultNow("").IsApproximatelyEqualTo(DateTime.Now));
            Assert.Equal(DateTime.MinValue, DateTimeExtensions.ToStandardizedDateTimeDefaultMinValue(""));
            Assert.Equal(new DateTime(2016, 1, 2), DateTimeExtensions.ToStandardizedDateTimeDefaultMinValue("2016-01-02"));
        }

        [Fact]
        public void GetDateTimeWithOffset_AddsHoursToNow()
        {
            Assert.True(DateTimeExtensions.GetDateTimeWithOffset(24).IsApproximatelyEqualTo(DateTime.Now.AddHours(24)));
        }
    }
}
