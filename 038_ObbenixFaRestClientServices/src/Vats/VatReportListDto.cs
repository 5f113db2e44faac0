/*
 * Carries two read-only lists of VAT report items: Periods and CustomPeriods.
 */
namespace Obbenix.Fa.Rest.Client.Services.Vats;

public record VatReportListDto(
    IReadOnlyList<VatReportItem> Periods,
    IReadOnlyList<VatReportItem> CustomPeriods);
