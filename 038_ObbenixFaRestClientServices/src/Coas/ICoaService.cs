/*
 * Declares one async call that returns all Coas wrapped in a CoasResponse.
 */
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Coas;

public interface ICoaService
{
    Task<CoasResponse> GetAll(CancellationToken cancellationToken = default);
}
