using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.CostCenters;

/// <summary>
/// Preset with up to seven cost-center slots, compared over one period.
/// </summary>
internal class CostCenters : BaseCostCenters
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
    ///     Cost Center 2
    /// </summary>
    [StructuredJsonPath("costCenters.costCenter2")]
    public int CostCenter2 { get; set; }

    /// <summary>
    ///     Cost Center 3
    /// </summary>
    [StructuredJsonPath("costCenters.costCenter3")]
    public int CostCenter3 { get; set; }

    /// <summary>
    ///     Cost Center 4
    /// </summary>
    [StructuredJsonPath("costCenters.costCenter4")]
    public int CostCenter4 { get; set; }

    /// <summary>
    ///     Cost Center 5
    /// </summary>
    [StructuredJsonPath("costCenters.costCenter5")]
    public int CostCenter5 { get; set; }

    /// <summary>
    ///     Cost Center 6
    /// </summary>
    [StructuredJsonPath("costCenters.costCenter6")]
    public int CostCenter6 { get; set; }

    /// <summary>
    ///     Cost Center 7
    /// </summary>
    [StructuredJsonPath("costCenters.costCenter7")]
    public int CostCenter7 { get; set; }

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

    /// <summary>
    /// The period defaults to the current fiscal year, and the previous-year override is off.
    /// </summary>
    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        DateFrom = presetsContext.CurrentFiscalYear.DateFrom;
        DateUntil = presetsContext.CurrentFiscalYear.DateUntil;
        UseForPreviousYear = false;
        // -1 marks an unselected slot, so all seven slots start empty.
        CostCenter1 = -1;
        CostCenter2 = -1;
        CostCenter3 = -1;
        CostCenter4 = -1;
        CostCenter5 = -1;
        CostCenter6 = -1;
        CostCenter7 = -1;
    }
}
