/*
 * Answers the provisioning-status query from the recorded provisioning failures, without touching
 * any tenant database. A recorded failure gives Failed true with its reason, and no record gives
 * Failed false with no reason.
 */
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.TenantQueue;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;

internal sealed class GetTenantProvisioningStatusQueryHandler : IRequestHandler<GetTenantProvisioningStatusQuery, TenantProvisioningStatusDto>
{
    private ITenantProvisioningFailures _failures;

    public GetTenantProvisioningStatusQueryHandler(ITenantProvisioningFailures failures)
    {
        _failures = failures;
    }

    public Task<TenantProvisioningStatusDto> Handle(GetTenantProvisioningStatusQuery request, CancellationToken cancellationToken)
    {
        if (_failures.TryGet(request.TenantId, out var failure))
        {
            return Task.FromResult(new TenantProvisioningStatusDto(true, failure!.Reason));
        }

        // A missing record is reported as not failed. This handler does not check whether
        // provisioning has actually finished.
        return Task.FromResult(new TenantProvisioningStatusDto(false, null));
    }
}
