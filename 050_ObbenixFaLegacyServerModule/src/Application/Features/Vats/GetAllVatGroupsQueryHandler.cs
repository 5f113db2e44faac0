/*
 * Loads a tenant's VAT groups for each VAT period from that tenant's own database and returns one
 * entry per period start date. The tenant registry supplies the connection string, and Dapper runs
 * a single joined query over the periods in the date range. The flat dynamic rows are then grouped
 * in memory, first by period start and then by VAT group id. Each group's rows are collapsed into
 * one DTO holding its list of VAT ids.
 */
using System.Data;

using Dapper;

using MediatR;

using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Common.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Vats;

internal sealed class GetAllVatGroupsQueryHandler : IRequestHandler<GetAllVatGroupsQuery, IReadOnlyList<VatGroupPeriodDto>>
{
    private readonly ITenantDbRegistry _tenantDbRegistry;
    private readonly ISqlConnectionFactory _sqlConnectionFactory;

    public GetAllVatGroupsQueryHandler(
        ITenantDbRegistry tenantDbRegistry,
        ISqlConnectionFactory sqlConnectionFactory)
    {
        _tenantDbRegistry = tenantDbRegistry;
        _sqlConnectionFactory = sqlConnectionFactory;
    }

    public async Task<IReadOnlyList<VatGroupPeriodDto>> Handle(GetAllVatGroupsQuery request, CancellationToken cancellationToken)
    {
        var tenantRegistration = _tenantDbRegistry.GetTenantRegistration(request.TenantId);

        var connectionString = tenantRegistration.DbInfo.ConnectionString;

        using var connection = _sqlConnectionFactory.CreateConnection(connectionString);

        var dateUntil = request.DateUntil.ToDateTime(TimeOnly.MinValue);
        // SQL Server datetime cannot hold dates before 1753-01-01, so earlier dates are raised to
        // that minimum; a DateOnly.MinValue start (year 1) would otherwise be out of range for the
        // parameter.
        if (dateUntil < System.Data.SqlTypes.SqlDateTime.MinValue.Value)
        {
            dateUntil = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
        }
        // Without a start date there is no lower bound, so every period up to DateUntil is returned.
        var dateFrom = (request.DateFrom ?? DateOnly.MinValue).ToDateTime(TimeOnly.MinValue);
        if (dateFrom < System.Data.SqlTypes.SqlDateTime.MinValue.Value)
        {
            dateFrom = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
        }

        // The subquery sets the lower bound to the latest period start on or before dateFrom, or
        // to the tenant's earliest period start if none qualifies. Example: periods starting 1 Jan
        // and 1 Apr with dateFrom 15 Feb give a bound of 1 Jan, so the period covering 15 Feb is
        // included; a dateFrom before 1 Jan also gives 1 Jan. ORDER BY sorts rows by period start,
        // and the grouping below keeps that order.
        const string sql = @"
                        SELECT Period.dateFrom as DateFrom, vatGroupFID as VatGrouId, VatGroup.code as Code, VatGroup.description as Description, vatFID as VatId , activityId as ActivityId
                        FROM dbo.VatPeriodGroup
                        LEFT JOIN dbo.VatGroupDetail ON vatPeriodGroupFID = vatPeriodGroupID
                        LEFT JOIN dbo.VatGroup ON vatGroupFID = vatGroupID
                        LEFT JOIN dbo.VATPeriod Period ON Period.vatPeriodID = VatPeriodGroup.vatPeriodFID
                        LEFT JOIN dbo.Client client ON client.clientID = Period.clientFID
                        WHERE client.GUID = @tenantId
                          AND Period.dateFrom <= @dateUntil
                          AND Period.dateFrom >= (
                              SELECT COALESCE(
                                  MAX(CASE WHEN candidate.dateFrom <= @dateFrom THEN candidate.dateFrom END),
                                  MIN(candidate.dateFrom))
                              FROM dbo.VATPeriod candidate
                              LEFT JOIN dbo.Client candidateClient ON candidateClient.clientID = candidate.clientFID
                              WHERE candidateClient.GUID = @tenantId)
                        ORDER BY Period.dateFrom";

        var parameters = new
        {
            tenantId = request.TenantId,
            dateFrom,
            dateUntil,
        };

        var rows = await connection.QueryAsync<dynamic>(
            new CommandDefinition(sql, parameters, cancellationToken: cancellationToken)).ConfigureAwait(false);

        // GroupBy yields keys in first-seen order, so periods come out ascending as the query
        // sorted them.
        var grouped = rows
            .Where(x => x.DateFrom != null)
            .GroupBy(x => (DateTime)x.DateFrom);

        var result = new List<VatGroupPeriodDto>();

        foreach (var periodGroup in grouped)
        {
            var innerGrouped = periodGroup.GroupBy(x => x.VatGrouId);

            var vatGroups = new List<VatGroupDto>();

            foreach (var vatGroupRows in innerGrouped)
            {
                var activityId = string.Empty;
                var code = string.Empty;
                var desc = string.Empty;
                var vatIds = new List<int>();

                // For each text field, the last non-null value across the group's rows wins; VAT
                // ids are collected from every row that has one.
                foreach (var row in vatGroupRows)
                {
                    activityId = row.ActivityId ?? activityId;
                    code = row.Code ?? code;
                    desc = row.Description ?? desc;
                    if (row.VatId != null)
                    {
                        vatIds.Add((int)row.VatId);
                    }
                }

                // Rows where the left join found no VAT group carry no code and are skipped, so a
                // period made only of such rows is still returned, with an empty group list.
                if(!string.IsNullOrWhiteSpace(code))
                    vatGroups.Add(new VatGroupDto(code, desc, vatIds, activityId));
            }

            result.Add(new VatGroupPeriodDto(
                DateOnly.FromDateTime(periodGroup.Key),
                vatGroups));
        }

        return result;
    }
}
