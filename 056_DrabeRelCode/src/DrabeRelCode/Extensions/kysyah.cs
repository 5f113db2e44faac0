using System;
using System.IO;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// RSA public key blob preceded by its signature and hash algorithm ids.
    /// </summary>
    internal sealed class kysyah
    {

        private uint signatureAlgorithm;

        /// <summary>
        /// Reads in a key blob.
        /// </summary>
        private void ReadBlob(System.IO.BinaryReader reader)
        {
            try {
                signatureAlgorithm = reader.ReadUInt32();
                hashAlgorithm = reader.ReadUInt32();
                // Record length
                reader.ReadInt32();
                // Pb meta
                if (reader.ReadByte() != kytdkl.bpqynq(99))
                    throw new InvalidOperationException("Unexpected Record Type.");
                if (reader.ReadByte() != kytdkl.bpqynq(9))
                    throw new InvalidOperationException("Unsupported Public Key File. (0x30)");
                reader.ReadUInt16();
                // Pb record
                if ((int)reader.ReadUInt32() != kytdkl.bpqynq(1149))
                    throw new InvalidOperationException("Unsupported Public Key Algorithm. (0x31)");
                if ((int)reader.ReadUInt32() != kytdkl.bpqynq(1151))
                    throw new InvalidOperationException("Invalid Public Key. (0x32)");
                var bitLength = reader.ReadUInt32();
                // Exponent
                exponent = kysyaj.ovssql(reader, kytdkl.bpqynq(10));
                // Modulus
                modulus = kysyaj.ovssql(reader, (int)(bitLength / (uint)kytdkl.bpqynq(4)));
            } catch (IOException e) {
                throw new InvalidOperationException("Unexpected File EOF.", e);
            }
        }

        private uint hashAlgorithm;

        /// <summary>
        /// Ctor
        /// </summary>
        public kysyah()
        {
        }

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="keyBytes"></param>
        public kysyah(byte[] keyBytes)
        {
            ReadBlob(new BinaryReader(new MemoryStream(keyBytes)));
        }

        private byte[] modulus;

        // Properties.

        public byte[] rcmlnd { // Modulus.
            get
            {
                return modulus;
            }
        }

        private byte[] exponent;

        public byte[] rcmlne { // Exponent.
            get
            {
                return exponent;
            }
        }


        /// <summary>
        /// Writes a key blob.
        /// </summary>
        internal static byte[] cukfvw(uint signatureAlgorithmId, uint hashAlgorithmId, byte[] keyModulus, byte[] keyExponent)
        {
            if ((int)signatureAlgorithmId != kytdkl.bpqynq(1149))
                throw new ArgumentException("Unsupported Public Key Algorithm. (0x41)");

            var mem = new MemoryStream();

            // Write MS Public key BLOB:
            // Header: BLOBHEADER = { BYTE, BYTE, WORD, DWORD }
            // RSAPUBKEY = { DWORD, DWORD, DWORD, BYTE[] }
            // magic = RSA1, exponent, keysize/bits, modulus

            var output = new BinaryWriter(mem);
            // Header
            output.Write(signatureAlgorithmId); // ALG_ID
            output.Write(hashAlgorithmId);
            output.Write(kytdkl.bpqynq(41) + keyModulus.Length); // Record length
            output.Write((byte)kytdkl.bpqynq(99));
            output.Write((byte)kytdkl.bpqynq(9));
            output.Write((UInt16)kytdkl.bpqynq(3));
            output.Write(signatureAlgorithmId);
            output.Write((uint)kytdkl.bpqynq(1151));
            output.Write(keyModulus.Length * kytdkl.bpqynq(4));

            kysyaj.ovssqm(output, keyExponent);
            kysyaj.ovssqm(output, keyModulus);

            return mem.ToArray();
        }

        /// <summary>
        /// Returns the key blob.
        /// </summary>
        public byte[] cukfvv()
        {
            return cukfvw(signatureAlgorithm, hashAlgorithm, modulus, exponent);
        }

        public override string ToString()
        {
            return kysyaj.ovssqj(this.cukfvv(), false);
        }
    }
}
