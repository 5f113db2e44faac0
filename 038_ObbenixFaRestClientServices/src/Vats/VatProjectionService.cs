/*
 * Forwards the VAT projection operations to the REST API. Reading the state sends a GET to the
 * projection base route, and a reset posts the tenant id, wrapped in a ResetVatProjectionDto, to
 * the reset route; both calls go through the one RestApiClient passed to the constructor.
 */
using System.Net.Http.Json;
using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Vats;

/// <inheritdoc cref="IVatProjectionService" />
internal class VatProjectionService : IVatProjectionService
{
    private readonly RestApiClient _restClient;

    internal VatProjectionService(RestApiClient restClient) => _restClient = restClient;

    public Task<VatProjectionStateDto?> GetProjectionState(
        CancellationToken cancellationToken = default
    ) => _restClient.GetAsync<VatProjectionStateDto>(ObbenixRoutes.Vat.Projection.Base.Client(), cancellationToken);

    /// <summary>
    /// The tenant id travels in the request body, not in the route.
    /// </summary>
    public Task ResetProjection(Guid tenantId, CancellationToken cancellationToken = default) =>
        _restClient.PostAsync(
            ObbenixRoutes.Vat.Projection.ResetEndpoint.Client(),
            new ResetVatProjectionDto(tenantId),
            cancellationToken
        );
}

/// <summary>
/// Der Model-Post für den Projektions-Reset
/// </summary>
/// <param name="TenantId">Die betroffene Mandanten-Id</param>
public record ResetVatProjectionDto(Guid TenantId);
