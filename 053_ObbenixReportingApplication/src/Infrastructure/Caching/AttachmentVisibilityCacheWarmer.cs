/*
 * Loads one tenant's visible attachment ids from its reporting database and replaces that tenant's
 * entries in the attachment visibility cache with them.
 */
using Dapper;
using Microsoft.Data.SqlClient;
using Obbenix.Fa.BuildingBlocks.Application.Infrastructure;
using Obbenix.Reporting.Application.Common.Interfaces;

namespace Obbenix.Reporting.Application.Infrastructure.Caching;

internal sealed class AttachmentVisibilityCacheWarmer : IAttachmentVisibilityCacheWarmer
{
    private readonly IAttachmentVisibilityCache _cache;

    public AttachmentVisibilityCacheWarmer(IAttachmentVisibilityCache cache)
    {
        _cache = cache;
    }

    public async Task WarmTenantAsync(TenantIdentity identity, string connectionString, CancellationToken cancellationToken)
    {
        await using var cnn = new SqlConnection(connectionString);

        // The query filters by the tenant's internal id, while the cache is keyed by its external
        // id. Buffered reads all rows before returning; if the query throws, the cache is left
        // unchanged.
        var attachmentIds = await cnn.QueryAsync<Guid>(new CommandDefinition(
            commandText: """
                         SELECT AttachmentId
                         FROM [tenant_reporting].[VisibleAttachments]
                         WHERE TenantId = @tenantId
                         """,
            parameters: new
            {
                tenantId = identity.InternalId
            },
            commandType: null,
            flags: CommandFlags.Buffered,
            cancellationToken: cancellationToken
        ));

        _cache.SetTenantVisibility(identity.ExternalId, attachmentIds.ToList());
    }
}
