/*
 * Names a category by one localized string in export data.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Reporting.Application.Features.ExportImport;

public record CategoryData(LocalizedStringDto Name);
