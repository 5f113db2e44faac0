using System;
using System.Threading;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Represents a thread secure pseudo random number generator
    /// </summary>
    internal sealed class ThreadSecureRandom : System.Random
    {
        private object Lock = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadSecureRandom"/> class.
        /// </summary>
        public ThreadSecureRandom()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreadSecureRandom"/> class,
        /// using the specified seed value.
        /// </summary>
        /// <param name="Seed">A number used to calculate a starting value for the
        /// pseudo-random number sequence. If a negative number is specified, the absolute
        /// value of the number is used.</param>
        public ThreadSecureRandom(int Seed) : base(Seed)
        {
        }

        #region Random Methods

        /// <summary>
        /// Returns a non-negative random integer.
        /// </summary>
        /// <returns>
        /// A 32-bit signed integer that is greater than or equal to 0 and less than
        /// <see cref="Int32.MaxValue"/>.
        /// </returns>
        public override int Next()
        {
            lock (this.Lock)
            {
                return base.Next();
            }
        }

        /// <summary>
        /// Returns a non-negative random integer that is less than the specified maximum.
        /// </summary>
        /// <param name="maxValue">The exclusive upper bound of the random number to be
        /// generated. <paramref name="maxValue"/> must be greater than or equal to zero.</param>
        /// <returns>
        /// A 32-bit signed integer that is greater than or equal to 0, and less than
        /// <paramref name="maxValue"/>; that is, the range of return values includes 0 but not
        /// <paramref name="maxValue"/>. If <paramref name="maxValue"/> equals 0,
        /// <paramref name="maxValue"/> is returned.
        /// </returns>
        public override int Next(int maxValue)
        {
            lock (this.Lock)
            {
                return base.Next(maxValue);
            }
        }

        /// <summary>
        /// Returns a random integer that is within a specified range.
        /// </summary>
        /// <param name="minValue">The inclusive lower bound of the random number
        /// returned.</param>
        /// <param name="maxValue">The exclusive upper bound of the random number returned.
        /// <paramref name="maxValue"/> must be greater than or equal to <paramref name="minValue"/>.
        /// </param>
        /// <returns>
        /// A 32-bit signed integer greater than or equal to <paramref name="minValue"/> and less
        /// than <paramref name="maxValue"/>; that is, the range of return values includes
        /// minValue but not <paramref name="maxValue"/>. If <paramref name="minValue"/> equals
        /// <paramref name="maxValue"/>, <paramref name="minValue"/> is returned.
        /// </returns>
        public override int Next(int minValue, int maxValue)
        {
            lock (this.Lock)
            {
                return base.Next(minValue, maxValue);
            }
        }

        /// <summary>
        /// Fills the elements of a specified array of bytes with random numbers.
        /// </summary>
        /// <param name="buffer">An array of bytes to contain random numbers.</param>
        public override void NextBytes(byte[] buffer)
        {
            lock (this.Lock)
            {
                base.NextBytes(buffer);
            }
        }

        /// <summary>
        /// Returns a random floating-point number that is greater than or equal to 0.0, and
        /// less than 1.0.
        /// </summary>
        /// <returns>A double-precision floating point number that is greater than or equal
        /// to 0.0, and less than 1.0.</returns>
        public override double NextDouble()
        {
            lock (this.Lock)
            {
                return base.NextDouble();
            }
        }
        #endregion
    }
}
