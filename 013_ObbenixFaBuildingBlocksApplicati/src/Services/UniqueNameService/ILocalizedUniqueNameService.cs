/*
 * Localized counterpart of the unique name service. It derives the next free localized name from a
 * base name, a suffix template and the existing names, optionally with an extra suffix, and checks
 * a localized name against existing ones.
 */
using Microsoft.Extensions.Logging;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Fa.BuildingBlocks.Application.Services.UniqueNameService;

public interface ILocalizedUniqueNameService
{
    LocalizedString GetNextLocalizedUniqueName(LocalizedString baseName,
        string suffixTemplate,
        IReadOnlyList<LocalizedString> existingNamesList, LocalizedString additionalSuffix = null ); // Liste aller bereits vorhandenen Einträge
    void CheckUniquenessLocalizedName(LocalizedString baseName, // zu testender Name
        IReadOnlyList<LocalizedString> existingNamesList);
}
