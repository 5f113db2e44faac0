namespace Obbenix.Fa.Rest.Client.Services.Vats;

/// <summary>
/// Service for managing VAT projection operations
/// </summary>
public interface IVatProjectionService
{
    /// <summary>
    /// Returns the current VAT projection state
    /// </summary>
    Task<VatProjectionStateDto> GetProjectionState(CancellationToken cancellationToken = default);

    /// <summary>
    /// Resets the VAT projection for the given tenant.
    /// </summary>
    Task ResetProjection(Guid tenantId, CancellationToken cancellationToken = default);
}
