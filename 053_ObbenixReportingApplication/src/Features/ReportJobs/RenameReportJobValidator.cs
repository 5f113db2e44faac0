/*
 * Validates ChangeReportJobSettingsCommand by requiring a non-empty job id, title, subtitle and
 * description. Category has no rule.
 */
namespace Obbenix.Reporting.Application.Features.ReportJobs;

public sealed class RenameReportJobValidator : AbstractValidator<ChangeReportJobSettingsCommand>
{
    public RenameReportJobValidator()
    {
        RuleFor(x => x.ReportJobId)
            .NotEmpty().WithMessage("ReportJobId is required");

        RuleFor(x => x.Title)
            .NotEmpty().WithMessage("Title is required");

        RuleFor(x => x.SubTitle)
            .NotEmpty().WithMessage("SubTitle is required");

        RuleFor(x => x.Description)
            .NotEmpty().WithMessage("Description is required");
    }
}
