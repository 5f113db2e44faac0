/*
 * Category list rows with a plain name and cockpit count, and the editable category with a
 * localized name.
 */
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features;

public record CategoryInfoDto(
    Guid Id,
    string Name,
    bool IsDefault,
    int CockpitCount
);

public record CategoryDto(Guid Id, LocalizedStringDto Name, bool IsDefault);
