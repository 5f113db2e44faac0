/*
 * One fiscal year as a date range that knows the years beside it. TenantFiscalYears sets those
 * links after sorting, and a missing neighbour returns the None sentinel instead of null.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.VatReportLists;

public sealed record TenantFiscalYear(DateRange Range)
{
    private TenantFiscalYear? _previous;
    private TenantFiscalYear? _next;

    public static TenantFiscalYear None { get; } =
        new TenantFiscalYear(new DateRange(DateOnly.MinValue, DateOnly.MinValue));

    public bool IsNone => this == None;

    /// <summary>
    /// At the first year this yields None, so a caller walking back through the years stops on
    /// IsNone.
    /// </summary>
    public TenantFiscalYear Previous => _previous ?? None;

    public TenantFiscalYear Next => _next ?? None;

    public bool Contains(Date date) => Range.Contains(date);

    /// <summary>
    /// A VAT period belongs to the year containing its last day, so a period crossing a year
    /// boundary counts toward the year it ends in.
    /// </summary>
    public bool Contains(VatPeriod period) => Contains(Date.Of((DateOnly)period.DateRange.DateUntil));

    public override string ToString()
        => $"'{Range.DateFrom.Value:yyyy-MM-dd}' - '{Range.DateUntil.Value:yyyy-MM-dd}'";

    internal void LinkPrevious(TenantFiscalYear previous) => _previous = previous;

    internal void LinkNext(TenantFiscalYear next) => _next = next;
}
