using System;
using System.Security.Cryptography;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// Represents a entropy-driven random number generator.
	/// </summary>
	internal sealed class shycon : Random
	{
        private shycre tublht = new shycre();
        private byte[] tublhu = new byte[4];

		public shycon()
		{

		}

		/// <summary>
		/// A 32-bit signed integer greater than or equal to zero and less than <see cref="F:System.Int32.MaxValue"/>.
		/// </summary>
		/// <returns>The returned random number.</returns>
		public override int Next()
		{
            tublht.NextBytes(tublhu);

			return BitConverter.ToInt32(tublhu, 0) & 0x7FFFFFFF;
		}

		/// <summary>
		/// A 32-bit signed integer greater than or equal to zero, and less than the specified <paramref name="giexcugc"/>.
		/// </summary>
		/// <param name="giexcugc">Max value</param>
		/// <returns>The returned random number.</returns>
		public override int Next(int giexcugc)
		{
			if (giexcugc < 0)
			{
				throw new ArgumentOutOfRangeException(axgsfv.ekqijq(61485));
			}

			return Next(0, giexcugc);
		}

		/// <summary>
		/// A 32-bit signed integer greater than or equal to <paramref name="minValue"/>, and less than <paramref name="maxValue"/>.
		/// </summary>
		/// <param name="minValue">Min value</param>
		/// <param name="maxValue">Max value</param>
		/// <returns>The returned random number.</returns>
		public override int Next(int minValue, int maxValue)
		{
			if (minValue > maxValue)
			{
				throw new ArgumentOutOfRangeException("minValue");
			}

			return (int)(minValue + (long)(NextDouble() * ((long)maxValue - minValue)));
		}

		/// <summary>
		/// A double-precision floating point number greater than or equal to 0.0, and less than 1.0.
		/// </summary>
		/// <returns>The returned random number.</returns>
		public override double NextDouble()
		{
            tublht.NextBytes(tublhu);

			return BitConverter.ToUInt32(tublhu, 0) / (1.0 + UInt32.MaxValue);
		}

		/// <summary>
		/// Fills the array with random bytes.
		/// </summary>
		/// <param name="giexcugc">The array to fill.</param>
		public override void NextBytes(byte[] giexcugc)
		{
			if (giexcugc == null)
			{
				throw new ArgumentNullException(axgsfv.ekqijq(62936));
			}

            tublht.NextBytes(giexcugc);
		}
	}
}
