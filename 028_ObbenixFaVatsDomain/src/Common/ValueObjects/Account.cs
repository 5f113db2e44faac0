/*
 * Immutable record grouping an account's identity, type, required VAT id and currency.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record Account(int Id, string Code, string Name, AccountType AccountType, int RequiredVatId, Currency Currency);
