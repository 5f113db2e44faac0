/*
 * Validates report job lookup queries, failing any query whose ReportJobId is empty.
 */
using FluentValidation;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

public sealed class GetReportJobsValueQueryValidator : AbstractValidator<GetReportJobQuery>
{
    public GetReportJobsValueQueryValidator()
    {
        // NotEmpty fails on null, default or blank values alike.
        RuleFor(x => x.ReportJobId)
            .NotEmpty()
            .WithMessage("ReportJobId is required");
    }
}
