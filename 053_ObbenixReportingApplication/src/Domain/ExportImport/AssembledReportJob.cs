/*
 * Pairs a ReportJob with its read-only list of items.
 */
using Obbenix.Reporting.Application.Domain.ReportJobs;

namespace Obbenix.Reporting.Application.Domain.ExportImport;

public record AssembledReportJob(ReportJob ReportJob, IReadOnlyList<ReportJobItem> Items);
