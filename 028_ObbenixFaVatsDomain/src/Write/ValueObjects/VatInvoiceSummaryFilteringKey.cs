namespace Obbenix.Fa.Vats.Domain.Write.ValueObjects;

/// <summary>
/// One row of the table-valued parameter vat.VatInvoiceSummaryFilteringKeyType that looks up the
/// postings of an invoice.
/// </summary>
public record VatInvoiceSummaryFilteringKey
{
    public int TenantId { get; init; }
    public int InvoiceNumber { get; init; }
    public int PersonRole { get; init; }
}
