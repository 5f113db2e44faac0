/*
 * Derives key material from the agreement value of base class upnoiy: xqaquo encodes that value to
 * bytes, configures the stored kdf with the algorithm, its key size and those bytes, then fills
 * keyBytes from kdf. The same kdf instance is set up again on every call.
 */
using System;
using Org.BouncyCastle.Math;

namespace DrabeRelCode.Extensions
{
	internal sealed class upnoja : upnoiy
	{
		private readonly string algorithm;
		private readonly upnnop kdf;

		public upnoja(string algorithm, upnnop kdf)
		{
			if (algorithm == null)
			{
				throw new ArgumentNullException(upnrhr.qvqupl("生恱硭鐩琻焾֔ڨǠ爁", 57975));
			}

			if (kdf == null)
			{
				throw new ArgumentNullException(upnrhr.qvqupl("裥牧伨猪倪樬", 61303));
			}

			this.algorithm = algorithm;
			this.kdf = kdf;
		}


		public override BigInteger xqaquo(upnnon aueh)
		{
			BigInteger agreement = base.xqaquo(aueh);
			int keySize = upnnfc.poofaw(algorithm);
			upnojm kdfParameters = new upnojm(
				new upnotm(algorithm),
				keySize,
				ToFixedLengthBytes(agreement));
			// uyvhsr runs before uyvhss here, so bytes are drawn from kdf only after this call's
			// parameters are set.
			kdf.uyvhsr(kdfParameters);
			byte[] keyBytes = new byte[keySize / upnrho.qvqupb(4)];
			kdf.uyvhss(keyBytes, upnrho.qvqupb(3), keyBytes.Length);
			return new BigInteger(upnrho.qvqupb(2), keyBytes);
		}

		private byte[] ToFixedLengthBytes(BigInteger value)
		{
			int length = upnovd.wwkaen(nlyxdt.lywiuf.cvdvoh);
			return upnovd.wwkaeo(value, length);
		}
	}
}
