/*
 * Query asking for the report template belonging to one attachment.
 */
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Features.Reports;

namespace Obbenix.Reporting.Application.Features.Attachments;

public record GetTemplateQuery(Guid AttachmentId) : QueryBase<ReportDto>;
