/*
 * Preset for the party address list. Its only own setting is an additional title bound to
 * additionalTitle, reset to an empty string after the base defaults.
 */
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Party;

internal class PartyAddressList : BaseReportPresets
{
    [StructuredJsonPath("additionalTitle")]
    public string AdditionalTitle { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        AdditionalTitle = string.Empty;
    }
}
