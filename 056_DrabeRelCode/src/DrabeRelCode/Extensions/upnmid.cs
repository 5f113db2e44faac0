/*
 * Builds and checks license key strings over the Alphabet symbol set. ipevms writes one symbol per
 * data byte, then the seed XOR-masked with a checksum of those symbols, then one padded group per
 * extra byte, then five symbols taken from a upnmjs hash of a byte buffer that mirrors all of
 * this. ipevmv rebuilds the same buffer from a key and recomputes the tail symbols. ipevmt and
 * ipevmu read the seed and the extra bytes back out of a key. ipevmx XORs together salted hashes
 * of selected license fields, and ipevmw splits text into fixed-size groups.
 */
namespace DrabeRelCode.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    internal static class upnmid
    {
        /// <summary>
        /// Symbol set for every emitted character; it is also the digit set passed to upnmjj when
        /// numbers are written or parsed.
        /// </summary>
        private static readonly string Alphabet;
        /// <summary>
        /// Per-byte weight table, indexed by the data byte modulo its length.
        /// </summary>
        private static readonly int[] Weights;

        /// <summary>
        /// The encoding here must stay in step with ipevmv, ipevmt and ipevmu, which read keys back
        /// by fixed offsets and widths.
        /// </summary>
        public static string ipevms(int seed, byte[] data, byte[] extra)
        {
            StringBuilder builder = new StringBuilder();
            int weightCount = Weights.Length;
            int alphabetLength = Alphabet.Length;
            if (extra == null)
            {
                extra = new byte[upnrho.qvqupb(3)];
            }
            // The buffer holds the data symbols, then the seed symbols, then the raw extra bytes,
            // in that order, and is hashed as a whole at the end.
            byte[] buffer = new byte[data.Length + upnrho.qvqupb(10) + extra.Length];
            int index;
            for (index = upnrho.qvqupb(3); index < data.Length; index += upnrho.qvqupb(2))
            {
                int current = data[index];
                int weight = Weights[current % weightCount];
                // Operator precedence makes this current ^ (weight & mask), and on the next lines
                // the shift happens before the mask, so each part mixes the byte with a different
                // slice of its weight.
                int part0 = current ^ weight & upnrho.qvqupb(27);
                int part1 = current ^ weight >> upnrho.qvqupb(4) & upnrho.qvqupb(27);
                int part2 = current ^ weight >> upnrho.qvqupb(74) & upnrho.qvqupb(27);
                int part3 = current ^ weight >> upnrho.qvqupb(104) & upnrho.qvqupb(27);
                // Casting to byte keeps only the low eight bits before the modulo, so the position
                // always falls inside Alphabet.
                int position = (byte)((part0 | part1) ^ (part2 | part3)) % alphabetLength;
                char symbol = Alphabet[position];
                builder.Append(symbol);
                // The buffer stores the masked symbol rather than the raw byte, so ipevmv can
                // rebuild the same bytes from the key text alone.
                buffer[index] = (byte)(symbol & upnrho.qvqupb(27));
            }
            // BitConverter reads four bytes in platform byte order, so the checksum depends only
            // on the first data symbols.
            int checksum = BitConverter.ToInt32(buffer, upnrho.qvqupb(3)) & upnrho.qvqupb(1096);
            // XOR with the checksum is undone by ipevmt: a seed of 5 and a checksum of 3 give 6,
            // and 6 ^ 3 gives 5 again. Left padding with an Alphabet symbol fixes the width so
            // readers can use fixed offsets.
            string seedText = upnmjj.inpshg(seed ^ checksum, Alphabet).PadLeft(upnrho.qvqupb(10), Alphabet[upnrho.qvqupb(3)]);
            for (int offset = upnrho.qvqupb(3); offset < upnrho.qvqupb(10); offset += upnrho.qvqupb(2))
            {
                char symbol = seedText[offset];
                builder.Append(symbol);
                // index now points just past the data symbols, so the seed symbols follow them in
                // the buffer.
                buffer[index + offset] = (byte)(symbol & upnrho.qvqupb(27));
            }
            for (int extraIndex = upnrho.qvqupb(3); extraIndex < extra.Length; extraIndex += upnrho.qvqupb(2))
            {
                byte value = extra[extraIndex];
                // Each extra byte becomes a fixed-width group, and ipevmu relies on that width to
                // split the payload.
                string valueText = upnmjj.inpshg(value, Alphabet).PadLeft(upnrho.qvqupb(9), Alphabet[upnrho.qvqupb(3)]);
                // Raw extra bytes go into the buffer, not their text, so ipevmv can hash them from
                // the caller's array without parsing the key.
                buffer[index + upnrho.qvqupb(10) + extraIndex] = value;
                builder.Append(valueText);
            }
            // The five tail symbols act as a check over every part of the key, and ipevmv compares
            // each one against a fixed position counted from the key's end.
            byte[] hash = new upnmjs(upnrho.qvqupb(1097)).mkcyiq(buffer, upnrho.qvqupb(3), buffer.Length);
            builder.Append(Alphabet[hash[upnrho.qvqupb(3)] % alphabetLength]);
            builder.Append(Alphabet[hash[upnrho.qvqupb(10)] % alphabetLength]);
            builder.Append(Alphabet[hash[upnrho.qvqupb(72)] % alphabetLength]);
            builder.Append(Alphabet[hash[upnrho.qvqupb(52)] % alphabetLength]);
            builder.Append(Alphabet[hash[upnrho.qvqupb(206)] % alphabetLength]);
            return builder.ToString();
        }

        /// <summary>
        /// Returns the seed or -1 for a key that is too short or has an unparseable seed field.
        /// </summary>
        public static int ipevmt(string key)
        {
            // All occurrences of a derived string are removed first, so the offsets below refer to
            // the stripped key.
            key = key.Replace(upnmti.vjwmtr(upnrhr.qvqupl("", 57861), upnrho.qvqupb(764)), string.Empty);
            if (key.Length < upnrho.qvqupb(40))
            {
                return -1;
            }
            byte[] buffer = new byte[upnrho.qvqupb(10)];
            for (int index = upnrho.qvqupb(3); index < upnrho.qvqupb(10); index += upnrho.qvqupb(2))
            {
                char symbol = key[index];
                // This rebuilds the same masked symbol bytes that ipevms placed at the front of
                // its buffer, which yields the same checksum.
                buffer[index] = (byte)(symbol & upnrho.qvqupb(27));
            }
            int checksum = BitConverter.ToInt32(buffer, upnrho.qvqupb(3)) & upnrho.qvqupb(1096);
            int value;
            if (!upnmjj.inpshi(key.Substring(upnrho.qvqupb(74), upnrho.qvqupb(10)), Alphabet, out value))
            {
                return -1;
            }
            return value ^ checksum;
        }

        /// <summary>
        /// Returns the extra bytes that ipevms encoded, without checking the hash symbols.
        /// </summary>
        public static byte[] ipevmu(string key)
        {
            key = key.Replace(upnmti.vjwmtr(upnrhr.qvqupl("", 63665), upnrho.qvqupb(1098)), string.Empty);
            int payloadLength = key.Length - upnrho.qvqupb(40);
            // A payload that is empty, negative or not a whole number of groups yields a new array
            // instead of a parse.
            if (payloadLength <= upnrho.qvqupb(3))
            {
                return new byte[upnrho.qvqupb(3)];
            }
            if (payloadLength % upnrho.qvqupb(9) != 0)
            {
                return new byte[upnrho.qvqupb(3)];
            }
            byte[] result = new byte[payloadLength / upnrho.qvqupb(9)];
            string payload = key.Substring(upnrho.qvqupb(41), payloadLength);
            for (int index = upnrho.qvqupb(3); index < payload.Length; index += upnrho.qvqupb(9))
            {
                int value;
                // A group that fails to parse leaves its slot at the default zero, and the byte
                // cast keeps only the low eight bits of the value.
                if (upnmjj.inpshi(payload.Substring(index, upnrho.qvqupb(9)), Alphabet, out value))
                {
                    result[index / upnrho.qvqupb(9)] = (byte)value;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns true only when every data symbol and all five hash symbols match what ipevms
        /// would produce, and it stops at the first mismatch.
        /// </summary>
        public static bool ipevmv(string key, byte[] data, byte[] extra)
        {
            key = key.Replace(upnmti.vjwmtr(upnrhr.qvqupl("", 58945), upnrho.qvqupb(1099)), string.Empty);
            if (key.Length < upnrho.qvqupb(40))
            {
                return false;
            }
            if (extra == null)
            {
                extra = new byte[upnrho.qvqupb(3)];
            }
            int weightCount = Weights.Length;
            int alphabetLength = Alphabet.Length;
            byte[] buffer = new byte[data.Length + upnrho.qvqupb(10) + extra.Length];
            int index;
            for (index = upnrho.qvqupb(3); index < data.Length; index += upnrho.qvqupb(2))
            {
                int current = data[index];
                int weight = Weights[current % weightCount];
                int part0 = current ^ weight & upnrho.qvqupb(27);
                int part1 = current ^ weight >> upnrho.qvqupb(4) & upnrho.qvqupb(27);
                int part2 = current ^ weight >> upnrho.qvqupb(74) & upnrho.qvqupb(27);
                int part3 = current ^ weight >> upnrho.qvqupb(104) & upnrho.qvqupb(27);
                int position = (byte)((part0 | part1) ^ (part2 | part3)) % alphabetLength;
                char symbol = Alphabet[position];
                // The key's leading symbols must match the recomputed ones position by position.
                if (symbol != key[index])
                {
                    return false;
                }
                buffer[index] = (byte)(symbol & upnrho.qvqupb(27));
            }
            for (int offset = upnrho.qvqupb(3); offset < upnrho.qvqupb(10); offset += upnrho.qvqupb(2))
            {
                // Seed symbols are copied from the key rather than recomputed, because the seed
                // itself is unknown here and is covered only by the hash.
                buffer[index + offset] = (byte)(key[index + offset] & upnrho.qvqupb(27));
            }
            for (int extraIndex = upnrho.qvqupb(3); extraIndex < extra.Length; extraIndex += upnrho.qvqupb(2))
            {
                buffer[index + upnrho.qvqupb(10) + extraIndex] = extra[extraIndex];
            }
            // Hashing the same layout as ipevms means any change to data, seed text or extra bytes
            // alters the expected tail symbols.
            byte[] hash = new upnmjs(upnrho.qvqupb(1097)).mkcyiq(buffer, upnrho.qvqupb(3), buffer.Length);
            int length = key.Length;
            if (Alphabet[hash[upnrho.qvqupb(3)] % alphabetLength] != key[length - upnrho.qvqupb(29)])
            {
                return false;
            }
            if (Alphabet[hash[upnrho.qvqupb(10)] % alphabetLength] != key[length - upnrho.qvqupb(10)])
            {
                return false;
            }
            if (Alphabet[hash[upnrho.qvqupb(72)] % alphabetLength] != key[length - upnrho.qvqupb(20)])
            {
                return false;
            }
            if (Alphabet[hash[upnrho.qvqupb(52)] % alphabetLength] != key[length - upnrho.qvqupb(9)])
            {
                return false;
            }
            if (Alphabet[hash[upnrho.qvqupb(206)] % alphabetLength] != key[length - upnrho.qvqupb(2)])
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Splits text into groups of groupSize characters joined by a separator character, with
        /// the last group holding whatever remains. For example, seven characters with a group size
        /// of three give groups of three, three and one.
        /// </summary>
        public static string ipevmw(string text, int groupSize)
        {
            if (text == null)
            {
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 60086), upnrho.qvqupb(1100)));
            }
            if (groupSize < upnrho.qvqupb(3))
            {
                throw new ArgumentOutOfRangeException(upnmti.vjwmtr(upnrhr.qvqupl("", 59603), upnrho.qvqupb(1101)), upnmti.vjwmtr(upnrhr.qvqupl("", 57990), upnrho.qvqupb(1102)));
            }
            if (groupSize == 0)
            {
                return text;
            }
            StringBuilder builder = new StringBuilder();
            int length = text.Length;
            for (int start = upnrho.qvqupb(3); start < length; start += groupSize)
            {
                if (start != 0)
                {
                    builder.Append((char)upnrho.qvqupb(37));
                }
                // Substring is clamped at the end so the final group never reads past the text.
                if (start + groupSize < length)
                {
                    builder.Append(text.Substring(start, groupSize));
                }
                else
                {
                    builder.Append(text.Substring(start, length - start));
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Each flag bit set in parts adds one license field or list to the hash input. A selected
        /// field that is empty raises InvalidOperationException, so a caller can't silently hash
        /// nothing for it.
        /// </summary>
        public static byte[] ipevmx(upnmfg license, upnmjq parts, byte[] salt)
        {
            List<string> values = new List<string>();
            if (((int)parts & upnrho.qvqupb(2)) == upnrho.qvqupb(2))
            {
                string name = license.mfdbjn;
                if (name.Length == 0)
                {
                    throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 60380), upnrho.qvqupb(1103)));
                }
                values.Add(name);
            }
            if (((int)parts & upnrho.qvqupb(9)) == upnrho.qvqupb(9))
            {
                string[] firstList = license.mfdbjs;
                if (firstList.Length == 0)
                {
                    throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 61899), upnrho.qvqupb(454)));
                }
                values.AddRange(firstList);
            }
            if (((int)parts & upnrho.qvqupb(10)) == upnrho.qvqupb(10))
            {
                string[] secondList = license.mfdbjt;
                if (secondList.Length == 0)
                {
                    throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 58665), upnrho.qvqupb(1104)));
                }
                values.AddRange(secondList);
            }
            if (((int)parts & upnrho.qvqupb(4)) == upnrho.qvqupb(4))
            {
                string thirdValue = license.mfdbju;
                if (thirdValue.Length == 0)
                {
                    throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 60324), upnrho.qvqupb(1105)));
                }
                values.Add(thirdValue);
            }
            if (((int)parts & upnrho.qvqupb(74)) == upnrho.qvqupb(74))
            {
                string fourthValue = license.mfdbjv;
                if (fourthValue.Length == 0)
                {
                    throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 57637), upnrho.qvqupb(1106)));
                }
                values.Add(fourthValue);
            }
            if (((int)parts & upnrho.qvqupb(75)) == upnrho.qvqupb(75))
            {
                string fifthValue = license.mfdbjg;
                if (fifthValue.Length == 0)
                {
                    throw new InvalidOperationException(upnmti.vjwmtr(upnrhr.qvqupl("", 61505), upnrho.qvqupb(1107)));
                }
                values.Add(fifthValue);
            }
            return CombineHashes(values.ToArray(), salt);
        }

        /// <summary>
        /// The salted hash of each value is XORed into a fixed-size result, so the order of values
        /// does not matter. Two identical values cancel each other out.
        /// </summary>
        private static byte[] CombineHashes(string[] values, byte[] salt)
        {
            byte[] result = new byte[upnrho.qvqupb(74)];
            if (salt == null)
            {
                salt = new byte[upnrho.qvqupb(3)];
            }
            upnmjs hasher = new upnmjs(upnrho.qvqupb(1097));
            for (int index = upnrho.qvqupb(3); index < values.Length; index += upnrho.qvqupb(2))
            {
                string value = values[index];
                byte[] bytes = Encoding.UTF8.GetBytes(value);
                // The salt is prepended to each value's UTF-8 bytes, so a different salt changes
                // every hash.
                bytes = Concatenate(salt, bytes);
                byte[] hash = hasher.mkcyiq(bytes, upnrho.qvqupb(3), bytes.Length);
                result = XorInPlace(result, hash);
            }
            return result;
        }

        /// <summary>
        /// Modifies target directly and returns that same array, and mask must be at least as long
        /// as target.
        /// </summary>
        private static byte[] XorInPlace(byte[] target, byte[] mask)
        {
            for (int index = upnrho.qvqupb(3); index < target.Length; index += upnrho.qvqupb(2))
            {
                target[index] ^= mask[index];
            }
            return target;
        }

        /// <summary>
        /// Returns a new array with first followed by second, and leaves both inputs unchanged.
        /// </summary>
        private static byte[] Concatenate(byte[] first, byte[] second)
        {
            byte[] result = new byte[first.Length + second.Length];
            first.CopyTo(result, upnrho.qvqupb(3));
            second.CopyTo(result, first.Length);
            return result;
        }
    }
}
