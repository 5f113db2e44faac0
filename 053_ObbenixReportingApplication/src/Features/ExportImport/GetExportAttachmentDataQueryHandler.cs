/*
 * Handles the attachment export query. Unless AllTenants is set, it first reads the ids of
 * attachments visible to the current tenant from the tenant database. It then reads attachment
 * data over the main connection, using the requested id, the category and that visible-id set.
 * Finally it wraps the data with the file version.
 */
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Helpers;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Features.ExportImport.Services;

namespace Obbenix.Reporting.Application.Features.ExportImport;

internal sealed class GetExportAttachmentDataQueryHandler(
    ISqlConnectionFactory sqlConnectionFactory,
    ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
    ICurrentTenantIdentityAccessor tenantIdentityAccessor,
    ILocalizationService localizationService)
    : IRequestHandler<GetExportAttachmentDataQuery, AttachmentsDataDto>
{
    public async Task<AttachmentsDataDto> Handle(GetExportAttachmentDataQuery request, CancellationToken cancellationToken)
    {
        // Query-level tenant scoping: restrict to attachments visible to the requesting tenant
        // unless the caller explicitly requested an all-tenants export.
        System.Collections.Generic.IReadOnlyCollection<System.Guid> visibleIds = null;
        // With AllTenants set, visibleIds stays null and is passed to GetData as null.
        if (!request.AllTenants)
        {
            var tenantConn = tenantSqlConnectionFactory.GetOpenConnection();
            // Passes the VisibleAttachments source, the AttachmentId column and the current
            // tenant's internal id to the reader.
            visibleIds = await TenantVisibleIdsReader.GetAsync(
                tenantConn, "VisibleAttachments", "AttachmentId",
                tenantIdentityAccessor.TenantIdentity.InternalId, cancellationToken);
        }

        // The attachment data itself comes from the shared connection, not the tenant connection
        // used above.
        var connection = sqlConnectionFactory.GetOpenConnection();
        var attachmentsData = await AttachmentExportHelper.GetData(
            request.AttachmentId, request.CategoryName, visibleIds, localizationService, connection, cancellationToken);
        
        // Utils.GetFileVersion supplies the version string stamped on the export.
        return new AttachmentsDataDto(attachmentsData, Utils.GetFileVersion());
    }
}
