/*
 * A request, gated by the reporting.attachments.edit permission, to replace an attachment's file
 * content and name.
 */
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Attachments;

[RequirePermission("reporting.attachments.edit")]
public record ReplaceAttachmentBodyCommand(Guid TenantId, Guid AttachmentId, byte[] Body, string FileName) : CommandBase<Unit>;
