/*
 * Holds options for a VAT control report: a period, two display toggles, a currency code and an
 * extra title. OnReset runs the base reset, then sets the period to the current fiscal year and
 * sets the toggles to false and the text fields to empty strings.
 */
#nullable enable

using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Gl;

internal class GlVatControl : BaseReportPresets
{
    [StructuredJsonPath("period.dateFrom")] public DateOnly DateFrom { get; set; }
    [StructuredJsonPath("period.dateTo")] public DateOnly DateUntil { get; set; }
    [StructuredJsonPath("display.withDetails")] public Boolean WithDetails { get; set; }
    [StructuredJsonPath("display.withDifferencePostings")] public Boolean WithDifferencePostings { get; set; }
    /// <summary>
    /// Because of this initializer, CurrencyCode is an empty string rather than null even before
    /// OnReset runs.
    /// </summary>
    [StructuredJsonPath("currency.code")] public String CurrencyCode { get; set; } = String.Empty;
    [StructuredJsonPath("additionalTitle")] public string AdditionalTitle { get; set; } = default!;

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
        AdditionalTitle = String.Empty;
        WithDetails = false;
        WithDifferencePostings = false;
        CurrencyCode = String.Empty;
    }
}
