/*
 * Answers a MediatR query for one report's availability by passing an open connection from each
 * factory, the current tenant's internal id and the report id to
 * ItemAvailabilityReader.ReadReportAsync.
 */
namespace Obbenix.Reporting.Application.Features.Availability;

using MediatR;

using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Reporting.Contracts.Models;
using Obbenix.Reporting.Application.Common.Interfaces;

internal sealed class GetReportAvailabilityHandler(
    ISqlConnectionFactory sqlConnectionFactory,
    ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
    ICurrentTenantIdentityAccessor accessor)
    : IRequestHandler<GetReportAvailabilityQuery, ItemAvailability>
{
    /// <summary>
    /// As with attachments, the tenant comes from the accessor, not from request.TenantId.
    /// </summary>
    public Task<ItemAvailability> Handle(GetReportAvailabilityQuery request, CancellationToken cancellationToken) =>
        ItemAvailabilityReader.ReadReportAsync(
            sqlConnectionFactory.GetOpenConnection(),
            tenantSqlConnectionFactory.GetOpenConnection(),
            accessor.TenantIdentity.InternalId,
            request.ReportId,
            cancellationToken);
}
