/*
 * Pairs a transaction Guid with its document number; equality needs both to match.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record TransactionId(Guid Id, int DocumentNumber);
