/*
 * Checks an unassign-attachment-from-tenant command and handles it by confirming that the
 * attachment exists and passing the unassignment to a visibility event scheduler. The handler
 * changes no data itself. The validator only requires a non-empty attachment id, and its message
 * is looked up through the injected localizer.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Localization;
using Obbenix.Reporting.Application.Common;
using Microsoft.EntityFrameworkCore;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using FluentValidation;

namespace Obbenix.Reporting.Application.Features.Attachments;

public sealed class UnassignAttachmentFromTenantCommandValidator : AbstractValidator<UnassignAttachmentFromTenantCommand>
{
    public UnassignAttachmentFromTenantCommandValidator(IStringLocalizer<UnassignAttachmentFromTenantCommandValidator> localizer)
    {
        // For a Guid, NotEmpty rejects Guid.Empty, so an all-zero id fails here before the handler
        // runs.
        RuleFor(x => x.AttachmentId)
            .NotEmpty()
            .WithMessage(x => localizer["AttachmentId is required"]);
    }
}

internal sealed class UnassignAttachmentFromTenantCommandHandler : IRequestHandler<UnassignAttachmentFromTenantCommand, Unit>
{
    private readonly ReportingDbContext _context;
    private readonly IAttachmentVisibilityEventScheduler _scheduler;

    public UnassignAttachmentFromTenantCommandHandler(ReportingDbContext context, IAttachmentVisibilityEventScheduler scheduler)
    {
        _context = context;
        _scheduler = scheduler;
    }

    public async Task<Unit> Handle(UnassignAttachmentFromTenantCommand request, CancellationToken cancellationToken)
    {
        // AnyAsync only tests whether the attachment exists and does not load it. The raw Guid is
        // wrapped with AttachmentId.Of so that it is compared as the same type as the entity's Id.
        var attachment = await _context.Attachments.AnyAsync(x => x.Id == AttachmentId.Of(request.AttachmentId), cancellationToken);
        
        // A missing attachment ends the request with NotFoundException, and nothing is scheduled.
        if (attachment == false)
        {
            throw new NotFoundException($"Can't find attachment with id {request.AttachmentId}");
        }

        // The single tenant is passed as a one-element collection expression. The scheduler
        // decides what unassignment means and when it happens.
        _scheduler.ScheduleUnassignment(request.AttachmentId, [request.TenantId]);

        return Unit.Value;
    }
}
