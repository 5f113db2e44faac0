/*
 * Turns a date joker, three day, month and year parts split by '.' or '/', into a DateTime, and
 * builds such jokers from a DayMonth. Parse splits the text, GetDateParts assigns the pieces by
 * datePartsOrder, GetDatePartOperations resolves each piece to a base plus a signed offset, and
 * FixYear, FixMonth and FixDay pull the sums into calendar range before the date is built. A base
 * is a number, '<' for the range start, '>' for the range end, or nothing for today. A malformed
 * joker makes Parse return today with Success false.
 */
using System;
using System.Linq;

namespace Obbenix.Fa.Shared.Utilities.DateJokers
{
    /// <summary>
    /// Date joker parsing
    /// </summary>
    public static class DateJokerHelper
    {
        #region Constants

        /// <summary>
        /// Either sign splits a part into base and offset; which sign it was is read back from the
        /// original text by position.
        /// </summary>
        private static readonly char[] operationSplitters = new[] { '+', '-' };
        public static readonly char[] JockerSplitters = new[] { '.', '/' };

        /// <summary>
        /// Fixes the position of each part in the joker: day first, then month, then year, as in
        /// 01.04.2024.
        /// </summary>
        private static readonly DatePartType[] datePartsOrder = new[]
        {
            DatePartType.Day,
            DatePartType.Month,
            DatePartType.Year
        };

        private const char plusSign = '+';
        private const char minusSign = '-';
        public const string JockerBeginSign = "<";
        public const string JockerEndSign = ">";
        /// <summary>
        /// An empty base, as in the year part of 01.04.+1, stands for today's value of that part.
        /// </summary>
        private const string jockerCurrentDateSign = "";

        #endregion Constants

        private enum DatePartType
        {
            Year,
            Month,
            Day
        }

        /// <summary>
        /// Main parser
        /// </summary>
        public static ParseResult Parse(string joker, DateTime dateFrom, DateTime dateUntil)
        {
            DateRange dateRange = new DateRange(dateFrom, dateUntil);

            // Either separator may be used, even mixed, so 01/04.2024 splits into the same three
            // parts.
            string[] parts = joker.Split(JockerSplitters);

            if (parts.Length != datePartsOrder.Length)
            {
                return InvalidResult(dateRange);
            }

            var dateParts = GetDateParts(parts);

            // Parts are checked day, month, year and the first failure skips the rest; every
            // failure yields the same invalid result.
            if (
                !GetDatePartOperations(dateParts.Item3, DatePartType.Day, dateRange, out var dayOperations)
                || !GetDatePartOperations(dateParts.Item2, DatePartType.Month, dateRange, out var monthOperations)
                || !GetDatePartOperations(dateParts.Item1, DatePartType.Year, dateRange, out var yearOperations)
                )
            {
                return InvalidResult(dateRange);
            }

            // Each part is its base plus its signed offset, then clamped; with dateFrom
            // 2023-05-10, 01.04.<+1 gives year 2023 + 1 = 2024, month 4, day 1.
            var year = FixYear(yearOperations.Item1 + yearOperations.Item2);
            var month = FixMonth(monthOperations.Item1 + monthOperations.Item2);
            // The day is fixed last because its upper bound depends on the already fixed year and
            // month.
            var day = FixDay(year: year, month: month, dayValue: dayOperations.Item1 + dayOperations.Item2);

            return new ParseResult(new DateTime(year: year, month: month, day: day), true);
        }

