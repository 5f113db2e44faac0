/*
 * Defines the command to set a report job item's localized description, and a FluentValidation
 * validator that requires the job id, item id and description.
 */
using FluentValidation;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.ReportJobs;

[RequirePermission("reporting.reportjobs.propertyitem")]
public record SetReportJobItemDescriptionCommand(
    Guid TenantId,
    Guid ReportJobId,
    Guid ReportJobItemId,
    LocalizedStringDto Description)
    : TenantCommandBase(TenantId);

public sealed class SetReportJobItemDescriptionValidator : AbstractValidator<SetReportJobItemDescriptionCommand>
{
    public SetReportJobItemDescriptionValidator()
    {
        // For Guid properties, NotEmpty rejects Guid.Empty; TenantId has no rule here.
        RuleFor(x => x.ReportJobId).NotEmpty().WithMessage("ReportJobId is required");

        RuleFor(x => x.ReportJobItemId).NotEmpty().WithMessage("ReportJobItemId is required");

        RuleFor(x => x.Description).NotEmpty().WithMessage("Description is required");
    }
}
