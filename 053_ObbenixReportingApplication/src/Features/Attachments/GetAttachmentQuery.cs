/*
 * Defines the request for one attachment by id, marked as requiring the reporting.attachments.open
 * permission, together with a FluentValidation validator type for that request.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Attachments;

[RequirePermission("reporting.attachments.open")]
public record GetAttachmentQuery(Guid AttachmentId) : QueryBase<AttachmentDto>;

public sealed class GetAttachmentQueryValidator(IStringLocalizer<GetAttachmentQueryValidator> localizer) : AbstractValidator<GetAttachmentQuery>;
