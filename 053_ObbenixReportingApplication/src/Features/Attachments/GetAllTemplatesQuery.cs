/*
 * Parameterless request for the template reports, answered as a read-only ReportDto list.
 */
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Features.Reports;

namespace Obbenix.Reporting.Application.Features.Attachments;

public record GetAllTemplatesQuery : QueryBase<IReadOnlyList<ReportDto>>;
