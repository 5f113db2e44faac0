/*
 * Request to delete one attachment of a tenant, gated by the delete permission and returning no
 * value.
 */
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Attachments;

[RequirePermission("reporting.attachments.delete")]
public record DeleteAttachmentCommand(
    Guid TenantId,
    Guid AttachmentId
) : CommandBase<Unit>;
