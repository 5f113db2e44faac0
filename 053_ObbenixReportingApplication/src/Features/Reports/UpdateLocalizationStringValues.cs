/*
 * Creates or updates one stored localization string value, keyed by its id together with whether
 * it is the default or the custom variant. The validator requires an id and applies the shared
 * localized string rules to the value. The handler turns the raw inputs into value objects and
 * looks up the matching row. It rejects users without a report designer licence, then either adds
 * a new row or updates the found one in the change tracker. It does not call SaveChanges itself.
 */
using FluentValidation;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Localization;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using LocalizedString = Obbenix.Fa.BuildingBlocks.Application.Localization.LocalizedString;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Resources;

namespace Obbenix.Reporting.Application.Features.Reports;

/// <summary>
/// Ties this command to the reporting.reports.localize permission.
/// </summary>
[RequirePermission("reporting.reports.localize")]
public record UpdateLocalizationStringValuesCommand(
    string LocalizationStringId,
    bool IsDefault,
    LocalizedStringDto Value)
    : CommandBase<Unit>;

public sealed class UpdateLocalizationStringValuesCommandValidator
    : AbstractValidator<UpdateLocalizationStringValuesCommand>
{
    public UpdateLocalizationStringValuesCommandValidator(IStringLocalizer<UpdateLocalizationStringValuesCommandValidator> localizer)
    {
        RuleFor(v => v.LocalizationStringId)
            .NotEmpty()
            .WithMessage(_ => localizer["LocalizationStringId is required"]);

        // The nested validator gets this validator's localizer, so its messages resolve from the
        // same resource set.
        RuleFor(v => v.Value)
            .SetValidator(new LocalizedStringValidator<UpdateLocalizationStringValuesCommandValidator>(localizer));
    }
}

internal sealed class UpdateLocalizationStringValuesCommandHandler : IRequestHandler<UpdateLocalizationStringValuesCommand, Unit>
{
    private readonly ReportingDbContext _context;
    private readonly IExecutionContextAccessor _executionContextAccessor;
    private readonly ILicenseService _licenseService;

    public UpdateLocalizationStringValuesCommandHandler(
        ReportingDbContext context, 
        IExecutionContextAccessor executionContextAccessor,
        ILicenseService licenseService)
    {
        _context = context;
        _executionContextAccessor = executionContextAccessor;
        _licenseService = licenseService;
    }

    public async Task<Unit> Handle(UpdateLocalizationStringValuesCommand request, CancellationToken cancellationToken)
    {
        var isDefault = IsDefault.Of(request.IsDefault);
        var id = ReportLocalizationStringId.Of(request.LocalizationStringId);
        var value = LocalizedString.Of(request.Value);
        
        // Both keys must match because one string id can hold a default row and a custom row; for
        // example, id X with IsDefault true is a different row from id X with IsDefault false.
        var row = await _context.ReportLocalizationStringValue
            .FirstOrDefaultAsync(x => x.Id == id && x.IsDefault == isDefault, cancellationToken);

        // The licence check uses the current user's id; when it fails, nothing is added or
        // changed, even if a row was already found.
        if (!_licenseService.IsReportDesignerLicensed(_executionContextAccessor.UserId))
        {
            throw new ObbenixBaseException(Localization.Report_designer_not_licensed);
        }
        
        // A missing row means this id and variant pair has never been stored, so a new entity is
        // created and added rather than updated.
        if (row is null)
        {
            row = ReportLocalizationStringValue.Create(id, isDefault, value);
            _context.ReportLocalizationStringValue.Add(row);
        }
        else
        {
            row.UpdateValue(value);
        }

        return Unit.Value;
    }
}
