/*
 * Deletes one report job for a tenant. The handler maps the request's tenant to its internal id
 * through the tenant registry, then loads the job that matches both the job id and that tenant. It
 * then removes the job from the tenant context, and throws NotFoundException when no job matches.
 */
using System.ComponentModel;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

internal sealed class RemoveReportJobCommandHandler : IRequestHandler<RemoveReportJobCommand, Unit>
{
    private readonly TenantReportingDbContext _context;
    private readonly ITenantDbRegistry _tenantDbRegistry;
    

    public RemoveReportJobCommandHandler(TenantReportingDbContext context, ITenantDbRegistry tenantDbRegistry)
    {
        _context = context;
        _tenantDbRegistry = tenantDbRegistry;
    }

    public async Task<Unit> Handle(RemoveReportJobCommand request, CancellationToken cancellationToken)
    {
        var tenantInternalId = _tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId;
        var tenantId = TenantId.Of(tenantInternalId);
        
        // Because the filter uses the tenant as well as the id, a job owned by another tenant is
        // reported as not found, just like a missing id. SingleOrDefaultAsync throws if more than
        // one row matches.
        var reportJob = await _context.ReportJobs
            .SingleOrDefaultAsync(x => x.Id == ReportJobId.Of(request.ReportJobId) && x.TenantId == tenantId,
                cancellationToken);

        if (reportJob is null) throw new NotFoundException($"Can't find reportJob with id {request.ReportJobId}");

        _context.ReportJobs.Remove(reportJob);


        return Unit.Value;
    }

   
}
