/*
 * Defines the body for creating a report preset: the preset's id, localized name and value
 * dictionary.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets.Dto;

public record CreateReportPresetDto(Guid PresetInfoId, LocalizedStringDto PresetInfoName, IDictionary<string, object> PresetValues);
