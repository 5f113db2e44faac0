/*
 * Rejects the query when its report id is the empty Guid, giving a localized message rather than
 * fixed text.
 */
using FluentValidation;
using Microsoft.Extensions.Localization;

namespace Obbenix.Reporting.Application.Features.Reports;

public sealed class GetLocalizationStringValueQueryValidator : AbstractValidator<GetLocalizationStringValueQuery>
{
    public GetLocalizationStringValueQueryValidator(IStringLocalizer<GetLocalizationStringValueQueryValidator> localizer)
    {
        RuleFor(x => x.ReportId)
            .NotEmpty()
            .WithMessage(_ => localizer["ReportId is required"]);
    }
}
