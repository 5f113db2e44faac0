/*
 * Wraps the agreement value from base class upnojc's parent upnojb in a derivation step: the
 * constructor rejects a null algorithm or kdf, and xqaquo passes the encoded agreement, the
 * algorithm and the key size from upnnfc.poofaw to kdf before reading keyBytes back from it.
 */
using System;
using Org.BouncyCastle.Math;

namespace DrabeRelCode.Extensions
{
	internal sealed class upnojc : upnojb
	{
		private readonly string algorithm;
		private readonly upnnop kdf;

		public upnojc(string algorithm, upnnop kdf)
		{
			if (algorithm == null)
			{
				throw new ArgumentNullException(upnrhr.qvqupl("卽喗昛睧", 63355));
			}

			if (kdf == null)
			{
				throw new ArgumentNullException(upnrhr.qvqupl("眨盒婯歷", 62909));
			}

			this.algorithm = algorithm;
			this.kdf = kdf;
		}


		public override BigInteger xqaquo(upnnon auej)
		{
			BigInteger agreement = base.xqaquo(auej);
			int keySize = upnnfc.poofaw(algorithm);
			upnojm kdfParameters = new upnojm(
				new upnotm(algorithm),
				keySize,
				ToFixedLengthBytes(agreement));
			kdf.uyvhsr(kdfParameters);
			// Integer division: a keySize that is not a multiple of the value upnrho.qvqupb(4)
			// returns loses the remainder.
			byte[] keyBytes = new byte[keySize / upnrho.qvqupb(4)];
			kdf.uyvhss(keyBytes, upnrho.qvqupb(3), keyBytes.Length);
			return new BigInteger(upnrho.qvqupb(2), keyBytes);
		}

		private byte[] ToFixedLengthBytes(BigInteger value)
		{
			int length = upnovd.wwkaen(migthu.eelyrt.lywiuf.cvdvoh);
			return upnovd.wwkaeo(value, length);
		}
	}
}
