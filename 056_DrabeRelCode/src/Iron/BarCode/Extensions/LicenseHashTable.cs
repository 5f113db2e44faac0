/*
 * Indexes a set of fixed-length license hashes by a short key drawn from each hash's SHA-256
 * digest, so a caller holding only that key can recover the full hash. The constructor validates
 * and copies each input, ComputeKeyBytes derives the key and FormatKey turns it into the
 * dictionary's string key. TryGetHash hands back a copy, and Default is built once from a static
 * source.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace Iron.BarCode.Extensions
{
    internal sealed class LicenseHashTable
    {
        /// <summary>
        /// Maps each formatted key to a private copy of a hash; callers receive only clones, so
        /// stored arrays cannot be altered from outside.
        /// </summary>
        private readonly Dictionary<string, byte[]> hashes = new Dictionary<string, byte[]>();

        private const int KeyByteCount = 2;

        public LicenseHashTable(IEnumerable<byte[]> licenseHashes)
        {
            if (licenseHashes == null)
            {
                throw new ArgumentNullException(orrbkm.jcomod(348));
            }
            foreach (var hash in licenseHashes)
            {
                if (hash == null)
                {
                    throw new ArgumentNullException(orrbkm.jcomod(348));
                }
                // A null entry or one of the wrong length throws, so construction fails instead of
                // yielding a table.
                if (hash.Length != orrbkn.jcomog(18))
                {
                    throw new ArgumentException(orrbkm.jcomod(314) + string.Format(orrbkm.jcomod(274), (object)orrbkn.jcomog(18), (object)hash.Length), orrbkm.jcomod(348));
                }
                var key = FormatKey(ComputeKeyBytes(hash));
                // When two hashes produce the same key, the first one seen is kept and later ones
                // are dropped, so Count can be smaller than the number of inputs.
                if (!hashes.ContainsKey(key))
                {
                    hashes[key] = (byte[])hash.Clone();
                }
            }
        }

        private static readonly LicenseHashTable defaultTable = new LicenseHashTable(orrbej.crnnwb);

        public static LicenseHashTable Default => defaultTable;

        public int Count => hashes.Count;

        public static byte[] ComputeKeyBytes(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(orrbkm.jcomod(458));
            }
            using (var sha = SHA256.Create())
            {
                var digest = sha.ComputeHash(data);
                var keyBytes = new byte[orrbkn.jcomog(0)];
                keyBytes[orrbkn.jcomog(1)] = digest[orrbkn.jcomog(1)];
                keyBytes[orrbkn.jcomog(2)] = digest[orrbkn.jcomog(2)];
                return keyBytes;
            }
        }

        public bool TryGetHash(byte[] keyBytes, out byte[]? hash)
        {
            hash = null;
            // A null or wrong-length key, or a key that is not present, returns false with hash
            // left null.
            if (keyBytes == null || keyBytes.Length != orrbkn.jcomog(0))
            {
                return orrbkn.jcomog(1) != 0;
            }
            if (!hashes.TryGetValue(FormatKey(keyBytes), out var stored))
            {
                return orrbkn.jcomog(1) != 0;
            }
            hash = (byte[])stored.Clone();
            return orrbkn.jcomog(2) != 0;
        }

        private static string FormatKey(byte[] keyBytes)
        {
            return string.Format(orrbkm.jcomod(466), (object)keyBytes[orrbkn.jcomog(1)], (object)keyBytes[orrbkn.jcomog(2)]);
        }
    }
}
