/*
 * Defines the command that replaces a report job's items, which requires the additem permission,
 * together with the FluentValidation rules applied to it.
 */
using System.Text.Json.Serialization;
using FluentValidation;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Contracts;


namespace Obbenix.Reporting.Application.Features.ReportJobs;

[RequirePermission("reporting.reportjobs.additem")]
public record ReplaceItemsCommand(Guid TenantId, Guid ReportJobId, List<ReplaceItemsDto> Items) : TenantCommandBase(TenantId);

public sealed class ReplaceItemsValidator : AbstractValidator<ReplaceItemsCommand>
{
    public ReplaceItemsValidator()
    {
        RuleFor(x => x.ReportJobId).NotEmpty().WithMessage("ReportJobId is required");
        // A null list fails, but an empty list passes, because RuleForEach then has no items to
        // check.
        RuleFor(x => x.Items).NotNull().WithMessage("Items is required");
        RuleForEach(x => x.Items).ChildRules(item =>
        {
            // An item may carry both ids; it fails only when it has neither.
            item.RuleFor(i => i).Must(i => i.ReportId.HasValue || i.AttachmentId.HasValue)
                .WithMessage("Either ReportId or AttachmentId is required");
        });
    }
}
