/*
 * Registers a validator for GetReportJobsQuery that declares no rules, so every filter combination
 * passes it.
 */
using FluentValidation;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

public sealed class GetReportJobsQueryValidator : AbstractValidator<GetReportJobsQuery>
{
    public GetReportJobsQueryValidator()
    {
    }
}
