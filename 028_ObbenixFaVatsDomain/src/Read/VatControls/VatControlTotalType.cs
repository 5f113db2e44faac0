namespace Obbenix.Fa.Vats.Domain.Read.VatControls;

/// <summary>
/// Each total kind is one of the static instances below, so compare kinds with == rather than by
/// type.
/// </summary>
public abstract record VatControlTotalType
{
    /// <summary>
    /// Type of Sales
    /// </summary>
    public static VatControlTotalType Sales { get; } = new VatControlTotalTypeImpl(0);
    /// <summary>
    /// Type of Input
    /// </summary>
    public static VatControlTotalType Input { get; } = new VatControlTotalTypeImpl(1);
    /// <summary>
    /// Type of Difference
    /// </summary>
    public static VatControlTotalType Difference { get; } = new VatControlTotalTypeImpl(2);
    /// <summary>
    /// Type of Grand total
    /// </summary>
    public static VatControlTotalType GrandTotal { get; } = new VatControlTotalTypeImpl(3);

    /// <summary>
    /// The number only tells the four instances apart for equality and ToString, and it is not
    /// exposed outside this type.
    /// </summary>
    private sealed record VatControlTotalTypeImpl(int Type) : VatControlTotalType;
}
