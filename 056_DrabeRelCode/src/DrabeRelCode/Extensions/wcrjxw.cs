/*
 * Stores a BigInteger bound and a random source, then draws random values of the bound's bit
 * length until one passes a check against that bound; the setup overload taking a key and message
 * throws instead.
 */
using BcBigInteger = global::Org.BouncyCastle.Math.BigInteger;

namespace DrabeRelCode.Extensions
{
	internal sealed class wcrjxw : wcrjxq
	{
		private BcBigInteger _order;

		private wcrjgt _random;

		public bool yxbjxl
		{
			get { return wcrmye.sqfrgc(3) != 0; }
		}

		/// <summary>
		/// Must run before ttnfub, which reads both fields.
		/// </summary>
		public void ttnfua(BcBigInteger order, wcrjgt random)
		{
			_order = order;
			_random = random;
		}

		public void ttnfua(BcBigInteger order, BcBigInteger privateKey, byte[] message)
		{
			throw new System.InvalidOperationException(wcrmyh.sqfrgm("", 61026));
		}

		public BcBigInteger ttnfub()
		{
			int length = _order.BitLength;
			BcBigInteger candidate;
			// Each draw can fail the check, so the loop retries until one passes.
			do
			{
				candidate = new BcBigInteger(length, (System.Random)_random);
			}
			while (candidate.qqoaog(_order) >= wcrmye.sqfrgc(3) || candidate.SignValue < wcrmye.sqfrgc(2));
			return candidate;
		}
	}
}
