/*
 * Tenant record carrying fiscal years, VAT flags and report numbering options, with a None
 * sentinel of empty values. Fiscal years sit in a read-only collection that compares element by
 * element, so record equality of tenants covers their fiscal years.
 */
using System.Text.Json.Serialization;

namespace Obbenix.Fa.Client.Framework.Framework.Context;

public record Tenant(
    Guid Id,
    string Code,
    string Name,
    FiscalYearCollection FiscalYears,
    bool VatRequired,
    bool VatSimplified,
    bool VatPaymentBased,
    ClientReportOptions ReportOptions
)
{
    public static Tenant None { get; } = new(Guid.Empty, string.Empty, string.Empty, Array.Empty<FiscalYear>(), false, false, false, new(false, false, false, false));
}

public sealed class FiscalYearCollection : IReadOnlyList<FiscalYear>, IEquatable<FiscalYearCollection>
{
    private readonly FiscalYear[] _items;

    public FiscalYearCollection(IEnumerable<FiscalYear> items)
    {
        // Copies the input into its own array, so later changes to the source do not show; null
        // becomes empty.
        _items = items?.ToArray() ?? Array.Empty<FiscalYear>();
    }

    public FiscalYear this[int index] => _items[index];
    public int Count => _items.Length;

    /// <summary>
    /// Item equality is the FiscalYear record's value equality, and order matters.
    /// </summary>
    public bool Equals(FiscalYearCollection? other) => this == other || (other is not null && _items.SequenceEqual(other._items));
    public override bool Equals(object? obj) => obj is FiscalYearCollection other && Equals(other);
    public override int GetHashCode()
    {
        HashCode hashCode = new();
        foreach (FiscalYear item in _items)
        {
            hashCode.Add(item);
        }
        return hashCode.ToHashCode();
    }
    public IEnumerator<FiscalYear> GetEnumerator() => ((IEnumerable<FiscalYear>)_items).GetEnumerator();
    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => _items.GetEnumerator();

    public static implicit operator FiscalYearCollection(FiscalYear[] items) => new(items);
    /// <summary>
    /// Returns a fresh copy each time, so writing to it leaves the collection unchanged.
    /// </summary>
    public static implicit operator FiscalYear[](FiscalYearCollection items) => items._items.ToArray();
}

public record ClientReportOptions(
    bool UseDebtorPartyFreeNumber,
    bool UseCreditorPartyFreeNumber,
    bool UseDebtorInvoiceFreeNumber,
    bool UseCreditorInvoiceFreeNumber
);
