/*
 * Holds options for a single receivables invoice: the invoice id and nullable text fields for the
 * invoice and credit-note titles and bodies, remarks, salutation and the address position. OnReset
 * clears the id, fills each text from the localization service and sets the address position to
 * false.
 */
#nullable enable

using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;

namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Invoices.Receivables;

internal class ReceivablesSingleInvoice : BaseReportPresets
{
    /// <summary>
    /// Guid.Empty after a reset, so no invoice is chosen until a caller sets an id.
    /// </summary>
    [StructuredJsonPath("invoiceId")] public Guid InvoiceID { get; set; }
    [StructuredJsonPath("text.invoiceTitle")] public string? InvoiceTitle { get; set; }
    [StructuredJsonPath("text.creditNoteTitle")] public string? CreditNoteTitle { get; set; }
    [StructuredJsonPath("text.invoiceBody")] public string? Body { get; set; }
    [StructuredJsonPath("text.creditNoteBody")] public string? CreditNoteBody { get; set; }
    [StructuredJsonPath("text.remarks")] public string? Remarks { get; set; }
    [StructuredJsonPath("text.salutation")] public string? Salutation { get; set; }
    [StructuredJsonPath("formatting.isAddressPositionLeft")] public bool? IsAddressPositionLeft { get; set; }


    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);

        InvoiceID = Guid.Empty;
        // Each key is the class name plus a suffix, for example
        // ReceivablesSingleInvoice.InvoiceTitle. Each text holds whatever the localization service
        // returns for that key.
        InvoiceTitle = presetsContext.LocalizationService.GetLocalizationJson(nameof(ReceivablesSingleInvoice) + ".InvoiceTitle");
        CreditNoteTitle = presetsContext.LocalizationService.GetLocalizationJson(nameof(ReceivablesSingleInvoice) + ".CreditNoteTitle");
        Body = presetsContext.LocalizationService.GetLocalizationJson(nameof(ReceivablesSingleInvoice) + ".Body");
        CreditNoteBody = presetsContext.LocalizationService.GetLocalizationJson(nameof(ReceivablesSingleInvoice) + ".CreditNoteBody");
        Salutation = presetsContext.LocalizationService.GetLocalizationJson(nameof(ReceivablesSingleInvoice) + ".Salutation");
        Remarks = presetsContext.LocalizationService.GetLocalizationJson(nameof(ReceivablesSingleInvoice) + ".Remarks");
        // This property is nullable, but a reset gives it an explicit false rather than null.
        IsAddressPositionLeft = false;
    }
}
