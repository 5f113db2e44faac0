/*
 * Wraps a Guid as a VAT summary identifier; two identifiers are equal when their Guids are equal.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record VatSummaryId(Guid Value);
