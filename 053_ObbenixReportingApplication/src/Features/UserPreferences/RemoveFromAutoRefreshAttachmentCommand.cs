/*
 * Defines the command that carries the tenant and attachment ids for taking an attachment off
 * auto-refresh, and a validator for it.
 */
using FluentValidation;

using Microsoft.Extensions.Localization;

using System;

using Obbenix.Reporting.Application.Contracts;


namespace Obbenix.Reporting.Application.Features.UserPreferences;
public record RemoveFromAutoRefreshAttachmentCommand(Guid TenantId, Guid AttachmentId)
    : TenantCommandBase(TenantId)
{
}

public sealed class RemoveFromAutoRefreshAttachmentCommandValidator : AbstractValidator<RemoveFromAutoRefreshAttachmentCommand>
{

    public RemoveFromAutoRefreshAttachmentCommandValidator(IStringLocalizer<RemoveFromAutoRefreshAttachmentCommand> localizer)
    {
        // Guid.Empty fails NotEmpty, and the message is the localized text under this key;
        // TenantId has no rule here.
        RuleFor(v => v.AttachmentId)
        .NotEmpty().WithMessage(x => localizer["AttachmentId is required"]); ;
    }
}
