/*
 * Holds options for a general-ledger transaction log: a period, a show-only-modified filter and an
 * extra title. OnReset runs the base reset and then sets the period to the current fiscal year.
 */
#nullable enable

using System;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Gl;

internal class GlTransactionLog : BaseReportPresets
{
    [StructuredJsonPath("period.dateFrom")] public DateOnly DateFrom { get; set; }
    [StructuredJsonPath("period.dateTo")] public DateOnly DateUntil { get; set; }
    [StructuredJsonPath("filters.showOnlyModified")] public bool ShowOnlyModified { get; set; }
    [StructuredJsonPath("additionalTitle")] public string AdditionalTitle { get; set; } = default!;

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
        // This filter resets to true rather than false, so the modified-only option starts
        // switched on.
        ShowOnlyModified = true;
        AdditionalTitle = String.Empty;
    }
}
