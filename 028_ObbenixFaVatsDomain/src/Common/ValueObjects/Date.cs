/*
 * Wraps a DateOnly so dates can be compared, ordered and converted. Implicit conversions go both
 * ways between Date and DateOnly, and the comparison operators and CompareTo methods all compare
 * the wrapped Value.
 */
namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record Date : IComparable<Date>, IComparable
{
    public DateOnly Value { get; init; }
    public int Year => Value.Year;

    public Date(DateOnly Value) => this.Value = Value;

    public static Date Of(DateOnly dateOnly)
    {
        return new(dateOnly);
    }

    public static Date Of(DateTime date)
    {
        return new(DateOnly.FromDateTime(date));
    }

    public static implicit operator Date(DateOnly dateOnly) => new(dateOnly);
    public static implicit operator DateOnly(Date date) => date.Value;

    public static bool operator >(Date left, Date right) => left.Value > right.Value;
    public static bool operator <(Date left, Date right) => left.Value < right.Value;
    public static bool operator <=(Date left, Date right) => left.Value <= right.Value;
    public static bool operator >=(Date left, Date right) => left.Value >= right.Value;

    /// <summary>
    /// A null other counts as smaller, so non-null dates sort after null.
    /// </summary>
    public int CompareTo(Date? other) => other is null ? 1 : this.Value.CompareTo(other.Value);

    /// <summary>
    /// Accepts a Date or a raw DateOnly, treats null as smaller, and throws ArgumentException for
    /// any other type.
    /// </summary>
    public int CompareTo(object? obj)
    {
        if (obj is null) return 1;
        if (obj is Date other) return CompareTo(other);
        if(obj is DateOnly dateOnly) return Value.CompareTo(dateOnly);
        throw new ArgumentException("Object must be a Date or DateOnly.", nameof(obj));
    }

    public void Deconstruct(out DateOnly Value) => Value = this.Value;
}
