/*
 * Wraps a decimal so amounts can be added, subtracted and made absolute, each operation returning
 * a new Amount and leaving its operands unchanged.
 */
using System;

namespace Obbenix.Fa.Shared.Utilities.Balances
{
    public record Amount(decimal Value)
    {
        public static Amount Empty { get; } = new Amount(0);

        public static Amount operator +(Amount left, Amount right)
        {
            return new Amount(left.Value + right.Value);
        }

        public static Amount operator -(Amount left, Amount right)
        {
            return new Amount(left.Value - right.Value);
        }

        /// <summary>
        /// Zero counts as positive; only negative values give false.
        /// </summary>
        public bool Positive => Value >= 0;

        public Amount Abs()
        {
            return new Amount(Math.Abs(Value));
        }
    }
}
