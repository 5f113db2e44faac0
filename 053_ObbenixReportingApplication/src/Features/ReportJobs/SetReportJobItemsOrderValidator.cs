/*
 * Rejects the order command when ReportJobId is Guid.Empty or Items is null; an empty Items list
 * still passes.
 */
using FluentValidation;
namespace Obbenix.Reporting.Application.Features.ReportJobs;
public sealed class SetReportJobItemsOrderValidator
    : AbstractValidator<SetReportJobItemsOrderCommand>
{
    public SetReportJobItemsOrderValidator()
    {
        RuleFor(x => x.ReportJobId)
            .NotEmpty()
            .WithMessage("ReportJobId is required");

        RuleFor(x => x.Items)
            .NotNull()
            .WithMessage("Items is required");
    }
}
