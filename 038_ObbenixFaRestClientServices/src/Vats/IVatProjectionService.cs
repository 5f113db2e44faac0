using Obbenix.Fa.Shared.Routes;

namespace Obbenix.Fa.Rest.Client.Services.Vats;

/// <summary>
/// Exposes the client-side operations for the server-built VAT projection.
/// </summary>
public interface IVatProjectionService
{
    /// <summary>
    /// Liest den Projektionsstand (Status und Zähler).
    /// </summary>
    Task<VatProjectionStateDto?> GetProjectionState(
        CancellationToken cancellationToken = default
    );

    /// <summary>
    /// Stellt die VAT-Projektion als Neuaufbau in die Warteschlange.
    /// </summary>
    Task ResetProjection(Guid tenantId, CancellationToken cancellationToken = default);
}
