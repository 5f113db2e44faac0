/*
 * Defines the attachment export query, which filters by one attachment id or by a category name
 * but never both. Leaving both null means no filter, and AllTenants defaults to false.
 */
using System;
using FluentValidation;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.ExportImport;

[RequirePermission("reporting.attachments.export")]
public record GetExportAttachmentDataQuery(Guid? AttachmentId, string CategoryName, bool AllTenants = false) : QueryBase<AttachmentsDataDto>;

public sealed class GetExportAttachmentDataQueryValidator : AbstractValidator<GetExportAttachmentDataQuery>
{
    public GetExportAttachmentDataQueryValidator()
    {
        // For example, an AttachmentId together with a category fails this rule, while either one
        // alone passes.
        RuleFor(x => x)
            .Must(x => x.CategoryName == null || !x.AttachmentId.HasValue)
            .WithMessage("Either CategoryName or AttachmentId can be defined, but not both");    
    }
}
