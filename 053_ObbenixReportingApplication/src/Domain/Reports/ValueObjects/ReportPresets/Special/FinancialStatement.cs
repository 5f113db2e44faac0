/*
 * Financial statement preset that adds no settings of its own. OnReset only delegates to the
 * chart-of-accounts base, so every default comes from there.
 */
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Special;

internal class FinancialStatement : BaseCoaReportPresets
{
    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
    }
}
