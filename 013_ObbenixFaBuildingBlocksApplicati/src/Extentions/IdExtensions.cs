/*
 * Turns sentinel IDs into null: -1 for ints and Guid.Empty for Guids. Any other value passes
 * through.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Extentions;

public static class IdExtensions
{
    public static int? GetValueOrNull(this int idValue)
    {
        return idValue != -1 ? idValue : null;
    }

    public static Guid? GetValueOrNull(this Guid idValue)
    {
        return idValue != Guid.Empty ? idValue : null;
    }
}
