/*
 * Gathers the flags ItemAvailabilityRule uses to decide whether a report or attachment is
 * available to a tenant. The single-item readers look up the item's row on the master connection,
 * then call the batch visibility reader on the tenant connection with a one-element list, and hand
 * the flags to the rule. The batch readers return the subset of the given ids that the tenant's
 * visibility table lists.
 */
namespace Obbenix.Reporting.Application.Features.Availability;

using System.Data;

using Dapper;

using Obbenix.Fa.Reporting.Contracts.Models;

internal static class ItemAvailabilityReader
{
    public static async Task<HashSet<Guid>> ReadVisibleReportIdsAsync(
        IDbConnection tenant,
        int tenantInternalId,
        IReadOnlyCollection<Guid> reportIds,
        CancellationToken cancellationToken)
    {
        // An empty id list returns an empty set at once, with no round trip to the database.
        if (reportIds.Count == 0)
            return [];

        // Dapper expands IN @ReportIds into one parameter per id, and duplicate ids collapse in
        // the returned set.
        return (await tenant.QueryAsync<Guid>(new CommandDefinition(
                "SELECT ReportId FROM [tenant_reporting].VisibleReports WHERE TenantId = @TenantId AND ReportId IN @ReportIds",
                new
                {
                    TenantId = tenantInternalId, ReportIds = reportIds
                },
                cancellationToken: cancellationToken)))
            .ToHashSet();
    }

    public static async Task<HashSet<Guid>> ReadVisibleAttachmentIdsAsync(
        IDbConnection tenant,
        int tenantInternalId,
        IReadOnlyCollection<Guid> attachmentIds,
        CancellationToken cancellationToken)
    {
        if (attachmentIds.Count == 0)
            return [];

        return (await tenant.QueryAsync<Guid>(new CommandDefinition(
                "SELECT AttachmentId FROM [tenant_reporting].VisibleAttachments WHERE TenantId = @TenantId AND AttachmentId IN @AttachmentIds",
                new
                {
                    TenantId = tenantInternalId, AttachmentIds = attachmentIds
                },
                cancellationToken: cancellationToken)))
            .ToHashSet();
    }

    public static async Task<ItemAvailability> ReadReportAsync(
        IDbConnection master,
        IDbConnection tenant,
        int tenantInternalId,
        Guid reportId,
        CancellationToken cancellationToken)
    {
        // Null means no row was found, so isDefault.HasValue gives existence and isDefault == true
        // gives the default flag.
        var isDefault = await master.QueryFirstOrDefaultAsync<bool?>(new CommandDefinition(
            "SELECT IsDefault FROM [reporting].Reports WHERE Id = @ReportId",
            new { ReportId = reportId },
            cancellationToken: cancellationToken));

        // The Contains check below turns this one-id result into the visibility flag.
        var visibleReportIds = await ReadVisibleReportIdsAsync(tenant, tenantInternalId, [reportId], cancellationToken);

        return ItemAvailabilityRule.ForReport(isDefault.HasValue, isDefault == true, visibleReportIds.Contains(reportId));
    }

    public static async Task<ItemAvailability> ReadAttachmentAsync(
        IDbConnection master,
        IDbConnection tenant,
        int tenantInternalId,
        Guid attachmentId,
        CancellationToken cancellationToken)
    {
        // SELECT 1 maps to 1 when the row exists and to null when none is found, which gives the
        // existence flag.
        var existsInMaster = await master.QueryFirstOrDefaultAsync<int?>(new CommandDefinition(
            "SELECT 1 FROM [reporting].Attachments WHERE Id = @AttachmentId",
            new { AttachmentId = attachmentId },
            cancellationToken: cancellationToken));

        var visibleAttachmentIds = await ReadVisibleAttachmentIdsAsync(
            tenant, tenantInternalId, [attachmentId], cancellationToken);

        return ItemAvailabilityRule.ForAttachment(existsInMaster.HasValue, visibleAttachmentIds.Contains(attachmentId));
    }
}
