using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Obbenix.Core.Common.Helpers
{
    /// <summary>A span of days, both ends included.</summary>
    public record DatePeriod(DateTime DateFrom, DateTime DateUntil);

    public static class DateHelper
    {
        /// <summary>The calendar months from dateFrom to dateUntil, the first and last cut to the span.</summary>
        public static IEnumerable<DatePeriod> GetMonthlyPeriods(DateTime dateFrom, DateTime dateUntil)
        {
            for (DateTime start = dateFrom.Date; start <= dateUntil.Date; start = new DateTime(start.Year, start.Month, 1).AddMonths(1))
            {
                DateTime end = new DateTime(start.Year, start.Month, 1).AddMonths(1).AddDays(-1);
                yield return new DatePeriod(start, end < dateUntil.Date ? end : dateUntil.Date);
            }
        }
    }

    public static class InvoiceHelper
    {
        /// <summary>A party name as names are compared: letters and digits only, without accents, in upper case.</summary>
        public static string GetNormalizedString(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            string decomposed = value.Normalize(NormalizationForm.FormD);
            return new string(decomposed.Where(c => char.IsLetterOrDigit(c) && CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                .Select(char.ToUpperInvariant).ToArray());
        }
    }
}
