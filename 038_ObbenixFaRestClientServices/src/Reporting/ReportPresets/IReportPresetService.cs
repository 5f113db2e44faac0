/*
 * Declares the report preset contract: creating a preset for a report on a date, and reading
 * values as plain or localized ReportPresetDto dictionaries or as a caller-chosen type. It also
 * covers naming, renaming, removing, saving and resetting presets. Most calls pair the ids with a
 * DateTime. The Default variants are keyed by report id instead of preset id.
 */
using Obbenix.Fa.Rest.Client.Common;
using Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets.Dto;

namespace Obbenix.Fa.Rest.Client.Services.Reporting.ReportPresets;

public interface IReportPresetService
{
    Task CreateReportPreset(Guid reportId, DateTime date, CreateReportPresetDto dto, CancellationToken cancellationToken = default);
    
    Task<ReportPresetDto> GetPresetValueDictionary(Guid presetId, DateTime date, CancellationToken cancellationToken = default);
    
    Task<ReportPresetDto> GetDefaultPresetValueDictionary(Guid reportId, DateTime date, CancellationToken cancellationToken = default);

    /// <summary>
    /// The caller picks T; how values are turned into T is up to the implementation.
    /// </summary>
    Task<T> GetPresetValues<T>(Guid presetId, DateTime date, CancellationToken cancellationToken = default);

    Task<T> GetDefaultPresetValues<T>(Guid reportId, DateTime date, CancellationToken cancellationToken = default);

    Task<LocalizedStringDto> GetNextPresetName(Guid reportId, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// name defaults to null, so a copy name can be requested without a source name.
    /// </summary>
    Task<LocalizedStringDto> GetNextPresetCopyName(Guid reportId, LocalizedStringDto? name = default, CancellationToken cancellationToken = default);

    Task<ReportPresetDto> GetLocalizedPresetValueDictionary(Guid presetId, DateTime date, CancellationToken cancellationToken = default);

    Task<ReportPresetDto> GetLocalizedDefaultPresetValueDictionary(Guid reportId, DateTime date, CancellationToken cancellationToken = default);

    Task<List<ReportPresetNameWithIdDto>> GetLocalizedPresetsNamesForReport(Guid reportId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes both the report id and the preset id, as RenameReportPreset does.
    /// </summary>
    Task RemoveReportPreset(Guid reportId, Guid presetId, CancellationToken cancellationToken = default);
    
    Task RenameReportPreset(Guid reportId, Guid presetId, LocalizedStringDto name, CancellationToken cancellationToken = default);
    
    /// <summary>
    /// Values are passed as a string-keyed dictionary of nullable objects, the same shape
    /// SaveDefaultPresetValue uses.
    /// </summary>
    Task SavePresetValue(Guid reportId, Guid presetId, DateTime date, IDictionary<string, object?> presetValue, CancellationToken cancellationToken = default);
    
    Task SaveDefaultPresetValue(Guid reportId, DateTime date, IDictionary<string, object?> presetValue, CancellationToken cancellationToken = default);

    /// <summary>
    /// Customer document presets are saved and read as one SingleInvoicePresets object, with no
    /// report id or date.
    /// </summary>
    Task SaveCustomerDocumentPresets(SingleInvoicePresets presets, CancellationToken cancellationToken = default);
    
    Task<SingleInvoicePresets> GetCustomerDocumentPresets(CancellationToken cancellationToken = default);
    
    Task<ReportPresetDto> ResetReportPresetsDictionary(Guid reportId, DateTime date, CancellationToken cancellationToken = default);

    /// <summary>
    /// Takes a preset id as well as the report id and date, unlike ResetReportPresetsDictionary.
    /// </summary>
    Task<ReportPresetDto> ResetDefaultPresetsFromDictionary(Guid reportId, Guid presetId, DateTime date,
        CancellationToken cancellationToken = default);
}
