/*
 * Describes one account: its id, code, name, type, required VAT, starting balances and receivables
 * or payables flags.
 */
namespace Obbenix.Fa.Rest.Client.Services.Accounts;

public record AccountDto(
    int Id,
    string Code,
    string Name,
    int Type,
    int RequiredVatId,
    string RequiredVatCode,
    decimal StartingBalance,
    decimal StartingBalanceFC,
    bool IsReceivablesAccount,
    bool IsPayablesAccount);
