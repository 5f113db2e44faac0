/*
 * Preset for the depreciation table on the chart-of-accounts base. It holds a depreciation ID and
 * a planned flag under the depreciation JSON path, which OnReset sets to -1 and true.
 */
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Special;

internal class DepreciationTable : BaseCoaReportPresets
{
    [StructuredJsonPath("depreciation.depreciationId")]
    public int DepreciationFID { get; set; }

    [StructuredJsonPath("depreciation.isPlanned")]
    public bool IsPlaned { get; set; }


    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        DepreciationFID = -1;
        IsPlaned = true;
    }
}
