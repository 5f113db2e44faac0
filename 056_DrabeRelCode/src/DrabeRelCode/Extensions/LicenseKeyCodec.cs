/*
 * Encodes, reads and verifies text license keys built from product data, an integer value and an
 * optional payload, and derives a hardware fingerprint from machine details. BuildKey writes a key
 * as product symbols, then a fixed-width value section, then fixed-width text for each payload
 * byte, then five check symbols taken from a hash of a parallel byte buffer. VerifyKey rebuilds
 * that same buffer from the product data, the key's own value section and a caller-supplied
 * payload, so a key checks out only against matching product data and payload. ReadKeyValue and
 * ReadKeyPayload pull the value and payload back out of a key. The static KeyAlphabet and KeyTable
 * are shared by every method and must match between the side that builds keys and the side that
 * checks them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions
{
    internal static class LicenseKeyCodec
    {
        /// <summary>
        /// Every symbol written into a key comes from this string, and each computed index is
        /// reduced modulo its length.
        /// </summary>
        private static readonly string KeyAlphabet;
        /// <summary>
        /// Looked up by each product data byte modulo the table length; slices of the entry are
        /// mixed into that byte to pick a symbol.
        /// </summary>
        private static readonly int[] KeyTable;

        /// <summary>
        /// The buffer mirrors the key as it is written: masked symbol characters for the product
        /// and value sections, then raw payload bytes. Its hash supplies the trailing check
        /// symbols, so VerifyKey must fill its buffer in exactly the same layout.
        /// </summary>
        public static string BuildKey(int value, byte[] productData, byte[] payload)
        {
            StringBuilder stringBuilder = new StringBuilder();
            int tableLength = KeyTable.Length;
            int alphabetLength = KeyAlphabet.Length;
            if (payload == null)
            {
                payload = new byte[wbbqdx.ivdtqr(3)];
            }
            byte[] buffer = new byte[productData.Length + wbbqdx.ivdtqr(10) + payload.Length];
            // Declared outside the loop because its value after the loop is the base offset of the
            // value and payload sections in the buffer.
            int position;
            for (position = wbbqdx.ivdtqr(3); position < productData.Length; position += wbbqdx.ivdtqr(2))
            {
                int dataByte = productData[position];
                int tableValue = KeyTable[dataByte % tableLength];
                // In C#, >> binds tighter than &, and & binds tighter than ^, so each part is
                // dataByte ^ ((tableValue >> shift) & mask).
                int part1 = dataByte ^ tableValue & wbbqdx.ivdtqr(27);
                int part2 = dataByte ^ tableValue >> wbbqdx.ivdtqr(4) & wbbqdx.ivdtqr(27);
                int part3 = dataByte ^ tableValue >> wbbqdx.ivdtqr(78) & wbbqdx.ivdtqr(27);
                int part4 = dataByte ^ tableValue >> wbbqdx.ivdtqr(105) & wbbqdx.ivdtqr(27);
                // The cast to byte keeps only the low eight bits of the combined parts before the
                // modulo picks an alphabet position.
                int symbolIndex = (byte)((part1 | part2) ^ (part3 | part4)) % alphabetLength;
                char symbol = KeyAlphabet[symbolIndex];
                stringBuilder.Append(symbol);
                buffer[position] = (byte)(symbol & wbbqdx.ivdtqr(27));
            }
            // The check comes from the leading bytes of the buffer, which are derived only from
            // product symbols. XORing it into the value ties the value section to the product
            // data, and ReadKeyValue undoes it with the same XOR.
            int check = BitConverter.ToInt32(buffer, wbbqdx.ivdtqr(3)) & wbbqdx.ivdtqr(1096);
            // The value is padded to a fixed width so that the value section always starts and
            // ends at the same offsets, whatever its magnitude.
            string valueText = wbblgd.fllxyg(value ^ check, KeyAlphabet).PadLeft(wbbqdx.ivdtqr(10), KeyAlphabet[wbbqdx.ivdtqr(3)]);
            for (int offset = wbbqdx.ivdtqr(3); offset < wbbqdx.ivdtqr(10); offset += wbbqdx.ivdtqr(2))
            {
                char symbol = valueText[offset];
                stringBuilder.Append(symbol);
                buffer[position + offset] = (byte)(symbol & wbbqdx.ivdtqr(27));
            }
            for (int payloadIndex = wbbqdx.ivdtqr(3); payloadIndex < payload.Length; payloadIndex += wbbqdx.ivdtqr(2))
            {
                byte payloadByte = payload[payloadIndex];
                // Each payload byte becomes a fixed-width padded chunk, which lets ReadKeyPayload
                // split the tail by width. The buffer, however, receives the raw byte and not the
                // text.
                string payloadText = wbblgd.fllxyg(payloadByte, KeyAlphabet).PadLeft(wbbqdx.ivdtqr(9), KeyAlphabet[wbbqdx.ivdtqr(3)]);
                buffer[position + wbbqdx.ivdtqr(10) + payloadIndex] = payloadByte;
                stringBuilder.Append(payloadText);
            }
            // The five check symbols come from five fixed positions of the hash. VerifyKey
            // compares them against fixed distances from the end of the key.
            byte[] hash = new wbblgh(wbbqdx.ivdtqr(1097)).wixhww(buffer, wbbqdx.ivdtqr(3), buffer.Length);
            stringBuilder.Append(KeyAlphabet[hash[wbbqdx.ivdtqr(3)] % alphabetLength]);
            stringBuilder.Append(KeyAlphabet[hash[wbbqdx.ivdtqr(10)] % alphabetLength]);
            stringBuilder.Append(KeyAlphabet[hash[wbbqdx.ivdtqr(76)] % alphabetLength]);
            stringBuilder.Append(KeyAlphabet[hash[wbbqdx.ivdtqr(56)] % alphabetLength]);
            stringBuilder.Append(KeyAlphabet[hash[wbbqdx.ivdtqr(85)] % alphabetLength]);
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Works from the key text alone. It rebuilds the check from the masked leading key
        /// characters, which match the buffer bytes BuildKey used, then parses the fixed-width
        /// value slice.
        /// </summary>
        public static int ReadKeyValue(string key)
        {
            // Removes every occurrence of a fixed text before any length or offset is taken, so
            // all positions below count only key symbols.
            key = key.Replace(wbblpp.rdcboz(wbbqea.ivdtrb("", 60767), wbbqdx.ivdtqr(764)), string.Empty);
            if (key.Length < wbbqdx.ivdtqr(40))
            {
                // Keys shorter than the fixed minimum, or whose value slice fails to parse, yield
                // -1 rather than an exception.
                return -1;
            }
            byte[] checkBytes = new byte[wbbqdx.ivdtqr(10)];
            for (int index = wbbqdx.ivdtqr(3); index < wbbqdx.ivdtqr(10); index += wbbqdx.ivdtqr(2))
            {
                char symbol = key[index];
                checkBytes[index] = (byte)(symbol & wbbqdx.ivdtqr(27));
            }
            int check = BitConverter.ToInt32(checkBytes, wbbqdx.ivdtqr(3)) & wbbqdx.ivdtqr(1096);
            int encodedValue;
            if (!wbblgd.fllxyi(key.Substring(wbbqdx.ivdtqr(78), wbbqdx.ivdtqr(10)), KeyAlphabet, out encodedValue))
            {
                return -1;
            }
            return encodedValue ^ check;
        }

        /// <summary>
        /// Treats everything after a fixed leading count of symbols as payload text and decodes it
        /// one fixed-width chunk per byte.
        /// </summary>
        public static byte[] ReadKeyPayload(string key)
        {
            key = key.Replace(wbblpp.rdcboz(wbbqea.ivdtrb("", 62529), wbbqdx.ivdtqr(1098)), string.Empty);
            int payloadLength = key.Length - wbbqdx.ivdtqr(40);
            // If the payload text is empty, negative in length or not a whole number of chunks, a
            // freshly allocated array is returned instead of null.
            if (payloadLength <= wbbqdx.ivdtqr(3) || payloadLength % wbbqdx.ivdtqr(9) != 0)
            {
                return new byte[wbbqdx.ivdtqr(3)];
            }
            byte[] array = new byte[payloadLength / wbbqdx.ivdtqr(9)];
            string payloadText = key.Substring(wbbqdx.ivdtqr(41), payloadLength);
            for (int index = wbbqdx.ivdtqr(3); index < payloadText.Length; index += wbbqdx.ivdtqr(9))
            {
                int val;
                // A chunk that fails to parse leaves its byte at the array's default zero, so
                // decoding carries on instead of failing.
                if (wbblgd.fllxyi(payloadText.Substring(index, wbbqdx.ivdtqr(9)), KeyAlphabet, out val))
                {
                    array[index / wbbqdx.ivdtqr(9)] = (byte)val;
                }
            }
            return array;
        }

        /// <summary>
        /// The product symbols are recomputed and compared one by one, and the first mismatch exits
        /// early. The value section is copied from the key because the verifier does not know the
        /// value. The payload comes from the caller, so a key built with one payload fails against
        /// another once the check symbols are compared.
        /// </summary>
        public static bool VerifyKey(string key, byte[] productData, byte[] payload)
        {
            key = key.Replace(wbblpp.rdcboz(wbbqea.ivdtrb("", 61361), wbbqdx.ivdtqr(1099)), string.Empty);
            if (key.Length < wbbqdx.ivdtqr(40))
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
            if (payload == null)
            {
                payload = new byte[wbbqdx.ivdtqr(3)];
            }
            int tableLength = KeyTable.Length;
            int alphabetLength = KeyAlphabet.Length;
            byte[] buffer = new byte[productData.Length + wbbqdx.ivdtqr(10) + payload.Length];
            int position;
            for (position = wbbqdx.ivdtqr(3); position < productData.Length; position += wbbqdx.ivdtqr(2))
            {
                int dataByte = productData[position];
                int tableValue = KeyTable[dataByte % tableLength];
                int part1 = dataByte ^ tableValue & wbbqdx.ivdtqr(27);
                int part2 = dataByte ^ tableValue >> wbbqdx.ivdtqr(4) & wbbqdx.ivdtqr(27);
                int part3 = dataByte ^ tableValue >> wbbqdx.ivdtqr(78) & wbbqdx.ivdtqr(27);
                int part4 = dataByte ^ tableValue >> wbbqdx.ivdtqr(105) & wbbqdx.ivdtqr(27);
                int symbolIndex = (byte)((part1 | part2) ^ (part3 | part4)) % alphabetLength;
                char symbol = KeyAlphabet[symbolIndex];
                if (symbol != key[position])
                {
                    return wbbqdx.ivdtqr(3) != 0;
                }
                buffer[position] = (byte)(symbol & wbbqdx.ivdtqr(27));
            }
            for (int offset = wbbqdx.ivdtqr(3); offset < wbbqdx.ivdtqr(10); offset += wbbqdx.ivdtqr(2))
            {
                // Masked key characters are copied here, which gives the same bytes BuildKey
                // stored for its value section.
                buffer[position + offset] = (byte)(key[position + offset] & wbbqdx.ivdtqr(27));
            }
            for (int payloadIndex = wbbqdx.ivdtqr(3); payloadIndex < payload.Length; payloadIndex += wbbqdx.ivdtqr(2))
            {
                buffer[position + wbbqdx.ivdtqr(10) + payloadIndex] = payload[payloadIndex];
            }
            byte[] hash = new wbblgh(wbbqdx.ivdtqr(1097)).wixhww(buffer, wbbqdx.ivdtqr(3), buffer.Length);
            int keyLength = key.Length;
            // Each check symbol is read at a fixed distance from the end of the separator-free
            // key, matching the order in which BuildKey appended them.
            if (KeyAlphabet[hash[wbbqdx.ivdtqr(3)] % alphabetLength] != key[keyLength - wbbqdx.ivdtqr(29)])
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
            if (KeyAlphabet[hash[wbbqdx.ivdtqr(10)] % alphabetLength] != key[keyLength - wbbqdx.ivdtqr(10)])
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
            if (KeyAlphabet[hash[wbbqdx.ivdtqr(76)] % alphabetLength] != key[keyLength - wbbqdx.ivdtqr(20)])
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
            if (KeyAlphabet[hash[wbbqdx.ivdtqr(56)] % alphabetLength] != key[keyLength - wbbqdx.ivdtqr(9)])
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
            if (KeyAlphabet[hash[wbbqdx.ivdtqr(85)] % alphabetLength] != key[keyLength - wbbqdx.ivdtqr(2)])
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
            return wbbqdx.ivdtqr(2) != 0;
        }

        /// <summary>
        /// Splits text into chunks of groupSize characters joined by a single separator character;
        /// the last chunk can be shorter. A null text or a groupSize below the lower bound throws,
        /// and a groupSize of zero returns the text unchanged.
        /// </summary>
        public static string GroupCharacters(string text, int groupSize)
        {
            if (text == null)
            {
                throw new ArgumentNullException(wbblpp.rdcboz(wbbqea.ivdtrb("", 59887), wbbqdx.ivdtqr(1100)));
            }
            if (groupSize < wbbqdx.ivdtqr(3))
            {
                throw new ArgumentOutOfRangeException(wbblpp.rdcboz(wbbqea.ivdtrb("", 58224), wbbqdx.ivdtqr(1101)), wbblpp.rdcboz(wbbqea.ivdtrb("", 58679), wbbqdx.ivdtqr(1102)));
            }
            if (groupSize == 0)
            {
                return text;
            }
            StringBuilder stringBuilder = new StringBuilder();
            int length = text.Length;
            for (int start = wbbqdx.ivdtqr(3); start < length; start += groupSize)
            {
                if (start != 0)
                {
                    stringBuilder.Append((char)wbbqdx.ivdtqr(37));
                }
                // When start + groupSize equals the length, the else branch takes length - start,
                // which is the same full group.
                if (start + groupSize < length)
                {
                    stringBuilder.Append(text.Substring(start, groupSize));
                }
                else
                {
                    stringBuilder.Append(text.Substring(start, length - start));
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Each flag bit in components selects one machine detail, read in a fixed sequence. A
        /// selected detail that is empty, or a selected list with no entries, throws
        /// InvalidOperationException instead of being skipped.
        /// </summary>
        public static byte[] GetHardwareFingerprint(ISystemInformation systemInformation, HardwareComponents components, byte[] salt)
        {
            List<string> values = new List<string>();
            if (((int)components & wbbqdx.ivdtqr(2)) == wbbqdx.ivdtqr(2))
            {
                string processorId = systemInformation.ProcessorId;
                if (processorId.Length == 0)
                {
                    throw new InvalidOperationException(wbblpp.rdcboz(wbbqea.ivdtrb("", 63054), wbbqdx.ivdtqr(1103)));
                }
                values.Add(processorId);
            }
            if (((int)components & wbbqdx.ivdtqr(9)) == wbbqdx.ivdtqr(9))
            {
                string[] ethernetCards = systemInformation.EthernetCards;
                if (ethernetCards.Length == 0)
                {
                    throw new InvalidOperationException(wbblpp.rdcboz(wbbqea.ivdtrb("", 59134), wbbqdx.ivdtqr(454)));
                }
                values.AddRange(ethernetCards);
            }
            if (((int)components & wbbqdx.ivdtqr(10)) == wbbqdx.ivdtqr(10))
            {
                string[] diskSerialNumbers = systemInformation.DiskSerialNumbers;
                if (diskSerialNumbers.Length == 0)
                {
                    throw new InvalidOperationException(wbblpp.rdcboz(wbbqea.ivdtrb("", 59166), wbbqdx.ivdtqr(1104)));
                }
                values.AddRange(diskSerialNumbers);
            }
            if (((int)components & wbbqdx.ivdtqr(4)) == wbbqdx.ivdtqr(4))
            {
                string motherboardSerialNumber = systemInformation.MotherboardSerialNumber;
                if (motherboardSerialNumber.Length == 0)
                {
                    throw new InvalidOperationException(wbblpp.rdcboz(wbbqea.ivdtrb("", 63283), wbbqdx.ivdtqr(1105)));
                }
                values.Add(motherboardSerialNumber);
            }
            if (((int)components & wbbqdx.ivdtqr(78)) == wbbqdx.ivdtqr(78))
            {
                string biosSerialNumber = systemInformation.BiosSerialNumber;
                if (biosSerialNumber.Length == 0)
                {
                    throw new InvalidOperationException(wbblpp.rdcboz(wbbqea.ivdtrb("", 61320), wbbqdx.ivdtqr(1106)));
                }
                values.Add(biosSerialNumber);
            }
            if (((int)components & wbbqdx.ivdtqr(79)) == wbbqdx.ivdtqr(79))
            {
                string systemName = systemInformation.SystemName;
                if (systemName.Length == 0)
                {
                    throw new InvalidOperationException(wbblpp.rdcboz(wbbqea.ivdtrb("", 59173), wbbqdx.ivdtqr(1107)));
                }
                values.Add(systemName);
            }
            return HashComponents(values.ToArray(), salt);
        }

        /// <summary>
        /// Each component is UTF-8 encoded, prefixed with the salt and hashed, and the hashes are
        /// XORed together. XOR makes the result independent of component order, and two identical
        /// components, such as repeated serials, cancel each other out.
        /// </summary>
        private static byte[] HashComponents(string[] components, byte[] salt)
        {
            byte[] result = new byte[wbbqdx.ivdtqr(78)];
            if (salt == null)
            {
                // A null salt is replaced by a freshly allocated array, so the loop can always
                // concatenate.
                salt = new byte[wbbqdx.ivdtqr(3)];
            }
            wbblgh hasher = new wbblgh(wbbqdx.ivdtqr(1097));
            for (int index = wbbqdx.ivdtqr(3); index < components.Length; index += wbbqdx.ivdtqr(2))
            {
                byte[] data = Encoding.UTF8.GetBytes(components[index]);
                data = Concat(salt, data);
                byte[] hash = hasher.wixhww(data, wbbqdx.ivdtqr(3), data.Length);
                result = XorInto(result, hash);
            }
            return result;
        }

        /// <summary>
        /// Changes target in place and returns that same array. The loop runs over target.Length,
        /// so source must be at least as long as target.
        /// </summary>
        private static byte[] XorInto(byte[] target, byte[] source)
        {
            for (int index = wbbqdx.ivdtqr(3); index < target.Length; index += wbbqdx.ivdtqr(2))
            {
                target[index] ^= source[index];
            }
            return target;
        }

        /// <summary>
        /// The first array comes first in the result, which is why the salt always precedes the
        /// component bytes in what gets hashed.
        /// </summary>
        private static byte[] Concat(byte[] first, byte[] second)
        {
            byte[] array = new byte[first.Length + second.Length];
            first.CopyTo(array, wbbqdx.ivdtqr(3));
            second.CopyTo(array, first.Length);
            return array;
        }
    }
}
