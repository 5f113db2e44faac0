/*
 * Reuses the Turnover presets as they are. Its OnReset only calls the base reset and adds no
 * properties.
 */
#nullable enable

using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Payables;

internal class CreditorTurnover : Turnover
{
    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
    }
}
