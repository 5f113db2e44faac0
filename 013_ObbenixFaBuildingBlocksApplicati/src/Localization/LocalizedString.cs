/*
 * Value object holding one text each in German, English, French and Italian. Equality is ordinal
 * and per language, and + concatenates per language. Constructors and factories turn null texts
 * into empty strings. LocalizedStringDto converts in through Of.
 */
namespace Obbenix.Fa.BuildingBlocks.Application.Localization;

#nullable disable

public sealed class LocalizedString : ValueObject, IEquatable<LocalizedString>
{
    /// <summary>
    /// The + operator uses this in place of a null operand.
    /// </summary>
    public static readonly LocalizedString Empty = new(
        deValue: string.Empty,
        enValue: string.Empty,
        frValue: string.Empty,
        itValue: string.Empty);

    /// <summary>
    /// Parameters go in de, en, fr, it order. Null arguments are stored as empty strings, though
    /// the setters still accept null later.
    /// </summary>
    public LocalizedString(string deValue, string enValue, string frValue, string itValue)
    {
        this.DeValue = deValue ?? string.Empty;
        this.EnValue = enValue ?? string.Empty;
        this.FrValue = frValue ?? string.Empty;
        this.ItValue = itValue ?? string.Empty;
    }

    public string DeValue
    {
        get;
        set;
    }
    public string EnValue
    {
        get;
        set;
    }
    public string FrValue
    {
        get;
        set;
    }
    public string ItValue
    {
        get;
        set;
    }

    /// <summary>
    /// A null DTO gives a new all-empty instance, not the shared Empty.
    /// </summary>
    public static LocalizedString Of(LocalizedStringDto localizedStringDto) =>
        localizedStringDto != null ? new LocalizedString(localizedStringDto.De, localizedStringDto.En, localizedStringDto.Fr, localizedStringDto.It) : new LocalizedString(string.Empty, string.Empty, string.Empty, string.Empty);

    /// <summary>
    /// Blank input yields a new all-empty instance; otherwise the same text is used for all four
    /// languages.
    /// </summary>
    public static LocalizedString Of(string value) => string.IsNullOrWhiteSpace(value) ? new LocalizedString(string.Empty, string.Empty, string.Empty, string.Empty) : new LocalizedString(value, value, value, value);

    /// <summary>
    /// Concatenates language by language, and a null operand counts as empty. For example,
    /// ("a","b","c","d") + null keeps the left texts, while + ("1","2","3","4") gives
    /// "a1","b2","c3","d4".
    /// </summary>
    public static LocalizedString operator +(LocalizedString left, LocalizedString right)
    {
        LocalizedString resolvedLeft = left ?? Empty;
        LocalizedString resolvedRight = right ?? Empty;

        return new LocalizedString(
            (resolvedLeft.DeValue ?? string.Empty) + (resolvedRight.DeValue ?? string.Empty),
            (resolvedLeft.EnValue ?? string.Empty) + (resolvedRight.EnValue ?? string.Empty),
            (resolvedLeft.FrValue ?? string.Empty) + (resolvedRight.FrValue ?? string.Empty),
            (resolvedLeft.ItValue ?? string.Empty) + (resolvedRight.ItValue ?? string.Empty));
    }

    public override bool Equals(object obj) => Equals(obj as LocalizedString);

    /// <summary>
    /// Two instances are equal only when all four texts match ordinally, so case and culture
    /// differences count.
    /// </summary>
    public bool Equals(LocalizedString other)
    {
        if (ReferenceEquals(this, other))
        {
            return true;
        }

        if (other is null)
        {
            return false;
        }

        return string.Equals(this.DeValue, other.DeValue, StringComparison.Ordinal)
            && string.Equals(this.EnValue, other.EnValue, StringComparison.Ordinal)
            && string.Equals(this.FrValue, other.FrValue, StringComparison.Ordinal)
            && string.Equals(this.ItValue, other.ItValue, StringComparison.Ordinal);
    }

    /// <summary>
    /// Hashes the same four texts that Equals compares, with null treated as empty.
    /// </summary>
    public override int GetHashCode() =>
        HashCode.Combine(
            this.DeValue ?? string.Empty,
            this.EnValue ?? string.Empty,
            this.FrValue ?? string.Empty,
            this.ItValue ?? string.Empty);

    /// <summary>
    /// Checks references first, so two nulls are equal and one null alone is not. Then it defers to
    /// Equals.
    /// </summary>
    public static bool operator ==(LocalizedString left, LocalizedString right)
    {
        if (ReferenceEquals(left, right))
        {
            return true;
        }

        if (left is null || right is null)
        {
            return false;
        }

        return left.Equals(right);
    }

    public static bool operator !=(LocalizedString left, LocalizedString right) => !(left == right);

}
