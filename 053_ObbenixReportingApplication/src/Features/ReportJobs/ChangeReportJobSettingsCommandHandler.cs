/*
 * Renames a report job by overwriting its localized title, subtitle, description and category. The
 * handler maps the request's tenant key to the internal tenant number through the registry. It
 * then loads the job only when both its id and that tenant match, so another tenant's job is
 * reported as not found. The new values are set on the entity loaded from the context.
 */
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

internal sealed class ChangeReportJobSettingsCommandHandler
    (TenantReportingDbContext context, ITenantDbRegistry tenantDbRegistry)
    : IRequestHandler<ChangeReportJobSettingsCommand, Unit>
{
    private readonly TenantReportingDbContext _context = context;
    private readonly ITenantDbRegistry _tenantDbRegistry = tenantDbRegistry;

    public async Task<Unit> Handle(ChangeReportJobSettingsCommand request, CancellationToken cancellationToken)
    {
        // The request's tenant key is looked up in the registry, and only its internal integer id
        // is kept for the query filter.
        int tenanId = _tenantDbRegistry.GetTenantRegistration(request.TenantId).Identity.InternalId;
        TenantId tenantId = TenantId.Of(tenanId);
        // SingleOrDefaultAsync returns null when no row matches and throws if more than one does.
        ReportJob? reportJob = await _context.ReportJobs.SingleOrDefaultAsync(x => x.Id == ReportJobId.Of(request.ReportJobId) && x.TenantId == tenantId, cancellationToken);

        if (reportJob == null)
            throw new NotFoundException($"Can't find reportJob with id {request.ReportJobId}");

        // All four texts are replaced outright; none is merged with its earlier value.
        reportJob.Title = LocalizedString.Of(request.Title);
        reportJob.SubTitle = LocalizedString.Of(request.SubTitle);
        reportJob.Description = LocalizedString.Of(request.Description);
        reportJob.Category = LocalizedString.Of(request.Category);

        return Unit.Value;
    }
}
