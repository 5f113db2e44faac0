/*
 * Fetches an attachment body in two steps against two connections. First it counts rows for this
 * attachment and the current tenant in the tenant database's VisibleAttachments table. Then it
 * reads the stored body from the reporting AttachmentBodies table and unzips it. A zero count or a
 * missing body row yields null, which the controller turns into a 404. The tenant id used comes
 * from the current-tenant accessor, not from the query's TenantId.
 */
using Dapper;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Helpers;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class DownloadAttachmentQueryHandler(
    ISqlConnectionFactory sqlConnectionFactory,
    ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
    ICurrentTenantIdentityAccessor accessor) : IRequestHandler<DownloadAttachmentQuery, AttachmentBodyDto>
{
    public async Task<AttachmentBodyDto> Handle(DownloadAttachmentQuery request, CancellationToken cancellationToken)
    {
        var tenantId = accessor.TenantIdentity.InternalId;
        var visibilityExists = await tenantSqlConnectionFactory.GetOpenConnection()
            .ExecuteScalarAsync<int>(new CommandDefinition(
                commandText: visibilityQuery,
                parameters: new
                {
                    AttachmentId = request.AttachmentId,
                    TenantId = tenantId
                },
                cancellationToken: cancellationToken));

        // A count of zero means the attachment is not visible to this tenant, so the body query
        // never runs.
        if (visibilityExists == 0)
            return null;

        var queryResult = await sqlConnectionFactory.GetOpenConnection()
           .QuerySingleOrDefaultAsync<byte[]>(new CommandDefinition(

                                                  commandText: queryString,
                                                  parameters: new
                                                  {
                                                      attachmentId = request.AttachmentId,
                                                  }, cancellationToken: cancellationToken));
        // QuerySingleOrDefaultAsync returns null when no body row exists and throws if more than
        // one row matches.
        if (queryResult == null)
            return null;

        return new AttachmentBodyDto(ByteZipArchive.Unzip(queryResult));
    }

    private const string queryString = """
                                       SELECT ab.[Data] AS Data
                                       FROM [reporting].[AttachmentBodies] ab
                                       WHERE ab.AttachmentId = @attachmentId
                                       """;

    private const string visibilityQuery = """
                                           SELECT COUNT(1)
                                           FROM [tenant_reporting].VisibleAttachments
                                           WHERE AttachmentId = @AttachmentId AND TenantId = @TenantId
                                           """;
}
