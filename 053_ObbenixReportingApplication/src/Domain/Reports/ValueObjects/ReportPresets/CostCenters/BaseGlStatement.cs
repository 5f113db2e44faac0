/*
 * Shared base for the general-ledger statement presets. It adds a reporting period, stored under
 * period.dateFrom and period.dateTo, which a reset fills from the current fiscal year in the
 * presets context.
 */
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.CostCenters;

internal abstract class BaseGlStatement : BaseReportPresets
{
    /// <summary>
    ///     Date From
    /// </summary>
    [StructuredJsonPath("period.dateFrom")]
    public DateOnly DateFrom { get; set; }

    /// <summary>
    ///     Date Until
    /// </summary>
    [StructuredJsonPath("period.dateTo")]
    public DateOnly DateUntil { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        // Base defaults are applied first, so the period assigned next replaces any value the base
        // sets for the same members.
        base.OnReset(presetsContext);
        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
    }
}
