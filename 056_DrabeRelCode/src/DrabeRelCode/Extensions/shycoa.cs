/*
 * Produces and checks encoded hash strings built from a hash algorithm and a salt. nghoho hashes
 * with the instance settings using a shycjp provider looked up from shycjt.bakvqr, encodes
 * algorithm, hash and salt with shycmm.pfghyf, and then hands that string and count to
 * shycmm.pfghyj. nghohp reads the algorithm and salt back out of an encoded string, recomputes the
 * hash and returns shycmm.pfghyi's result.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class shycoa
	{
		private byte[] salt;

		private shycnz algorithm;

		public byte[] asxoby
		{
			get
			{
				return salt;
			}
			set
			{
				salt = value;
			}
		}

		public shycnz asxobz
		{
			get
			{
				return algorithm;
			}
			set
			{
				algorithm = value;
			}
		}

		public shycoa()
		{
			asxobz = (shycnz)shyhmb.dpdmfl(75);
		}

		public shycoa(shycnz hashAlgorithm)
		{
			asxobz = hashAlgorithm;
		}

		public shycoa(shycnz hashAlgorithm, byte[] hashSalt)
		{
			asxobz = hashAlgorithm;
			asxoby = hashSalt;
		}

		public string nghoho(int count = 5)
		{
			return shycmm.pfghyj(ComputeHashString(asxobz, asxoby), count);
		}

		public static bool nghohp(string encoded)
		{
			if (encoded == null)
			{
				throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("", 63715), shyhmb.dpdmfl(1415)));
			}
			// Null and empty input raise different exception types built from the same message
			// arguments.
			if (encoded.Length == 0)
			{
				throw new ArgumentException(shycxr.jhdhry(shyhme.dpdmfv("", 63715), shyhmb.dpdmfl(1415)));
			}
			shycjp provider = GetHashProvider();
			shycnz hashAlgorithm = (shycnz)shycmm.pfghyg(encoded);
			byte[] hashSalt = shycmm.pfghyh(encoded);
			byte[] expectedHash = shycmm.pfghyk(provider, hashAlgorithm, hashSalt);
			return shycmm.pfghyi(encoded, expectedHash, hashSalt);
		}

		private string ComputeHashString(shycnz hashAlgorithm, byte[] hashSalt)
		{
			shycjp provider = GetHashProvider();
			byte[] hash = shycmm.pfghyk(provider, hashAlgorithm, hashSalt);
			return shycmm.pfghyf((int)hashAlgorithm, hash, hashSalt);
		}

		private static shycjp GetHashProvider()
		{
			shycjp provider = (shycjp)shycjt.bakvqr.rurofl(typeof(shycjp));
			if (provider == null)
			{
				// Thrown when no shycjp is registered, so both hashing paths fail before any hash
				// is computed.
				throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv("", 57526), shyhmb.dpdmfl(1416)));
			}
			return provider;
		}
	}
}
