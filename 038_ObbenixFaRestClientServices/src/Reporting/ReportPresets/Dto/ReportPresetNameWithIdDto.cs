/*
 * Pairs a preset's id with its localized name, as used when listing presets.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets.Dto;

public record ReportPresetNameWithIdDto(Guid PresetId, LocalizedStringDto Name);
