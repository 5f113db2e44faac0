/*
 * Immutable shape for one account row. Dapper fills it by name from the accounts query's column
 * aliases, and unmatched text fields arrive as empty strings.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Accounts;

public record AccountDto(
    int Id,//accountID
    string Code,
    string Name,
    int Type,//accTypeFID
    bool IsInactive,
    int RequiredVatId,
    string RequiredVatCode,
    decimal StartingBalance,
    decimal StartingBalanceFC,
    bool IsReceivablesAccount,
    bool IsPayablesAccount,
    string CurrencyCode);
