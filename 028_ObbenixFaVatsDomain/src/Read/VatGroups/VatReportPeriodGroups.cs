/*
 * Pairs a date range with a VatReportGroupCollection. It is built either from account amounts
 * dated inside the period or from saved reports selected by their date range. Subtract produces a
 * period spanning both operands and the group-by-group difference.
 */
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.VatGroups;

public sealed class VatReportPeriodGroups
{
    private VatReportPeriodGroups(DateRange period, VatReportGroupCollection groups)
    {
        Period = period;
        Groups = groups;
    }

    public DateRange Period { get; }
    public VatReportGroupCollection Groups { get; }

    public static VatReportPeriodGroups FromVatAccountAmounts(
        DateRange period,
        VatDefinitionResolver vatDefinitionResolver,
        IEnumerable<VatAccountAmount> vatAccountAmounts,
        bool isSimplified)
    {
        // Only account amounts whose date lies in the period reach the collection, so dates
        // outside it never cause group lookups.
        var vatAccountAmountsArray = vatAccountAmounts
            .Where(vatAccountAmount => period.Contains(vatAccountAmount.Date))
            .ToArray();

        return new VatReportPeriodGroups(
            period,
            VatReportGroupCollection.FromVatAccountAmounts(
                vatDefinitionResolver,
                vatAccountAmountsArray,
                isSimplified));
    }
    public static VatReportPeriodGroups FromSavedVatReports(
        DateRange period,
        IEnumerable<SavedVatReport> savedVatReports)
    {
        // Reports are selected as a whole by their date range, and all their group amounts are
        // pooled, so a code repeated across reports is merged into one group.
        var vatGroupAmounts = savedVatReports
            .Where(savedVatReport => period.Contains(savedVatReport.DateRange))
            .SelectMany(savedVatReport => savedVatReport.VatGroupAmounts)
            .ToArray();

        return new VatReportPeriodGroups(
            period,
            VatReportGroupCollection.FromVatGroupAmounts(vatGroupAmounts));
    }

    public VatReportPeriodGroups Subtract(VatReportPeriodGroups other)
    {
        return new VatReportPeriodGroups(
            MergePeriods(other),
            Groups.Subtract(other.Groups));
    }

    /// <summary>
    /// Takes the earlier start and the later end. A period from day 1 to 10 and one from 5 to 20
    /// give 1 to 20.
    /// </summary>
    private DateRange MergePeriods(VatReportPeriodGroups other)
    {
        return new DateRange(
            Period.DateFrom <= other.Period.DateFrom ? Period.DateFrom : other.Period.DateFrom,
            Period.DateUntil >= other.Period.DateUntil ? Period.DateUntil : other.Period.DateUntil);
    }
}
