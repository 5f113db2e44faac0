/*
 * A request, gated by the reporting.attachments.delete permission, to remove an attachment from a
 * tenant.
 */
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Attachments;

[RequirePermission("reporting.attachments.delete")]
public record UnassignAttachmentFromTenantCommand(
  Guid TenantId,
  Guid AttachmentId) : CommandBase<Unit>;
