/*
 * Debtor turnover preset that keeps the Turnover defaults unchanged, including its three
 * fiscal-year periods; OnReset only delegates to the base.
 */
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Receivables;

internal class DebtorTurnover : Turnover
{
    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
    }
}
