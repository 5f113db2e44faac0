/*
 * Request for an attachment body that needs the "reporting.attachments.open" permission and
 * carries the attachment id and a tenant id.
 */
using System;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Attachments;

[RequirePermission("reporting.attachments.open")]
public record DownloadAttachmentQuery(Guid AttachmentId, Guid TenantId) : QueryBase<AttachmentBodyDto>;
