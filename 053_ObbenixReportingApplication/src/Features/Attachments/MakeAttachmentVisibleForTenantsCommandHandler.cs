/*
 * Looks up an attachment by id and, when it exists, passes that id, the requested tenant ids and
 * the attachment's title, subtitle and description to the visibility event scheduler's
 * ScheduleReplace. A missing attachment stops the request with NotFoundException before anything
 * is scheduled.
 */
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;

namespace Obbenix.Reporting.Application.Features.Attachments;

internal sealed class MakeAttachmentVisibleForTenantsCommandHandler(
    ReportingDbContext context,
    IAttachmentVisibilityEventScheduler scheduler)
    : IRequestHandler<MakeAttachmentVisibleForTenantsCommand, Unit>
{
    private readonly ReportingDbContext _context = context;
    private readonly IAttachmentVisibilityEventScheduler _scheduler = scheduler;

    public async Task<Unit> Handle(MakeAttachmentVisibleForTenantsCommand request, CancellationToken cancellationToken)
    {
        // The raw Guid is wrapped with AttachmentId.Of so the comparison is against the entity's
        // typed key.
        var attachment = await _context.Attachments.FirstOrDefaultAsync(x => x.Id == AttachmentId.Of(request.AttachmentId), cancellationToken);

        if (attachment is null)
        {
            throw new NotFoundException($"Can't find attachment with id {request.AttachmentId}");
        }

        // Важливо: нічого не комітимо в БД тут.
        _scheduler.ScheduleReplace(request.AttachmentId, request.TenantIds, attachment.Title, attachment.SubTitle,
            attachment.Description);

        // Unit signals completion only; the handler returns no data.
        return Unit.Value;
    }
}
