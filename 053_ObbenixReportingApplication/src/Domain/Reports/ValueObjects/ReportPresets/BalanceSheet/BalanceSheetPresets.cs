/*
 * Balance sheet presets with no settings of their own; a reset applies only the inherited
 * defaults.
 */
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.BalanceSheet;

internal class BalanceSheetPresets: BalanceSheetPresetsBase
{
    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
    }
}
