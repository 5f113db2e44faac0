using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;

namespace Obbenix.Reporting.Application.Common.Interfaces;

/// <summary>
/// Warms the attachment visibility cache for a specific tenant using a raw SQL connection.
/// </summary>
public interface IAttachmentVisibilityCacheWarmer {
	/// <summary>
	/// Takes an explicit connection string so it can run for a tenant outside a request scope.
	/// </summary>
	Task WarmTenantAsync(TenantIdentity identity, string connectionString, CancellationToken cancellationToken);
}