        /// <summary>
        /// Builds text that Parse reads back. A fixed joker carries the literal year and ignores
        /// the sign, e.g. 01.04.2024; otherwise the year part is the sign plus the offset from the
        /// tenant fiscal year, so currentYear 2023 against fiscal year 2024 with '&lt;' gives
        /// 01.04.&lt;-1, the reverse gives 01.04.&lt;+1, and equal years give 01.04.&lt;.
        /// </summary>
        public static string GetJoker(DayMonth dayMonth, bool isFixed, int currentYear, int currentTenantFiscalYear, string jockerSign)
        {
            if (isFixed)
            {
                if (jockerSign == JockerBeginSign)
                {
                    return $"{dayMonth}{currentYear}";
                }
                return $"{dayMonth}{currentYear}";
            }

            var yearDifference = currentYear - currentTenantFiscalYear;
            string prefix = dayMonth.ToString() + jockerSign;

            if (yearDifference < 0)
            {
                return $"{prefix}{yearDifference}";
            }
            else if (yearDifference > 0)
            {
                return $"{prefix}+{yearDifference}";
            }
            else
            {
                return $"{prefix}";
            }
        }

        /// <summary>
        /// Small years are read as this century: 24 becomes 2024 and 998 becomes 2998; from 999 to
        /// 9999 the value is kept, and anything above is capped at 9999.
        /// </summary>
        private static int FixYear(int yearValue)
        {
            var result = yearValue;

            if (yearValue < 999)
            {
                result = 2000 + yearValue;
            }
            else if (yearValue > 9999)
            {
                result = 9999;
            }
            else if (yearValue < 0)
            {
                result = 1;
            }

            return result;
        }

        /// <summary>
        /// Months 1 to 12 pass unchanged, anything below 1 becomes 1, and larger values wrap
        /// without changing the year: 14 gives (13 % 12) + 1 = 2, so 01.12+2.2024 lands in February
        /// 2024.
        /// </summary>
        private static int FixMonth(int monthValue)
        {
            int result = monthValue;
            if (result > 0 && result < 13)
            {
                return result;
            }

            if (monthValue < 1)
            {
                result = 1;
            }
            else
            {
                result = (result - 1) % 12 + 1;
            }

            return result;
        }

        /// <summary>
        /// Clamps the day into the real length of the month, so 31 in February 2024 becomes 29 and
        /// 0 or less becomes 1; year and month must already be valid for DaysInMonth.
        /// </summary>
        private static int FixDay(int year, int month, int dayValue)
        {
            if (dayValue < 1)
            {
                return 1;
            }

            var maxDay = DateTime.DaysInMonth(year, month);

            if (dayValue > maxDay)
            {
                return maxDay;
            }
            return dayValue;
        }

        /// <summary>
        /// Resolves one part into a base and a signed offset: the year part '&lt;-1' with dateFrom
        /// 2023-05-10 gives (2023, -1), and '15' gives (15, 0). Returns false, leaving (0, 0), for
        /// more than one sign, a non-numeric base, a base below 1 or a non-numeric offset.
        /// </summary>
        private static bool GetDatePartOperations(string datePart, DatePartType partType, DateRange dateRange, out ValueTuple<int, int> operations)
        {
            operations = new ValueTuple<int, int>(0, 0);

            var operationParts = datePart.Split(operationSplitters);
            int result;

            if (operationParts.Length > 2)
            {
                return false;
            }

            string baseValue = operationParts[0];
            string operationValue = operationParts.Length == 2 ? operationParts[1] : null;
            // The matched splitter is the character right after the base in the original text, so
            // in '<-1' the symbol is '-'.
            string operationSymbol = operationParts.Length == 2 ? datePart.Substring(baseValue.Length, 1) : null;

            switch (baseValue)
            {
                case jockerCurrentDateSign:
                    result = GetDatePartValue(DateTime.Today, partType);
                    break;

                case JockerBeginSign:
                    result = GetDatePartValue(dateRange.DateFrom, partType);
                    break;

                case JockerEndSign:
                    result = GetDatePartValue(dateRange.DateUntil, partType);
                    break;

                default:
                    if (!int.TryParse(baseValue, out result))
                    {
                        return false;
                    }
                    break;
            }

            // Rejects zero and negative numeric bases such as 0.04.2024; bases taken from a date
            // are always at least 1.
            if (result < 1)
            {
                return false;
            }

            if (operationParts.Length == 1
                )
            {
                operations = new ValueTuple<int, int>(result, 0);
                return true;
            }
            else
            {
                // An empty or non-numeric offset, as in '<+' or '<+x', fails the whole part.
                if (!int.TryParse(operationValue, out int operationIntValue))
                {
                    return false;
                }

                if (operationSymbol == plusSign.ToString())
                {
                    operations = new ValueTuple<int, int>(result, operationIntValue);
                    return true;
                }
                else
                {
                    // Any symbol other than '+' can only be '-', the other splitter, so the offset
                    // is negated.
                    operations = new ValueTuple<int, int>(result, -operationIntValue);
                    return true;
                }
            }
        }

