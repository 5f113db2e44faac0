/*
 * Generates signing key pairs, packs them into a small binary record and reads them back, and
 * signs and verifies messages under the algorithm object that wcriks holds. Keys cross the public
 * methods as strings, and wcrikv turns them to and from bytes. aaorop replaces the held algorithm
 * with the one named in the record, so later calls on the same instance use that algorithm.
 * Signing takes its randomness from a wcrikt that replays seed bytes from the algorithm, not from
 * the instance's own random source.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// Creates, stores and uses signing key pairs for a given algorithm.
	/// </summary>
	internal sealed class wcriks
	{
		/// <summary>
		/// Used only by key generation; signing builds its own seeded source on each call.
		/// </summary>
		private wcrioi random;
		private wcriff algorithm;

		/// <summary>
		/// Get the algorithm in use.
		/// </summary>
		public wcriff fykrvg
		{
			get
			{
				return algorithm;
			}
		}

		/// <summary>
		/// Create an engine for an algorithm.
		/// </summary>
		///
		/// <param name="alg">
		/// The engine algorithm.
		/// </param>
		public wcriks(wcriff alg)
		{
			random = new wcrioi();
			algorithm = alg;
		}

		/// <summary>
		/// Serialize a key pair.
		/// </summary>
		///
		/// <returns>
		/// The serialized key pair.
		/// </returns>
		public byte[] aaoroo(wcrikr keys)
		{
			MemoryStream ms = new MemoryStream();
			BinaryWriter bw = new BinaryWriter(ms);

			try
			{
				// The record is an Int16 algorithm id, then an Int32 length and the public key
				// bytes, then optionally an Int32 length and the private key bytes. For example, a
				// 32-byte public key alone gives 2 + 4 + 32 = 38 bytes, and adding a 64-byte
				// private key makes it 106.
				bw.Write((short)algorithm.uyyhhm);
				wcrikv encoder = new wcrikv();
				byte[] publicKey = encoder.xxpenb(keys.pcjwqe);
				bw.Write(publicKey.Length);
				bw.Write(publicKey);
				// A null or empty private key is left out entirely; aaorop recognises this because
				// no bytes remain after the public key.
				if (!string.IsNullOrEmpty(keys.pcjwqf))
				{
					byte[] privateKey = encoder.xxpenb(keys.pcjwqf);
					bw.Write(privateKey.Length);
					bw.Write(privateKey);
				}
			}
			finally
			{
				if (bw != null)
				{
					bw.Dispose();
				}
			}

			// Disposing the writer also closes ms, but MemoryStream.ToArray still works on a
			// closed stream, so reading it after the finally block is valid.
			return ms.ToArray();
		}

		/// <summary>
		/// Deserialize a key pair and take over its algorithm.
		/// </summary>
		///
		/// <param name="data">
		/// The serialized key pair.
		/// </param>
		///
		/// <returns>
		/// The deserialized key pair.
		/// </returns>
		public wcrikr aaorop(byte[] data)
		{
			wcrikr result = default(wcrikr);
			MemoryStream ms = new MemoryStream(data);
			BinaryReader br = new BinaryReader(ms);

			try
			{
				wcrifm alg = (wcrifm)br.ReadInt16();
				// Overwrites the instance's algorithm, so any later sign, verify or generate call
				// follows the record's algorithm.
				algorithm = wcrifg.hluyay(alg);
				wcrikv encoder = new wcrikv();
				int publicLength = br.ReadInt32();
				byte[] publicKey = new byte[publicLength];
				br.Read(publicKey, wcrmye.sqfrgc(3), publicLength);
				result.pcjwqe = encoder.xxpenc(publicKey);
				// If bytes remain after the public key, a private key follows; otherwise pcjwqf
				// keeps its default value.
				if (ms.Position < data.Length)
				{
					int privateLength = br.ReadInt32();
					byte[] privateKey = new byte[privateLength];
					br.Read(privateKey, wcrmye.sqfrgc(3), privateLength);
					result.pcjwqf = encoder.xxpenc(privateKey);
				}
			}
			finally
			{
				if (br != null)
				{
					br.Dispose();
				}
			}

			return result;
		}

		/// <summary>
		/// Generate a new key pair.
		/// </summary>
		///
		/// <returns>
		/// The generated key pair.
		/// </returns>
		public wcrikr aaoroq()
		{
			wcriqc eudtrh = new wcriqc();
			wcripu eudtri = new wcripu(algorithm.uyyhhp, random);
			eudtrh.sdfnqr(eudtri);
			wcriok kp = eudtrh.sdfnqs();
			wcrikr result = default(wcrikr);
			wcrikv tenc = new wcrikv();
			// Both halves are turned into strings by wcrikv, the same encoding that aaoror and
			// aaoros decode.
			result.pcjwqf = (tenc.xxpenc(((wcripw)kp.yuilqn).jejxor.iqxhnj()));
			result.pcjwqe = (tenc.xxpenc(((wcripx)kp.yuilqm).pidnrn.qskrae()));

			return result;
		}

		/// <summary>
		/// Sign a message with a private key.
		/// </summary>
		public byte[] aaoror(string privateKey, byte[] message)
		{
			if (privateKey == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("asGlatvJjG", 61656), wcrmye.sqfrgc(244)));
			}
			if (privateKey.Length == 0)
			{
				throw new ArgumentException(wcriuv.qibeqg(wcrmyh.sqfrgm("asGlatvJjG", 61656), wcrmye.sqfrgc(244)));
			}
			wcrikv encoder = new wcrikv();
			wcripw key = new wcripw(new wcrimg(encoder.xxpenb(privateKey)), algorithm.uyyhhp);
			// The seeds come from algorithm.uyyhhn, and wcrikt replays exactly those bytes, so
			// each signing call reads the same random input.
			byte[][] seeds = new byte[wcrmye.sqfrgc(2)][];
			seeds[wcrmye.sqfrgc(3)] = algorithm.uyyhhn;
			wcrioi seededRandom = wcrikt.cvmbje(seeds);
			wcrips signingParameters = new wcrips(key, seededRandom);
			wcripj signer = new wcripj();
			signer.jrpvas(wcrmye.sqfrgc(2) != 0, signingParameters);
			wcriql digest = new wcriql();
			digest.yswmxv(message, wcrmye.sqfrgc(3), message.Length);
			byte[] hash = new byte[wcrmye.sqfrgc(40)];
			digest.yswmxw(hash, wcrmye.sqfrgc(3));
			wcrimg[] signature = signer.jrpvat(hash);
			// The signer yields two parts. The encoded first part must equal algorithm.uyyhhq,
			// because aaoros rebuilds that part from uyyhhq instead of taking it from the caller.
			// Only the second part is returned.
			if (encoder.xxpenc(signature[wcrmye.sqfrgc(3)].iqxhnj()) != algorithm.uyyhhq)
			{
				throw new InvalidOperationException(wcriuv.qibeqg(wcrmyh.sqfrgm("asGlatvJjG", 58030), wcrmye.sqfrgc(383)));
			}
			return signature[wcrmye.sqfrgc(2)].iqxhnj();
		}

		/// <summary>
		/// Verify the signature of a message with a public key.
		/// </summary>
		public bool aaoros(string publicKey, byte[] message, byte[] signature)
		{
			if (publicKey == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("asGlatvJjG", 60450), wcrmye.sqfrgc(1185)));
			}
			if (publicKey.Length == 0)
			{
				throw new ArgumentException(wcriuv.qibeqg(wcrmyh.sqfrgm("asGlatvJjG", 60450), wcrmye.sqfrgc(1185)));
			}
			if (message == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("asGlatvJjG", 62150), wcrmye.sqfrgc(1186)));
			}
			if (signature == null)
			{
				throw new ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("asGlatvJjG", 61756), wcrmye.sqfrgc(1187)));
			}
			wcrikv encoder = new wcrikv();
			byte[] encoded = encoder.xxpenb(publicKey);
			// The decoded public key bytes are parsed by algorithm.uyyhho before being paired with
			// the same parameters that signing uses.
			wcripx mt = new wcripx(algorithm.uyyhho.tjmspc(encoded), algorithm.uyyhhp);
			wcripj mg = new wcripj();
			mg.jrpvas(wcrmye.sqfrgc(3) != 0, mt);
			wcriql mh = new wcriql();
			mh.yswmxv(message, wcrmye.sqfrgc(3), message.Length);
			// The message is hashed exactly as in aaoror, so both sides work on the same digest.
			byte[] mi = new byte[wcrmye.sqfrgc(40)];
			mh.yswmxw(mi, wcrmye.sqfrgc(3));
			// The fixed first part from uyyhhq is paired with the caller's signature as the second
			// part, matching the single part that aaoror returns.
			return mg.jrpvau(mi, new wcrimg(encoder.xxpenb(algorithm.uyyhhq)), new wcrimg(signature));
		}
	}

	/// <summary>
	/// Supplies a fixed sequence of bytes in place of random data.
	/// </summary>
	internal sealed class wcrikt : wcrioi
	{
		/// <summary>
		/// buffer holds all seed chunks joined end to end, and position counts how many bytes have
		/// been handed out.
		/// </summary>
		private byte[] buffer;
		private int position;

		private wcrikt(byte[] data)
		{
			buffer = data;
		}

		public static wcrikt cvmbje(params byte[][] chunks)
		{
			MemoryStream ms = new MemoryStream();
			for (int i = 0; i < chunks.Length; i++)
			{
				try
				{
					byte[] chunk = chunks[i];
					ms.Write(chunk, wcrmye.sqfrgc(3), chunk.Length);
				}
				catch (IOException)
				{
					throw new ArgumentException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63644), wcrmye.sqfrgc(1188)));
				}
			}
			// Chunks of 3 and 5 bytes produce one 8-byte buffer, read from its start.
			return new wcrikt(ms.ToArray());
		}

		public override void NextBytes(byte[] buf)
		{
			// Each call continues where the previous one stopped. There is no wrap-around, so
			// asking for more bytes than remain makes Array.Copy throw ArgumentException.
			Array.Copy(buffer, position, buf, wcrmye.sqfrgc(3), buf.Length);
			position += buf.Length;
		}

		public override void NextBytes(byte[] buf, int off, int len)
		{
			Array.Copy(buffer, position, buf, off, len);
			position += len;
		}
	}
}
