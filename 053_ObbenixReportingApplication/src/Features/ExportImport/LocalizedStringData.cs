/*
 * Pairs a string identifier with its localized text for export data.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Reporting.Application.Features.ExportImport;

public record LocalizedStringData(string Id, LocalizedStringDto LocalizedString);
