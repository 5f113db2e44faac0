/*
 * Extends the chart-of-accounts presets with zero-balance and empty-item switches for a
 * starting-balance report, plus a previous-period flag. OnReset runs the base reset first and then
 * overrides some inherited defaults.
 */
#nullable enable

using System;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Gl;

internal class StartingBalance : CoaReportPresets
{
    [StructuredJsonPath("previousPeriod.useCustom")] public Boolean UseForPreviousYear { get; set; }
    [StructuredJsonPath("groups.showZeroBalanceGroups")] public Boolean InclZeroGroup { get; set; }
    [StructuredJsonPath("counters.showZeroBalanceCounters")] public Boolean InclZeroCounterResult { get; set; }
    [StructuredJsonPath("accounts.showZeroBalanceAccounts")] public Boolean InclZeroAccount { get; set; }
    [StructuredJsonPath("accounts.showEmptyItems")] public Boolean InclEmptyItem { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        // InclAccountCode is inherited from CoaReportPresets. Because it is set after
        // base.OnReset, it ends up true whatever the base reset assigned.
        InclAccountCode = true;
        UseForPreviousYear = true;
        // Zero-balance groups and counters start shown, while zero-balance accounts and empty
        // items start hidden.
        InclZeroGroup = true;
        InclZeroCounterResult = true;
        InclZeroAccount = false;
        InclEmptyItem = false;
    }
}
