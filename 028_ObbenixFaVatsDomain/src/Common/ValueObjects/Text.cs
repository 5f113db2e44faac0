/*
 * Immutable string wrapper, compared by value as a record.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record Text(string Value);
