/*
 * Contract for deriving an unused name from a base name, a suffix template and existing names,
 * with a flag to throw if the name exists.
 */
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Fa.BuildingBlocks.Application.Services.UniqueNameService;

public interface IUniqueNameService
{
    string GetNextUniqueName(string baseName,
        string suffixTemplate,
        IReadOnlyList<string> existingNamesList, bool throwIfExists = false);
}
