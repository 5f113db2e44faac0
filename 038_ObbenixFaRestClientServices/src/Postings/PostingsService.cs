using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Postings;

/// <summary>
/// The postings of one account in a date range.
/// </summary>
public record PostingsResponse(IReadOnlyList<Posting> Postings);

/// <summary>
/// Reads an account's postings; dates go out as yyyy-MM-dd, whatever the culture.
/// </summary>
public class PostingsService : IPostingsService
{
    private readonly RestApiClient _restClient;

    internal PostingsService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    public Task<PostingsResponse> GetAccountPostings(int accountId, DateOnly dateFrom, DateOnly dateUntil, CancellationToken cancellationToken)
    {
        return _restClient.GetAsync<PostingsResponse>($"{ObbenixRoutes.Legacy.Gl.AccountPostings.Client(accountId)}?dateFrom={dateFrom.ToString("yyyy-MM-dd")}&dateUntil={dateUntil.ToString("yyyy-MM-dd")}", cancellationToken);
    }
}
