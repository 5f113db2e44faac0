/*
 * Defines a report preset as a localized name plus a dictionary of values keyed by string.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets.Dto;

public record ReportPresetDto(LocalizedStringDto Name, IDictionary<string, object> Values);