        private static int GetDatePartValue(DateTime temaplteDate, DatePartType partType)
        {
            int value;

            switch (partType)
            {
                case DatePartType.Day:
                    value = temaplteDate.Day;
                    break;

                case DatePartType.Month:
                    value = temaplteDate.Month;
                    break;

                case DatePartType.Year:
                    value = temaplteDate.Year;
                    break;

                default:
                    throw new ArgumentException();
            }

            return value;
        }

        /// <summary>
        /// Hands out the split pieces in datePartsOrder sequence and strips whitespace, so ' 01 .
        /// 04 . 2024 ' reads like 01.04.2024; the tuple is ordered year, month, day.
        /// </summary>
        private static ValueTuple<string, string, string> GetDateParts(string[] parts)
        {
            string year = string.Empty;
            string month = string.Empty;
            string day = string.Empty;

            int i = 0;

            foreach (var datePart in datePartsOrder)
            {
                switch (datePart)
                {
                    case DatePartType.Year:
                        year = parts[i++];
                        break;

                    case DatePartType.Month:
                        month = parts[i++];
                        break;

                    case DatePartType.Day:
                        day = parts[i++];
                        break;
                }
            }

            return new ValueTuple<string, string, string>(year.RemoveWhitespace(), month.RemoveWhitespace(), day.RemoveWhitespace());
        }

        /// <summary>
        /// A failed parse still carries a date, today's, so callers must check Success before using
        /// it.
        /// </summary>
        private static ParseResult InvalidResult(DateRange dateRange)
        {
            return new ParseResult(GetDefaultDate(dateRange), false);
        }

        private static DateTime GetDefaultDate(DateRange dateRange)
        {
            return DateTime.Today;
        }

        public static string RemoveWhitespace(this string input)
        {
            return new string(input.ToCharArray()
                .Where(c => !Char.IsWhiteSpace(c))
                .ToArray());
        }

        /// <summary>
        /// Every character must be a digit, so an empty string also returns true.
        /// </summary>
        public static bool IsNumber(this string input)
        {
            return input.ToCharArray().All(char.IsDigit);
        }
    }

    /// <summary>
    /// Day and month part of date
    /// </summary>
    public record DayMonth(int Day, int Month)
    {
        /// <summary>
        /// Default empty value
        /// </summary>
        public static DayMonth None { get; } = new DayMonth(-1, -1);

        public static DayMonth CreateDayMonth(DateTime dateTime)
        {
            return new DayMonth(dateTime.Day, dateTime.Month);
        }

        /// <summary>
        /// Ends with a dot, e.g. 01.04., so appending a year or a sign with offset gives a
        /// three-part joker for Parse.
        /// </summary>
        public override string ToString()
        {
            return $"{Day:D2}.{Month:D2}.";
        }
    }

    /// <summary>
    /// Start and end pair used to resolve '&lt;' and '&gt;' bases; separate from the Balances
    /// DateRange, which holds Date values.
    /// </summary>
    record DateRange(DateTime DateFrom, DateTime DateUntil);

    /// <summary>
    /// Parse result
    /// </summary>
    public record ParseResult(DateTime Date, bool Success);
}
