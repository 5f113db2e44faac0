/*
 * Parses and rebuilds a binary public-key blob. The byte[] constructor reads two algorithm ids and
 * a length field that is skipped. It then checks header bytes and two 32-bit values against
 * shyhmb.dpdmfl results, reads a bit length, and reads the exponent and modulus, throwing
 * InvalidOperationException on any mismatch. hefmcq writes the stored fields back through hefmcr,
 * which emits the layout ReadBlob checks, and ToString formats those bytes through shycmx.kmynpm.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal sealed class shycmv
	{
		private uint signatureAlgorithm;

		private uint hashAlgorithm;

		private byte[] modulus;

		private byte[] publicExponent;

		public byte[] smpgdf => modulus;

		public byte[] smpgdg => publicExponent;

		public shycmv()
		{
		}

		public shycmv(byte[] data)
		{
			ReadBlob(new BinaryReader(new MemoryStream(data)));
		}

		private void ReadBlob(BinaryReader reader)
		{
			try
			{
				signatureAlgorithm = reader.ReadUInt32();
				hashAlgorithm = reader.ReadUInt32();
				// This length field is read and ignored; hefmcr writes it as dpdmfl(41) plus the
				// modulus byte count.
				reader.ReadInt32();
				if (reader.ReadByte() != shyhmb.dpdmfl(73))
				{
					throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv(" Must indicate …e reserved fields.", 63435), shyhmb.dpdmfl(976)));
				}
				if (reader.ReadByte() != shyhmb.dpdmfl(9))
				{
					throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv(" way DIB.", 61970), shyhmb.dpdmfl(1141)));
				}
				reader.ReadUInt16();
				if ((int)reader.ReadUInt32() != shyhmb.dpdmfl(1142))
				{
					throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv(" Only supports f…left negative.", 61895), shyhmb.dpdmfl(1143)));
				}
				if ((int)reader.ReadUInt32() != shyhmb.dpdmfl(1144))
				{
					throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv(" Must indicate …uster resolution.", 60745), shyhmb.dpdmfl(1145)));
				}
				uint bitLength = reader.ReadUInt32();
				publicExponent = shycmx.kmynpo(reader, shyhmb.dpdmfl(10));
				// The modulus byte count is the bit length divided by dpdmfl(4). hefmcr writes the
				// bit length as modulus length times that same value, so a blob it produced reads
				// back to the same modulus length.
				modulus = shycmx.kmynpo(reader, (int)(bitLength / (uint)shyhmb.dpdmfl(4)));
			}
			catch (IOException ex)
			{
				// Truncated input raises EndOfStreamException, which is an IOException, so short
				// data surfaces here as InvalidOperationException with the cause attached.
				throw new InvalidOperationException(shycxr.jhdhry(shyhme.dpdmfv(" bitmap format.", 59111), shyhmb.dpdmfl(1146)), ex);
			}
		}

		public byte[] hefmcq()
		{
			return hefmcr(signatureAlgorithm, hashAlgorithm, modulus, publicExponent);
		}

		internal static byte[] hefmcr(uint signatureAlgorithmId, uint hashAlgorithmId, byte[] modulusBytes, byte[] exponentBytes)
		{
			// Only the id value that ReadBlob accepts in its later slot is allowed. It is written
			// twice: first at the start, and again at the position ReadBlob checks.
			if ((int)signatureAlgorithmId != shyhmb.dpdmfl(1142))
			{
				throw new ArgumentException(shycxr.jhdhry(shyhme.dpdmfv(" be a valid BITMAPINFOHEADER.", 58570), shyhmb.dpdmfl(1147)));
			}
			MemoryStream memoryStream = new MemoryStream();
			BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
			binaryWriter.Write(signatureAlgorithmId);
			binaryWriter.Write(hashAlgorithmId);
			binaryWriter.Write(shyhmb.dpdmfl(41) + modulusBytes.Length);
			binaryWriter.Write((byte)shyhmb.dpdmfl(73));
			binaryWriter.Write((byte)shyhmb.dpdmfl(9));
			binaryWriter.Write((ushort)shyhmb.dpdmfl(3));
			binaryWriter.Write(signatureAlgorithmId);
			binaryWriter.Write((uint)shyhmb.dpdmfl(1144));
			binaryWriter.Write(modulusBytes.Length * shyhmb.dpdmfl(4));
			shycmx.kmynpp(binaryWriter, exponentBytes);
			shycmx.kmynpp(binaryWriter, modulusBytes);
			return memoryStream.ToArray();
		}

		public override string ToString()
		{
			return shycmx.kmynpm(hefmcq(), shyhmb.dpdmfl(3) != 0);
		}
	}
}
