/*
 * Keeps a base64 string and key parameters for a private key, rejecting null for either, and
 * encodes big integers at a byte length set by the curve's field size.
 */
using System;
using Org.BouncyCastle.Math;
using xr;

namespace DrabeRelCode.Extensions
{
	internal sealed class Base64PrivateKey : PrivateKeyBase
	{
		private readonly string base64Data;

		private readonly KeyParameters parameters;

		public Base64PrivateKey(string base64Data, KeyParameters parameters)
		{
			if (base64Data == null)
			{
				throw new ArgumentNullException("base64Data");
			}
			if (parameters == null)
			{
				throw new ArgumentNullException("parameters");
			}
			this.base64Data = base64Data;
			this.parameters = parameters;
		}

		private byte[] ToFixedLengthBytes(BigInteger value)
		{
			// The length comes from the curve field size read through Parameters, not from the
			// stored parameters field.
			int a = BigIntegerHelper.GetByteLength(Parameters.Curve.FieldSize);
			return BigIntegerHelper.ToFixedLengthBytes(value, a);
		}
	}
}
