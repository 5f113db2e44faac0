/*
 * Holds the id the caller picks for the copy of a report.
 */
using System;

namespace Obbenix.Reporting.Application.Features.Reports;

public record CloneReportDto(Guid ClonedReportId);
