using System;
using System.Data;

namespace Obbenix.Fa.Vats.Migrations
{
    /// <summary>
    /// Resolves a single <see cref="DateTime"/> for a legacy VAT-report
    /// filter row to be used as the report's generation date.
    /// </summary>
    /// <remarks>
    /// <para>
    /// The candidate columns are tried in order:
    /// </para>
    /// <list type="number">
    /// <item><description>
    /// <c>printDate</c> — the print-frame date; preferred because it
    /// reflects user-driven print intent.
    /// </description></item>
    /// <item><description>
    /// <c>date</c> — the report-entry date.
    /// </description></item>
    /// <item><description>
    /// <c>dateUntil</c> — the period-end date as a last-resort surrogate.
    /// </description></item>
    /// <item><description>
    /// <see cref="DateTime.MinValue"/> — unconditional fallback when none
    /// of the columns is present or populated.
    /// </description></item>
    /// </list>
    /// </remarks>
    public static class LegacyVatReportGenerationDate
    {
        /// <summary>
        /// Returns the first populated date among
        /// [<c>printDate</c>], [<c>date</c>], [<c>dateUntil</c>]. Returns
        /// <see cref="DateTime.MinValue"/> if none is populated.
        /// </summary>
        public static DateTime Resolve(DataRow filterRow)
        {
            // The order is the rule: a print date wins even when an entry date or period end is
            // also populated.
            var printDate = GetDate(filterRow, "printDate");
            if (printDate.HasValue)
            {
                return printDate.Value;
            }
            var date = GetDate(filterRow, "date");
            if (date.HasValue)
            {
                return date.Value;
            }
            var dateUntil = GetDate(filterRow, "dateUntil");
            if (dateUntil.HasValue)
            {
                return dateUntil.Value;
            }
            // Callers see MinValue, not an exception, when no candidate is present or populated,
            // so it must be treated as "unknown".
            return DateTime.MinValue;
        }

        private static DateTime? GetDate(DataRow filterRow, string columnName)
        {
            // A missing column counts like a null one, so tables lacking printDate or date fall
            // through to the next candidate.
            if (!filterRow.Table.Columns.Contains(columnName))
            {
                return null;
            }
            var value = filterRow[columnName];
            // The cast throws InvalidCastException when a populated column holds a non-DateTime
            // value; only DBNull maps to null.
            return value == DBNull.Value ? null : (DateTime)value;
        }
    }
}
