using Obbenix.Reporting.Application.Contracts;
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Reporting.Application.Features.Presets;

using FluentValidation;
using Obbenix.Reporting.Application.Domain.Presets;

/// <summary>
/// Query to get a preset value by preset ID and date.
/// </summary>
/// <param name="TenantId">The tenant ID.</param>
/// <param name="PresetId">The preset ID.</param>
/// <param name="ValidFromDate">The date from which to consider the preset valid.</param>
/// <param name="IsLocalized">Whether to return localized strings.</param>
/// <param name="IsForReportJob">Whether this query is for a report job.</param>
/// <param name="UseFlatFormat">Whether to return the flat stored format.</param>
public record GetPresetValueQuery(
    Guid TenantId,
    Guid PresetId,
    string ValidFromDate,
    bool IsLocalized = false,
    bool IsForReportJob = false,
    bool UseFlatFormat = false) : QueryBase<ReportPresetDto>;

/// <summary>
/// DTO for preset values.
/// </summary>
public record ReportPresetDto(
    LocalizedStringDto Name,
    IDictionary<string, object> Values);

/// <summary>
/// Validator for GetPresetValueQuery.
/// </summary>
public sealed class GetPresetValueQueryValidator : AbstractValidator<GetPresetValueQuery>
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GetPresetValueQueryValidator"/> class.
    /// </summary>
    public GetPresetValueQueryValidator()
    {
        // NotEmpty on a Guid rejects Guid.Empty, so a default or unset preset id never reaches the
        // lookup. TenantId carries no rule here.
        RuleFor(x => x.PresetId)
            .NotEmpty()
            .WithMessage("PresetId is required");

        // ValidFromDate stays a string on the query, so this check is the only place its format is
        // enforced before a handler sees it. A value that DateMappingService.CanParse rejects
        // fails validation here instead of surfacing as a conversion error later.
        RuleFor(x => x.ValidFromDate)
            .Must(DateMappingService.CanParse!)
            .WithMessage("Date must convert to DateTime");
    }
}
