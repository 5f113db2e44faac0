/*
 * Holds two decimal amounts, Value and FcValue, which every operation treats as a pair. Each
 * rounding, sign and arithmetic method applies the same operation to both parts separately and
 * returns a new instance. For example, (10, 20) + (1, 2) gives (11, 22), and (3, 6) * 2 gives (6,
 * 12).
 */
using Obbenix.Fa.Vats.Domain.Read.Calculations;

namespace Obbenix.Fa.Vats.Domain.Common.ValueObjects;

public record CurrencyAmount
{
    /// <summary>
    /// Number of fraction digits that the parameterless Round keeps.
    /// </summary>
    public const int MaxFractionDigits = 2;

    public decimal Value { get; init; }

    public decimal FcValue { get; init; }

    /// <summary>
    /// True if either part is zero, so (0, 5) counts.
    /// </summary>
    public bool HasZero => Value == 0 || FcValue == 0;

    /// <summary>
    /// True if either part is below zero, so (5, -1) counts.
    /// </summary>
    public bool Negative => Value < 0 || FcValue < 0;

    /// <summary>
    /// Each access builds a new instance, but record equality still makes every Empty equal.
    /// </summary>
    public static CurrencyAmount Empty => new(0, 0);

    public static CurrencyAmount One => new(1, 1);

    public CurrencyAmount(decimal Value, decimal FcValue) 
    {
        this.Value = Value;
        this.FcValue = FcValue;
    }

    public CurrencyAmount Abs()
    {
        return new(Math.Abs(Value), Math.Abs(FcValue));
    }

    public CurrencyAmount Round()
    {
        // Midpoints round away from zero, so 2.345 becomes 2.35 and -2.345 becomes -2.35, where
        // the default banker's rounding would give 2.34 and -2.34.
        return new(Math.Round(Value, MaxFractionDigits, MidpointRounding.AwayFromZero), Math.Round(FcValue, MaxFractionDigits, MidpointRounding.AwayFromZero));
    }

    public CurrencyAmount Round(int fractionDigits)
    {
        return new(Math.Round(Value, fractionDigits, MidpointRounding.AwayFromZero), Math.Round(FcValue, fractionDigits, MidpointRounding.AwayFromZero));
    }

    /// <summary>
    /// Each part goes through SwissRounding.Round on its own.
    /// </summary>
    public CurrencyAmount SwissRound()
    {
        return new(SwissRounding.Round(Value), SwissRounding.Round(FcValue));
    }

    public CurrencyAmount PositiveOrZero()
    {
        // Clamps each part separately, so (-3, 4) becomes (0, 4).
        return new(Math.Max(Value, 0), Math.Max(FcValue, 0));
    }

    public void Deconstruct(out decimal Value, out decimal FcValue)
    {
        Value = this.Value;
        FcValue = this.FcValue;
    }

    #region Operators
    public static CurrencyAmount operator +(CurrencyAmount left, CurrencyAmount right) => new(left.Value + right.Value, left.FcValue + right.FcValue);
    public static CurrencyAmount operator -(CurrencyAmount left, CurrencyAmount right) => new(left.Value - right.Value, left.FcValue - right.FcValue);

    /// <summary>
    /// A zero part in the divisor throws DivideByZeroException, even if the other part is non-zero.
    /// </summary>
    public static CurrencyAmount operator /(CurrencyAmount left, CurrencyAmount right) => new(left.Value / right.Value, left.FcValue / right.FcValue);
    public static CurrencyAmount operator *(CurrencyAmount left, CurrencyAmount right) => new(left.Value * right.Value, left.FcValue * right.FcValue);


    public static CurrencyAmount operator *(CurrencyAmount left, decimal right) => new(left.Value * right, left.FcValue * right);
    public static CurrencyAmount operator /(CurrencyAmount left, decimal right) => new(left.Value / right, left.FcValue / right);

    public static CurrencyAmount operator *(CurrencyAmount left, int right) => new(left.Value * right, left.FcValue * right);
    #endregion
}
