/*
 * Reads a tenant's reporting data out of the tenant database into one DataSet, one named table per
 * query. The handler takes the tenant's internal id from the current tenant identity and runs
 * seven queries in turn on a single open connection. Each reader's rows go into the DataSet under
 * a fixed table name. If the query carries a date, the handler skips all of this and returns an
 * empty DataSet.
 */
using System.Data;

using MediatR;

using Dapper;

using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Import;

/// <summary>
/// The date is optional and defaults to null. Only its presence matters to the handler: when it is
/// set, no data is read at all.
/// </summary>
public record ExportModuleDataQuery(DateTime? MandalinkDateUntil = null) : QueryBase<DataSet>;

internal sealed class ExportModuleDataQueryHandler(ITenantDbSqlConnectionFactory tenantDbConnectionFactory, ICurrentTenantIdentityAccessor accessor) : IRequestHandler<ExportModuleDataQuery, DataSet>
{
    public async Task<DataSet> Handle(ExportModuleDataQuery request, CancellationToken cancellationToken)
    { 
        // With a date supplied, no connection is opened and the result has no tables.
        if(request.MandalinkDateUntil.HasValue)
            return new();

        DataSet ds = new();

        // This internal id is bound as @TenantId in every query below.
        int tenantInternalId = accessor.TenantIdentity.InternalId;

        using var connection = tenantDbConnectionFactory.GetOpenConnection();
        // Every query runs on this one connection, and each reader is disposed before the next
        // query starts.
        var visibleReportsReader = await connection.ExecuteReaderAsync("SELECT ReportId, Title, SubTitle, Description FROM [tenant_reporting].[VisibleReports] WHERE TenantId = @TenantId;", new { TenantId = tenantInternalId });
        using (visibleReportsReader)
        {
            // Loading into a new DataSet creates a table with the given name, filled from the
            // reader's columns and rows.
            ds.Load(visibleReportsReader, LoadOption.OverwriteChanges, "VisibleReports");
        }

        using (var visibleAttachmentsReader = await connection.ExecuteReaderAsync("SELECT AttachmentId, Title, SubTitle, Description FROM [tenant_reporting].[VisibleAttachments] WHERE TenantId = @TenantId;", new { TenantId = tenantInternalId }))
        {
            ds.Load(visibleAttachmentsReader, LoadOption.OverwriteChanges, "VisibleAttachments");
        }

        using (var attachmentPreferencesReader = await connection.ExecuteReaderAsync("SELECT AttachmentId, UserId, IsFavorite, AutoRefresh FROM [tenant_reporting].[UserAttachmentPreferences] WHERE TenantId = @TenantId;", new { TenantId = tenantInternalId }))
        {
            ds.Load(attachmentPreferencesReader, LoadOption.OverwriteChanges, "UserAttachmentPreferences");
        }

        using (var reportJobsReader = await connection.ExecuteReaderAsync("SELECT Id, Title, SubTitle, Description, Category FROM [tenant_reporting].[ReportJobs] WHERE TenantId = @TenantId;", new { TenantId = tenantInternalId }))
        {
            ds.Load(reportJobsReader, LoadOption.OverwriteChanges, "ReportJobs");
        }

        // The job values query has no tenant column of its own, so it reaches the tenant through
        // its join to ReportJobs.
        using (var reportJobValuesReader = await connection.ExecuteReaderAsync("SELECT v.Id, v.ReportJobId, v.OrderNumber, v.Description, v.IsCustomDescription, v.ItemType, v.ReportId, v.ReportType, v.PresetId, v.AttachmentId, v.AutoRefresh FROM [tenant_reporting].[ReportJobValues] v INNER JOIN [tenant_reporting].[ReportJobs] j ON v.ReportJobId = j.Id WHERE j.TenantId = @TenantId;", new { TenantId = tenantInternalId }))
        {
            ds.Load(reportJobValuesReader, LoadOption.OverwriteChanges, "ReportJobValues");
        }

        // This returns only presets of type 'Job' that this tenant's job values reference. Null
        // PresetIds are left out of the subquery.
        const string reportJobPresetsSql =
            "SELECT PresetId, PresetName FROM [tenant_reporting].[ReportPresets] WHERE PresetType = 'Job' AND PresetId IN (SELECT v.PresetId FROM [tenant_reporting].[ReportJobValues] v INNER JOIN [tenant_reporting].[ReportJobs] j ON v.ReportJobId = j.Id WHERE j.TenantId = @TenantId AND v.PresetId IS NOT NULL);";
        using (var reportJobPresetsReader = await connection.ExecuteReaderAsync(reportJobPresetsSql, new { TenantId = tenantInternalId }))
        {
            ds.Load(reportJobPresetsReader, LoadOption.OverwriteChanges, "ReportJobPresets");
        }

        // This uses the same subquery as above but has no PresetType condition. A preset can have
        // several rows, one for each ValidFromDate.
        const string reportJobPresetValuesSql =
            "SELECT PresetId, ValidFromDate, Value FROM [tenant_reporting].[ReportPresetValues] WHERE PresetId IN (SELECT v.PresetId FROM [tenant_reporting].[ReportJobValues] v INNER JOIN [tenant_reporting].[ReportJobs] j ON v.ReportJobId = j.Id WHERE j.TenantId = @TenantId AND v.PresetId IS NOT NULL);";
        using (var reportJobPresetValuesReader = await connection.ExecuteReaderAsync(reportJobPresetValuesSql, new { TenantId = tenantInternalId }))
        {
            ds.Load(reportJobPresetValuesReader, LoadOption.OverwriteChanges, "ReportJobPresetValues");
        }
        // The result holds seven tables, named in the order they were loaded.
        return ds;
    }
}
