/*
 * Wraps a list of accounts returned as a single result.
 */
namespace Obbenix.Fa.Cockpits.Application.Interfaces;

public record AccountInfo(List<Account> Accounts);
