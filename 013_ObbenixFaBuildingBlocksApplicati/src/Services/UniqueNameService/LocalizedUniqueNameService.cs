/*
 * Applies single-string unique naming separately to the English, German, French and Italian values
 * of a LocalizedString. GetNextLocalizedUniqueName works out each language's next free name from
 * that language's existing values only. CheckUniquenessLocalizedName passes throwIfExists as true
 * and discards the results, so a duplicate is reported only by the inner service throwing;
 * UniqueNameService throws ArgumentException in that case.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;

namespace Obbenix.Fa.BuildingBlocks.Application.Services.UniqueNameService;

public class LocalizedUniqueNameService(IUniqueNameService uniqueNameService) : ILocalizedUniqueNameService
{
    private IUniqueNameService _uniqueNameService = uniqueNameService;

    public LocalizedString GetNextLocalizedUniqueName(LocalizedString baseName, string suffixTemplate, IReadOnlyList<LocalizedString> existingNamesList, LocalizedString additionalSuffix = null)
    {
        // The additional suffix is appended to the base in every language before numbering; null
        // is treated as LocalizedString.Empty.
        LocalizedString nextBaseName = baseName + (additionalSuffix ?? LocalizedString.Empty);
        // Each language is numbered against its own existing values, so languages can end up with
        // different indices. For example, English may become "Doc (2)" while German becomes "Dok
        // (1)" when only the English base was taken twice.
        var enUniqueName = _uniqueNameService.GetNextUniqueName(
                                            nextBaseName.EnValue,
                                            suffixTemplate,
                                            [.. existingNamesList.Select(x => x.EnValue)],
                                            false
                                        );

        var deUniqueName = _uniqueNameService.GetNextUniqueName(
                                            nextBaseName.DeValue,
                                            suffixTemplate,
                                            [.. existingNamesList.Select(x => x.DeValue)],
                                            false
                                        );

        var frUniqueName = _uniqueNameService.GetNextUniqueName(
                                            nextBaseName.FrValue,
                                            suffixTemplate,
                                            [.. existingNamesList.Select(x => x.FrValue)],
                                            false
                                        );

        var itUniqueName = _uniqueNameService.GetNextUniqueName(
                                            nextBaseName.ItValue,
                                            suffixTemplate,
                                            [.. existingNamesList.Select(x => x.ItValue)],
                                            false
                                        );

        // The constructor takes German first, then English, French and Italian, which is not the
        // order the values are computed in.
        return new LocalizedString(deUniqueName, enUniqueName, frUniqueName, itUniqueName);
    }

    public void CheckUniquenessLocalizedName(LocalizedString baseName, IReadOnlyList<LocalizedString> existingNamesList)
    {
        // An empty template suffices because with throwIfExists true UniqueNameService either
        // returns the trimmed base or throws before any suffix is built.
        _ = _uniqueNameService.GetNextUniqueName(
                                            baseName.EnValue,
                                            "",
                                            [.. existingNamesList.Select(x => x.EnValue)],
                                            true
                                        );

        // Languages are checked in the order English, German, French, Italian, so the first
        // duplicate throws and the later languages are not checked.
        _ = _uniqueNameService.GetNextUniqueName(
                                            baseName.DeValue,
                                            "",
                                            [.. existingNamesList.Select(x => x.DeValue)],
                                            true
                                        );

        _ = _uniqueNameService.GetNextUniqueName(
                                            baseName.FrValue,
                                            "",
                                            [.. existingNamesList.Select(x => x.FrValue)],
                                            true
                                        );

        _ = _uniqueNameService.GetNextUniqueName(
                                            baseName.ItValue,
                                            "",
                                            [.. existingNamesList.Select(x => x.ItValue)],
                                            true
                                        );
    }
}
