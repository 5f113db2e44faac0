/*
 * A `Random` subclass whose methods take their bytes from a `wbbljc` generator instead of the base
 * algorithm. `Next`, the ranged overloads and `NextDouble` refill one buffer kept per instance and
 * reused on every call, then read a 32-bit value from it.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class SecureRandom : Random
	{
		private wbbljc _generator = new wbbljc();

		private byte[] _buffer = new byte[wbbqdx.ivdtqr(10)];

		public SecureRandom()
		{
		}

		public override int Next()
		{
			_generator.NextBytes(_buffer);
			return BitConverter.ToInt32(_buffer, wbbqdx.ivdtqr(3)) & wbbqdx.ivdtqr(245);
		}

		public override int Next(int maxValue)
		{
			if (maxValue < wbbqdx.ivdtqr(3))
			{
				throw new ArgumentOutOfRangeException(wbblpp.rdcboz(wbbqea.ivdtrb("", 57508), wbbqdx.ivdtqr(1447)));
			}
			return Next(wbbqdx.ivdtqr(3), maxValue);
		}

		public override int Next(int minValue, int maxValue)
		{
			if (minValue > maxValue)
			{
				throw new ArgumentOutOfRangeException(wbblpp.rdcboz(wbbqea.ivdtrb("", 58982), wbbqdx.ivdtqr(1448)));
			}
			// With equal bounds, `minValue` is returned without drawing any bytes.
			if (minValue == maxValue)
			{
				return minValue;
			}
			// The range is computed as a long so the difference cannot overflow; for example,
			// `int.MinValue` to `int.MaxValue` gives 4294967295.
			long range = (long)maxValue - minValue;
			long limit;
			long remainder;
			uint sample;
			do
			{
				_generator.NextBytes(_buffer);
				limit = wbbqdx.ivdtqs(4);
				remainder = limit % range;
				sample = BitConverter.ToUInt32(_buffer, wbbqdx.ivdtqr(3));
			}
			while ((long)sample >= limit - remainder);
			return (int)(minValue + (long)sample % range);
		}

		public override double NextDouble()
		{
			_generator.NextBytes(_buffer);
			return BitConverter.ToUInt32(_buffer, wbbqdx.ivdtqr(3)) / wbbqdx.ivdtqu(19);
		}

		public override void NextBytes(byte[] buffer)
		{
			if (buffer == null)
			{
				throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("", 62454), wbbqdx.ivdtqr(1449)));
			}
			// The caller's buffer is filled directly, and the shared buffer is left untouched.
			_generator.NextBytes(buffer);
		}
	}
}
