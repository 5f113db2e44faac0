/*
 * Preset for client address labels. Its only own setting is a client ID bound to clientId, reset
 * to Guid.Empty after the base defaults.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Special;

internal class ClientAddressLabels : BaseReportPresets
{
    [StructuredJsonPath("clientId")]
    public Guid ClientGUID { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        ClientGUID = Guid.Empty;
    }
}
