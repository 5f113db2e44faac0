/*
 * Wraps a decimal as an immutable value with arithmetic operators, a sign test and a ratio helper.
 */
namespace Obbenix.Fa.Cockpits.Domain.Entities.Common;

public record Amount(decimal Value)
{
    public static Amount operator +(Amount left, Amount right) => new(left.Value + right.Value);
    public static Amount operator -(Amount left, Amount right) => new(left.Value - right.Value);
    public static Amount operator -(Amount right) => new(-right.Value);

    /// <summary>
    /// Zero counts as positive, so Negative is true only for values below zero.
    /// </summary>
    public bool Positive => Value >= 0m;
    public bool Negative => !Positive;

    public Amount Abs() => new(Math.Abs(Value));

    /// <summary>
    /// Record equality sends a zero divisor to Empty instead of dividing. For example, 50 compared
    /// to 200 gives 0.25.
    /// </summary>
    public Amount Compare(Amount compareAmount) => compareAmount == Empty
        ? Empty
        : new Amount(Value / compareAmount.Value);

    public static Amount Of(decimal value) => new(value);
    public static Amount Empty { get; } = new(0m);
}
