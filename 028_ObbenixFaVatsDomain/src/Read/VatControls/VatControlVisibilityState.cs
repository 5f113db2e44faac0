/*
 * Visibility flag for a VAT-control section, shaped like SectionState. Of turns a boolean into one
 * of two shared instances, and each section computes its flag in ResolveState.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Fa.Vats.Domain.Read.VatControls;

public abstract record VatControlVisibilityState(bool IsIncluded)
{
    public static VatControlVisibilityState Included { get; } = new VatControlVisibilityStateImpl(1, true);
    public static VatControlVisibilityState Excluded { get; } = new VatControlVisibilityStateImpl(2, false);

    public static VatControlVisibilityState Of(bool isIncluded) => isIncluded
        ? Included
        : Excluded;

    private sealed record VatControlVisibilityStateImpl(int Type, bool IsIncluded) : VatControlVisibilityState(IsIncluded);
}
