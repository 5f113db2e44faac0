/*
 * Answers a MediatR query for one attachment's availability by handing
 * ItemAvailabilityReader.ReadAttachmentAsync an open connection from each factory, the current
 * tenant's internal id and the attachment id.
 */
namespace Obbenix.Reporting.Application.Features.Availability;

using MediatR;

using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Reporting.Contracts.Models;
using Obbenix.Reporting.Application.Common.Interfaces;

internal sealed class GetAttachmentAvailabilityHandler(
    ISqlConnectionFactory sqlConnectionFactory,
    ITenantDbSqlConnectionFactory tenantSqlConnectionFactory,
    ICurrentTenantIdentityAccessor accessor)
    : IRequestHandler<GetAttachmentAvailabilityQuery, ItemAvailability>
{
    /// <summary>
    /// The tenant id comes from the current tenant identity accessor; request.TenantId is not read
    /// here.
    /// </summary>
    public Task<ItemAvailability> Handle(GetAttachmentAvailabilityQuery request, CancellationToken cancellationToken) =>
        ItemAvailabilityReader.ReadAttachmentAsync(
            sqlConnectionFactory.GetOpenConnection(),
            tenantSqlConnectionFactory.GetOpenConnection(),
            accessor.TenantIdentity.InternalId,
            request.AttachmentId,
            cancellationToken);
}
