/*
 * Command to make an attachment visible to a set of tenants; it requires the
 * reporting.attachments.assign permission.
 */
using MediatR;
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Attachments;

[RequirePermission("reporting.attachments.assign")]
public record MakeAttachmentVisibleForTenantsCommand(Guid AttachmentId, Guid[] TenantIds) : CommandBase<Unit>;
