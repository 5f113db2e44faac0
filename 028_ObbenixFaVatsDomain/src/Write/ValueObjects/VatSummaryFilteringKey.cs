namespace Obbenix.Fa.Vats.Domain.Write.ValueObjects;

/// <summary>
/// One row of the table-valued parameter vat.VatSummaryFilteringKeyType that looks up summaries by
/// their full reference.
/// </summary>
public record VatSummaryFilteringKey
{
    public int TenantId { get; init; }
    public int VatId { get; init; }
    public decimal VatRate { get; init; }
    public decimal VatQuote { get; init; }
    public bool IsAcquisitionVat { get; init; }
    public int AccountId { get; init; }
    public int AmountTypeId { get; init; }
    public DateOnly Date { get; init; }
}
