/*
 * Answers whether one report job item is still available to the current tenant. It reads the
 * item's type and target ids from the tenant database, returns NotFound when the item is missing,
 * and otherwise hands both open connections and the tenant's internal id to ItemAvailabilityReader
 * for the attachment or report check.
 */
using System.Data;
using Dapper;
using MediatR;

using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Reporting.Contracts.Models;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Domain.ReportJobs;

namespace Obbenix.Reporting.Application.Features.Availability;

internal sealed class GetReportJobItemAvailabilityHandler(
    ISqlConnectionFactory sqlConnectionFactory,
    ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
    ICurrentTenantIdentityAccessor accessor)
    : IRequestHandler<GetReportJobItemAvailabilityQuery, ItemAvailability>
{
    public async Task<ItemAvailability> Handle(GetReportJobItemAvailabilityQuery request, CancellationToken cancellationToken)
    {
        IDbConnection masterConnection = sqlConnectionFactory.GetOpenConnection();
        IDbConnection tenantConnection = tenantSqlConnectionFactory.GetOpenConnection();
        int internalId = accessor.TenantIdentity.InternalId;

        // Fetch the job item's type and its ReportId/AttachmentId.
        dynamic? row = await tenantConnection.QueryFirstOrDefaultAsync<dynamic>(
            new CommandDefinition(
                """
                SELECT ReportId, AttachmentId, ItemType
                FROM [tenant_reporting].ReportJobValues
                WHERE ReportJobId = @ReportJobId AND Id = @ItemId
                """,
                new { request.ReportJobId, request.ItemId },
                cancellationToken: cancellationToken));

        if (row is null)
            return ItemAvailability.NotFound;

        // ItemType 1 is an attachment, anything else a report.
        return ((int)row.ItemType == (int)ReportJobItemType.Attachment)
            ? await ItemAvailabilityReader.ReadAttachmentAsync(masterConnection, tenantConnection, internalId, (Guid)row.AttachmentId, cancellationToken)
            : await ItemAvailabilityReader.ReadReportAsync(masterConnection, tenantConnection, internalId, (Guid)row.ReportId, cancellationToken);
    }
}
