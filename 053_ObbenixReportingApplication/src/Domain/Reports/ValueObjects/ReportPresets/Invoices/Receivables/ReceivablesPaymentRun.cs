/*
 * Reuses the PaymentRun presets for receivables. Its OnReset only calls the base reset.
 */
#nullable enable

using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Receivables;

internal class ReceivablesPaymentRun : PaymentRun
{
    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
    }
}
