/*
 * Holds one VAT posting row as plain init-only values: identifiers, dates, VAT and account ids,
 * booked rate and quote, and net and VAT amounts in two currency columns. The VatControlMappers
 * extension methods read it to build posting amounts, control messages and party details; Text
 * defaults to an empty string.
 */
namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

internal sealed class PostingRow
{
    public Guid TransactionId { get; init; }
    public Guid PostingId { get; init; }
    public int DocumentNumber { get; init; }
    public int? InvoiceNumber { get; init; }
    public DateTime Date { get; init; }
    public DateTime ValueDate { get; init; }
    public int VatId { get; init; }
    public int AccountId { get; init; }
    public bool IsAcquisitionVat { get; init; }
    public bool IsDebit { get; init; }
    public decimal VatRate { get; init; }
    public decimal VatQuote { get; init; }
    public decimal NetAmount { get; init; }
    public decimal NetFcAmount { get; init; }
    public decimal VatAmount { get; init; }
    public decimal VatFcAmount { get; init; }
    public string Text { get; init; } = string.Empty;
    public DateTime ModifyDate { get; init; }
    public bool HasDocument { get; init; }
    public int? PartyId { get; init; }
    public string? FreeInvoiceNumber { get; init; }
    public int InvoicePersonRole { get; init; }
}
