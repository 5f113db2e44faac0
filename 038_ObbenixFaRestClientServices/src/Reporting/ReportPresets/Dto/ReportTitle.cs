/*
 * Immutable positional record grouping a set of report text strings under one integer LanguageId.
 */
namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets.Dto;

/// <summary>
/// Record value equality compares every listed member, LanguageId included.
/// </summary>
public record ReportTitle(
    int LanguageId,
    string Amount,
    string BankInfo,
    string Body, 
    string CreditNoteTitle, 
    string CustomerNum,
    string Description,
    string Footer,
    string InvoiceTitle,
    string PaymentConditionRow,
    string Remarks,
    string Subtotal,
    string TotalRow1,
    string TotalRow2,
    string VatAmount,
    string VatNum
);
