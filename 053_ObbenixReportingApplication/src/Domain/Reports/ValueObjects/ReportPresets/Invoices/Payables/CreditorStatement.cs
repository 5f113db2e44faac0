/*
 * Extends the shared Statement presets with one flag stored under filters.includeNotAuthorized. A
 * reset turns the flag on after the base defaults have been applied.
 */
#nullable enable

using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Payables;

internal class CreditorStatement : Statement
{
    [StructuredJsonPath("filters.includeNotAuthorized")] public bool InclNotAuthorized { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        InclNotAuthorized = true;
    }
}
