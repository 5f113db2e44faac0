namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

/// <summary>
/// A positional record whose equality compares the wrapped Guid.
/// </summary>
public record InvoiceVatSummaryId(Guid Value);
