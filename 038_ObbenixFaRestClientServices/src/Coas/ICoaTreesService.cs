/*
 * Declares fetching the trees of one Coa for the given account area ids.
 */
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Coas;

public interface ICoaTreesService
{
    Task<CoaTreesResponse> GetCoaTrees(int coaId, IEnumerable<int> accountAreaIds, CancellationToken cancellationToken = default);
}
