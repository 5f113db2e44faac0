namespace Obbenix.Fa.Rest.Client.Services.Reporting.Favorites;

/// <summary>
/// Represents an item in the favorites list
/// </summary>
public record FavoriteItemDto(
    Guid Id,
    string Title,
    string SubTitle,
    string Description,
    string Category,
    string ItemType,
    int ReportType,
    bool IsFavorite,
    bool AutoRefresh,
    bool IsDefault,
    bool IsEmpty,
    Guid? TemplateId,
    string? FileName,
    IReadOnlyList<Reports.ReportPresetInfo> Presets
);
