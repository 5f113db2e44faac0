/*
 * Declares bulk edits on postings: each method takes a sequence of posting Guids and one new value
 * (date, document group, VAT code, account or text). Unlike the other services, its
 * CancellationToken has no default, so callers must pass one.
 */
namespace Obbenix.Fa.Rest.Client.Services.Transactions;

public interface IMassChangeService
{
    Task ChangeDate(IEnumerable<Guid> postingIds, DateOnly date, CancellationToken cancellationToken);

    Task ChangeDocGroup(IEnumerable<Guid> postingIds, string docGroup, CancellationToken cancellationToken);

    Task ChangeVat(IEnumerable<Guid> postingIds, string vatCode, CancellationToken cancellationToken);

    Task ChangeAccount(IEnumerable<Guid> postingIds, string account, CancellationToken cancellationToken);

    Task ChangeText(IEnumerable<Guid> postingIds, string text, CancellationToken cancellationToken);
}
