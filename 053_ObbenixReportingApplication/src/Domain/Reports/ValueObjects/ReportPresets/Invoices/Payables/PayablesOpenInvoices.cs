/*
 * Adds authorization filters to the shared OpenInvoices presets for payables: an authorizer id and
 * two not-authorized flags. The base reset runs before these defaults are applied.
 */
#nullable enable

using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Payables;

internal class PayablesOpenInvoices : OpenInvoices
{
    [StructuredJsonPath("authorization.authorizerId")] public int AuthorizerFID { get; set; }
    [StructuredJsonPath("authorization.includeNotAuthorized")] public bool InclNotAuthorized { get; set; }
    [StructuredJsonPath("authorization.onlyNotAuthorized")] public bool OnlyNotAuthorized { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        // The authorizer resets to -1, and both authorization flags start as false.
        AuthorizerFID = -1;
        InclNotAuthorized = false;
        OnlyNotAuthorized = false;
    }
}
