/*
 * Declares one query for an account's postings between two DateOnly bounds; the token has no
 * default.
 */
namespace Obbenix.Fa.Rest.Client.Services.Postings;

public interface IPostingsService
{
    Task<PostingsResponse> GetAccountPostings(int accountId, DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken);
}
