/*
 * Two-valued inclusion flag. Of maps a boolean to one of two shared instances, so callers reuse
 * Included or Excluded instead of creating new objects.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Fa.Vats.Domain.Read.VatControls.VatControlSections;

public abstract record SectionState(bool IsIncluded)
{
    public static SectionState Included { get; } = new SectionStateImpl(1, true);
    public static SectionState Excluded { get; } = new SectionStateImpl(2, false);

    public static SectionState Of(bool isIncluded) => isIncluded
        ? Included
        : Excluded;

    private sealed record SectionStateImpl(int Type, bool IsIncluded) : SectionState(IsIncluded);
}
