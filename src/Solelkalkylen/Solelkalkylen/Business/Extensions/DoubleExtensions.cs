/*
 * Extension helpers that turn doubles into rounded integers, whole percentages and space-grouped
 * number strings.
 */
using System;
using System.Globalization;

namespace Solelkalkylen.Business.Extensions
{
    public static class DoubleExtensions
    {
        public static int ToInt(this double doubleValue)
        {
            // Convert.ToInt32 rounds half to even, so 2.5 gives 2 and 3.5 gives 4. It throws
            // OverflowException outside the int range.
            return Convert.ToInt32(doubleValue);
        }

        public static int ToPercentInt(this double doubleValue)
        {
            // Scales a fraction to percent before rounding, e.g. 0.15 gives 15.
            return Convert.ToInt32(doubleValue * 100);
        }

        public static string ToThousandSeparatedString(this double doubleValue, bool withDecimals = false)
        {
            // The invariant format is read-only, so a clone is changed to group thousands with a
            // space. For example, 1234567.891 gives "1 234 568", or "1 234 567.89" with decimals.
            var numberGroupFormat = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
            numberGroupFormat.NumberGroupSeparator = " ";
            return withDecimals
                ? doubleValue.ToString("#,0.00", numberGroupFormat)
                : doubleValue.ToString("#,0", numberGroupFormat);
        }
    }
}
