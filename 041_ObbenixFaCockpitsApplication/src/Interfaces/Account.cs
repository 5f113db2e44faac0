/*
 * Carries one account's code, name, type, VAT requirement and starting balances.
 */
namespace Obbenix.Fa.Cockpits.Application.Interfaces;

public record Account(int Id, string Code, string Name, int Type, bool IsInactive, int RequiredVatId, string RequiredVatCode, double StartingBalance, double StartingBalanceFc);
