/*
 * Preset for a report on one cost center. It inherits the account and zero-balance display flags
 * from BaseCostCenters and adds a period, a previous-year flag and a single cost-center ID. A
 * reset first runs the base defaults, then sets the members declared here.
 */
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.CostCenters;

internal class CostCenterSingle : BaseCostCenters
{
    /// <summary>
    ///     Use Setting For Previous Year
    /// </summary>
    [StructuredJsonPath("previousPeriod.useCustom")]
    public bool UseForPreviousYear { get; set; }

    /// <summary>
    ///     Cost Center 1
    /// </summary>
    [StructuredJsonPath("costCenters.costCenter1")]
    public int CostCenter1 { get; set; }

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
        base.OnReset(presetsContext);
        // The period covers the whole current fiscal year, taken from the reset context.
        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
        UseForPreviousYear = false;
        // CostCenter1 starts at -1 rather than the int default of 0, and the previous-year setting
        // starts switched off.
        CostCenter1 = -1;
    }
}
