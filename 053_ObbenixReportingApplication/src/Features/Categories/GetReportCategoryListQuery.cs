using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Categories;

/// <summary>
/// Retrieves all report categories.
/// </summary>
public record GetReportCategoryListQuery : QueryBase<IReadOnlyList<CategoryInfoDto>>;

/// <summary>
/// Represents a report category.
/// </summary>
/// <param name="Name">The name of the category.</param>
/// <param name="Category">The localized category description.</param>
public record CategoryInfoDto(
    string Name,
    LocalizedStringDto Category);
