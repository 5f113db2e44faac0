/*
 * Returns the presets of one report as id and localized-name pairs for the calling tenant. The
 * handler resolves the tenant's internal id and opens a master connection and a tenant connection.
 * It checks the report's availability across both connections and throws before any preset query
 * if the report is missing or belongs to another tenant. It then reads the preset rows from the
 * tenant database, filtered by report and tenant, and maps each row after deserializing its stored
 * name.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Localization.Extentions;
using Obbenix.Fa.Reporting.Contracts.Models;
using Obbenix.Reporting.Application.Common.Interfaces;
using Obbenix.Reporting.Application.Features.Availability;
using Obbenix.Reporting.Application.Resources;
using Dapper;

namespace Obbenix.Reporting.Application.Features.Presets;

internal sealed class GetLocalizedPresetsNamesForReportHandler : IRequestHandler<GetLocalizedPresetsNamesForReportQuery, List<ReportPresetNameWithIdDto>>
{
    private readonly ITenantDbSqlConnectionFactory _tenantSqlConnectionFactory;
    private readonly ISqlConnectionFactory _sqlConnectionFactory;
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly IExecutionContextAccessor _executionContextAccessor;
        
    public GetLocalizedPresetsNamesForReportHandler(
        ISqlConnectionFactory sqlConnectionFactory,
        ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
        ITenantDbRegistry tenantDbRegistry,
        IExecutionContextAccessor executionContextAccessor)
    {
        _tenantSqlConnectionFactory = tenantSqlConnectionFactory;
        _sqlConnectionFactory = sqlConnectionFactory;
        _tenantDbRegistry = tenantDbRegistry;
        _executionContextAccessor = executionContextAccessor;
    }

    public async Task<List<ReportPresetNameWithIdDto>> Handle(GetLocalizedPresetsNamesForReportQuery request, CancellationToken cancellationToken)
    {
        // The registry maps the public tenant id from the request to the internal id stored in the
        // tenant tables, and both the availability check and the preset query filter on that
        // internal id.
        var tenantInternalId = _tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId;
        using var masterConnection = _sqlConnectionFactory.GetOpenConnection();
        using var tenantDbConnection = _tenantSqlConnectionFactory.GetOpenConnection();

        // Verify report exists and belongs to this tenant.
        // The composite lookup distinguishes "report missing" (NotFound) from
        // "report owned by a foreign tenant" (Forbidden).
        var availability = await ItemAvailabilityReader.ReadReportAsync(
            masterConnection, tenantDbConnection, tenantInternalId, request.ReportId, cancellationToken);
        // Only the two failure cases are handled here; any other availability value falls through
        // to the preset query.
        switch (availability)
        {
            case ItemAvailability.NotFound:
                throw new NotFoundException("reportId", request.ReportId.ToString());
            case ItemAvailability.NotVisibleToTenant:
                throw ForbiddenException.Forbid(_executionContextAccessor);
        }

        // The TenantId condition keeps the join to collections owned by this tenant, even inside
        // the tenant database.
        var query = @"SELECT Presets.PresetId, Presets.PresetName AS Name
FROM [tenant_reporting].ReportPresets AS Presets
JOIN [tenant_reporting].ReportPresetsCollection AS ReportPresetsCollection
    ON Presets.ReportPresetsCollectionId = ReportPresetsCollection.Id
WHERE ReportPresetsCollection.ReportId = @ReportId
  AND ReportPresetsCollection.TenantId = @TenantId";

        // Dapper's non-generic QueryAsync yields dynamic rows, so row.PresetId and row.Name bind
        // to the column names and aliases in the query text.
        var result = await tenantDbConnection.QueryAsync(new CommandDefinition(query, new { ReportId = request.ReportId, TenantId = tenantInternalId }, cancellationToken: cancellationToken));

        var output = new List<ReportPresetNameWithIdDto>();
        foreach (var row in result)
        {
            // A null stored name becomes LocalizedStringDto.Empty and is not passed to the
            // deserializer; a report with no presets yields an empty list.
            output.Add(new ReportPresetNameWithIdDto(
                row.PresetId,
                row.Name != null ? LocalizedStringSerializer.DeserializeDto(row.Name) : LocalizedStringDto.Empty
            ));
        }

        return output;
    }
}
