/*
 * Declares the report-job list query with its four optional filters; sending it requires the
 * reporting.reportjobs.open permission.
 */
using System;
using System.Collections.Generic;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

[RequirePermission("reporting.reportjobs.open")]
public record GetReportJobsQuery(
    bool? IsFavorites,
    Guid? AttachmentId,
    string? Category,
    string? Name) : QueryBase<List<ReportJobDto>>;
