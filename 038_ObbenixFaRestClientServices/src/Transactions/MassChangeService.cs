/*
 * Sends bulk edits for a set of postings. Each public method copies the given posting ids into a
 * list and pairs them with one new value in the matching record below. It then posts that record
 * through the shared RestApiClient to its own route. The methods share no state beyond the client
 * and need no call order, and each returns the post's task without awaiting it.
 */
using Obbenix.Fa.Shared;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Transactions;

// ========================================
// DTOs
// ========================================

public record MassChangeDateDto(IReadOnlyList<Guid> PostingIds, DateOnly NewDate);
/// <summary>
/// Each record carries the id list and the single replacement value that its method sends as the
/// request body.
/// </summary>
public record MassChangeVatDto(IReadOnlyList<Guid> PostingIds, string NewVatCode);
public record MassChangeAccountDto(IReadOnlyList<Guid> PostingIds, string NewAccountCode);
public record MassChangeDocGroupDto(IReadOnlyList<Guid> PostingIds, string NewDocGroup);
public record MassChangeTextDto(IReadOnlyList<Guid> PostingIds, string NewText);

// ========================================
// Service Implementation
// ========================================

public class MassChangeService : IMassChangeService
{
    private readonly RestApiClient _restClient;

    internal MassChangeService(RestApiClient restClient)
    {
        _restClient = restClient;
    }

    public Task ChangeAccount(IEnumerable<Guid> postingIds, string account, CancellationToken cancellationToken)
    {
        // ToList reads postingIds once, here, so a lazy sequence is fully enumerated before the
        // request starts. A null sequence throws at call time rather than inside the returned
        // task, and an empty one is sent as an empty list.
        var dto = new MassChangeAccountDto(postingIds.ToList(), account);
        return _restClient.PostAsync(ObbenixRoutes.Legacy.Gl.MutateAccount.Client(), dto, cancellationToken);
    }

    public Task ChangeDate(IEnumerable<Guid> postingIds, DateOnly date, CancellationToken cancellationToken)
    {
        var dto = new MassChangeDateDto(postingIds.ToList(), date);
        return _restClient.PostAsync(ObbenixRoutes.Legacy.Gl.MutateDate.Client(), dto, cancellationToken);
    }

    public Task ChangeDocGroup(IEnumerable<Guid> postingIds, string docGroup, CancellationToken cancellationToken)
    {
        var dto = new MassChangeDocGroupDto(postingIds.ToList(), docGroup);
        return _restClient.PostAsync(ObbenixRoutes.Legacy.Gl.MutateDocGroup.Client(), dto, cancellationToken);
    }

    public Task ChangeText(IEnumerable<Guid> postingIds, string text, CancellationToken cancellationToken)
    {
        var dto = new MassChangeTextDto(postingIds.ToList(), text);
        return _restClient.PostAsync(ObbenixRoutes.Legacy.Gl.MutateText.Client(), dto, cancellationToken);
    }

    public Task ChangeVat(IEnumerable<Guid> postingIds, string vatCode, CancellationToken cancellationToken)
    {
        var dto = new MassChangeVatDto(postingIds.ToList(), vatCode);
        return _restClient.PostAsync(ObbenixRoutes.Legacy.Gl.MutateVat.Client(), dto, cancellationToken);
    }
}
