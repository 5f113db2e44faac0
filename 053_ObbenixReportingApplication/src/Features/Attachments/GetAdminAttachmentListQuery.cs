/*
 * Parameterless request for the admin attachment list; it carries no filters.
 */
using System.Collections.Generic;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Attachments;

public record GetAdminAttachmentListQuery : QueryBase<IReadOnlyList<AdminAttachmentDto>>;
