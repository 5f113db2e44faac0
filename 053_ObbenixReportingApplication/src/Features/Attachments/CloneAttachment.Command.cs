/*
 * Defines the request to duplicate one attachment for a tenant; callers need the
 * reporting.attachments.duplicate permission and get back an AttachmentDto.
 */
using System.ComponentModel.DataAnnotations;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;

namespace Obbenix.Reporting.Application.Features.Attachments;

[RequirePermission("reporting.attachments.duplicate")]
public record CloneAttachmentCommand(
    Guid TenantId, 
    Guid AttachmentId
) : CommandBase<AttachmentDto>
{
}
