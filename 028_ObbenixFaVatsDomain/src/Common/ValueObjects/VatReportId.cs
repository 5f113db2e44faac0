/*
 * Wraps a Guid as a VAT report identifier; two identifiers are equal when their Guids are equal.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record VatReportId(Guid Value);
