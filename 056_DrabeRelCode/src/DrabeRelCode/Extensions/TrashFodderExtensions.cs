/*
 * Builds and checks a text license code tied to an identifier, and derives that identifier from
 * hardware values. WriteTssContent emits three sections in order, followed by five check
 * characters taken from a kysybd hash over the same bytes. The sections are one character per
 * identifier byte, a fixed-width encoding of the integer value masked with bits from the first
 * characters, and one fixed-width group per key byte. ReadTssContent and ReadTssContentKey recover
 * the value and the key bytes by position. ValidateTssContent rebuilds the hashed bytes and
 * compares both the identifier characters and the check characters.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions
{
    internal static class TrashFodderExtensions
    {
        /// <summary>
        /// Alphabet for every emitted character. Its length is the modulus whenever a computed byte
        /// or hash byte becomes a character, and Chars32[0] pads fixed-width groups on the left.
        /// </summary>
        private static readonly string Chars32;

        /// <summary>
        /// Table indexed by an identifier byte modulo its length, so equal bytes always pick the
        /// same entry.
        /// </summary>
        private static readonly int[] Polynomials;

        /// <summary>
        ///      Encodes an identifier, a value and a key into a checksummed string.
        /// </summary>
        /// <param name="gzipkey">the value to encode</param>
        /// <param name="key">the key bytes, may be null</param>
        /// <param name="info">the identifier bytes</param>
        /// <returns>the encoded content as a string</returns>
        public static string WriteTssContent(int gzipkey, byte[] info, byte[] key)
        {
            var sb = new StringBuilder();
            int polynomialCount = Polynomials.Length;
            int charCount = Chars32.Length;

            // A null key counts as empty, so no key groups are written and the hash covers only
            // the identifier and value characters.
            if (key == null)
            {
                key = new byte[0];
            }

            // Blob mirrors the output: one byte per identifier character, one per value character,
            // then the raw key bytes.
            byte[] blob = new byte[info.Length + kytdkl.bpqynq(10) + key.Length];

            int j;
            for (j = 0; j < info.Length; j++)
            {
                int b = info[j];
                int p = Polynomials[b % polynomialCount];

                // & binds tighter than ^ and >> tighter than &, so each line reads b ^ ((p >>
                // shift) & mask), taking a different bit range of the table entry.
                int m0 = b ^ p & kytdkl.bpqynq(27);
                int m1 = b ^ p >> kytdkl.bpqynq(4) & kytdkl.bpqynq(27);
                int m2 = b ^ p >> kytdkl.bpqynq(66) & kytdkl.bpqynq(27);
                int m3 = b ^ p >> kytdkl.bpqynq(129) & kytdkl.bpqynq(27);
                // The byte cast keeps the low eight bits before the modulus, so the index always
                // falls within Chars32.
                char c = Chars32[(byte)((m0 | m1) ^ (m2 | m3)) % charCount];

                sb.Append(c);
                // The blob stores the masked character code, not the source byte, because only the
                // character can be recovered from the text later.
                blob[j] = (byte)(c & kytdkl.bpqynq(27));
            }

            // Reads the first four blob bytes, which are the first four output characters when
            // info has at least four bytes. ReadTssContent derives its mask from the first four
            // characters of the text.
            var gzipinfos = BitConverter.ToInt32(blob, 0) & kytdkl.bpqynq(1103);

            // The value is XORed with that mask so a reader can undo it with the same XOR. Left
            // padding keeps the section at a fixed width, so later sections sit at fixed offsets.
            string chars2 = kysyaz.nslmvr(gzipkey ^ gzipinfos, Chars32).PadLeft(kytdkl.bpqynq(10), Chars32[0]);

            for (int p1 = 0; p1 < kytdkl.bpqynq(10); p1++)
            {
                char m2 = chars2[p1];

                sb.Append(m2);
                blob[j + p1] = (byte)(m2 & kytdkl.bpqynq(27));
            }

            for (int os = 0; os < key.Length; os++)
            {
                var m4 = key[os];

                // Each key byte becomes its own padded group of fixed width, which lets
                // ReadTssContentKey split the tail by that width.
                var padStart = kysyaz.nslmvr(m4, Chars32).PadLeft(kytdkl.bpqynq(9), Chars32[0]);
                sb.Append(padStart);
                blob[j + kytdkl.bpqynq(10) + os] = m4;
            }

            // A new kysybd built with the same argument is also used in ValidateTssContent and
            // CombineBytes. The check characters rely on it giving the same bytes for the same
            // blob.
            var compressed = new kysybd(kytdkl.bpqynq(1104)).fljvqt(blob, 0, blob.Length);

            // Hash bytes are appended in a fixed index order. ValidateTssContent compares the same
            // hash bytes at fixed offsets from the end, so changing either order breaks
            // validation.
            sb.Append(Chars32[compressed[kytdkl.bpqynq(110)] % charCount]);
            sb.Append(Chars32[compressed[0] % charCount]);
            sb.Append(Chars32[compressed[kytdkl.bpqynq(10)] % charCount]);
            sb.Append(Chars32[compressed[kytdkl.bpqynq(98)] % charCount]);
            sb.Append(Chars32[compressed[kytdkl.bpqynq(78)] % charCount]);
            return sb.ToString();
        }

        /// <summary>
        /// Removes separator characters from the content and extracts the encoded value.
        /// </summary>
        /// <param name="fileContentTss">the encoded content</param>
        /// <returns>the encoded value, or -1 if the content is invalid</returns>
        public static int ReadTssContent(string fileContentTss)
        {
            // Separator characters are stripped first so every offset is counted on the bare code.
            fileContentTss = fileContentTss.Replace(kysykl.gknwmm(kytdko.bpqyoa("\u0949\U0003459f\u0947\u0941\U00020830", 57706), kytdkl.bpqynq(771)), string.Empty);

            if (fileContentTss.Length < kytdkl.bpqynq(40))
            {
                return -1;
            }

            byte[] source = new byte[kytdkl.bpqynq(10)];

            for (int i = 0; i < kytdkl.bpqynq(10); i++)
            {
                char c = fileContentTss[i];
                // Masking each character matches how the writer stored characters in its blob.
                // Only the first four bytes feed ToInt32.
                source[i] = (byte)(c & kytdkl.bpqynq(27));
            }

            var gzipinfos = BitConverter.ToInt32(source, 0) & kytdkl.bpqynq(1103);

            // The value section is parsed from a fixed offset and width, and a parse failure
            // returns -1.
            if (!kysyaz.nslmvt(fileContentTss.Substring(kytdkl.bpqynq(66), kytdkl.bpqynq(10)), Chars32, out int polynomialMatchInt32))
            {
                return -1;
            }

            // XOR undoes itself: if the writer stored v ^ m, this yields (v ^ m) ^ m = v. For
            // example, 5 ^ 3 = 6 and 6 ^ 3 = 5.
            return polynomialMatchInt32 ^ gzipinfos;
        }

        /// <summary>
        /// Removes separator characters from the content and extracts the encoded key bytes.
        /// </summary>
        /// <param name="fileContentTss">the encoded content</param>
        /// <returns>the extracted key bytes</returns>
        public static byte[] ReadTssContentKey(string fileContentTss)
        {
            fileContentTss = fileContentTss.Replace(kysykl.gknwmm(kytdko.bpqyoa("\u0949\U00034702\u0948\U00020831\u094a", 57673), kytdkl.bpqynq(1105)), string.Empty);

            // Everything past the fixed-length part is key groups. A remainder that is not a whole
            // number of groups gives an empty array.
            int length = fileContentTss.Length - kytdkl.bpqynq(40);

            if (length % kytdkl.bpqynq(9) != 0)
            {
                return new byte[0];
            }

            byte[] blob = new byte[length / kytdkl.bpqynq(9)];

            string chars = fileContentTss.Substring(kytdkl.bpqynq(41), length);

            for (int i = 0; i < chars.Length; i += kytdkl.bpqynq(9))
            {
                // A group that fails to parse leaves its byte at zero instead of failing the read.
                // The cast keeps only the low eight bits of the parsed number.
                if (kysyaz.nslmvt(chars.Substring(i, kytdkl.bpqynq(9)), Chars32, out int gzipkey))
                {
                    blob[i / kytdkl.bpqynq(9)] = (byte)gzipkey;
                }
            }

            return blob;
        }

        /// <summary>
        /// Returns true only when the identifier characters match what WriteTssContent would emit
        /// for id and all five check characters match.
        /// </summary>
        public static bool ValidateTssContent(string fileContent, byte[] id, byte[] key)
        {
            fileContent = fileContent.Replace(kysykl.gknwmm(kytdko.bpqyoa("\u0949\U00034735\u094b\u0942\U00020832", 61030), kytdkl.bpqynq(1106)), string.Empty);

            if (fileContent.Length < kytdkl.bpqynq(40))
            {
                return false;
            }

            if (key == null)
            {
                key = new byte[0];
            }

            int polynomialCount = Polynomials.Length;
            int charCount = Chars32.Length;

            byte[] blob = new byte[id.Length + kytdkl.bpqynq(10) + key.Length];

            int i;
            for (i = 0; i < id.Length; i++)
            {
                int b1 = id[i];
                int p = Polynomials[b1 % polynomialCount];

                int m0 = b1 ^ p & kytdkl.bpqynq(27);
                int m1 = b1 ^ p >> kytdkl.bpqynq(4) & kytdkl.bpqynq(27);
                int m2 = b1 ^ p >> kytdkl.bpqynq(66) & kytdkl.bpqynq(27);
                int m3 = b1 ^ p >> kytdkl.bpqynq(129) & kytdkl.bpqynq(27);
                char c = Chars32[(byte)((m0 | m1) ^ (m2 | m3)) % charCount];

                if (c != fileContent[i])
                {
                    return false;
                }

                blob[i] = (byte)(c & kytdkl.bpqynq(27));
            }

            // The value characters are copied from the text rather than recomputed, since the
            // value is not an input here. Any value passes if the check characters agree.
            for (int o = 0; o < kytdkl.bpqynq(10); o++)
            {
                blob[i + o] = (byte)(fileContent[i + o] & kytdkl.bpqynq(27));
            }

            for (int n = 0; n < key.Length; n++)
            {
                blob[i + kytdkl.bpqynq(10) + n] = key[n];
            }

            var gzip = new kysybd(kytdkl.bpqynq(1104)).fljvqt(blob, 0, blob.Length);

            int length = fileContent.Length;

            // Each hash byte's character is compared with a fixed position counted back from the
            // end of the text.
            if (Chars32[gzip[0] % charCount] != fileContent[length - kytdkl.bpqynq(29)])
            {
                return false;
            }
            if (Chars32[gzip[kytdkl.bpqynq(10)] % charCount] != fileContent[length - kytdkl.bpqynq(10)])
            {
                return false;
            }
            if (Chars32[gzip[kytdkl.bpqynq(98)] % charCount] != fileContent[length - kytdkl.bpqynq(20)])
            {
                return false;
            }
            if (Chars32[gzip[kytdkl.bpqynq(78)] % charCount] != fileContent[length - kytdkl.bpqynq(9)])
            {
                return false;
            }
            if (Chars32[gzip[kytdkl.bpqynq(110)] % charCount] != fileContent[length - 1])
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Collects the text of each selected component in a fixed order and hashes it into
        /// identifier bytes. A selected component that comes back empty throws
        /// InvalidOperationException instead of being skipped.
        /// </summary>
        public static byte[] DecodeAndCreate(ISystemInformation bowl, HardwareComponents components, byte[] key)
        {
            var sb = new List<string>();

            // The mask-equality test lets a combined enum value select several components.
            if ((components & HardwareComponents.ProcessorId) == HardwareComponents.ProcessorId)
            {
                string text = bowl.ProcessorId;
                if (text.Length == 0)
                {
                    throw new InvalidOperationException(kysykl.gknwmm(kytdko.bpqyoa("鮗淙震习", 57425), kytdkl.bpqynq(1110)));
                }

                sb.Add(text);
            }

            if ((components & HardwareComponents.EthernetAddresses) == HardwareComponents.EthernetAddresses)
            {
                string[] ethernetCards = bowl.EthernetCards;
                if (ethernetCards.Length == 0)
                {
                    throw new InvalidOperationException(kysykl.gknwmm(kytdko.bpqyoa("鮉淙策范匌淜震奏套鿠鿜", 62144), kytdkl.bpqynq(461)));
                }

                sb.AddRange(ethernetCards);
            }

            if ((components & HardwareComponents.DiskSerialNumbers) == HardwareComponents.DiskSerialNumbers)
            {
                string[] diskNumbers = bowl.DiskSerialNumbers;
                if (diskNumbers.Length == 0)
                {
                    throw new InvalidOperationException(kysykl.gknwmm(kytdko.bpqyoa("鮗匫燾周渣涺成均偄鿾鿙", 61635), kytdkl.bpqynq(1111)));
                }

                sb.AddRange(diskNumbers);
            }

            if ((components & HardwareComponents.MotherboardSerialNumber) == HardwareComponents.MotherboardSerialNumber)
            {
                string motherboard = bowl.MotherboardSerialNumber;
                if (motherboard.Length == 0)
                {
                    throw new InvalidOperationException(kysykl.gknwmm(kytdko.bpqyoa("鮊歧府府震匢刓倐鿥鿣", 61152), kytdkl.bpqynq(1112)));
                }

                sb.Add(motherboard);
            }

            if ((components & HardwareComponents.BiosSerialNumber) == HardwareComponents.BiosSerialNumber)
            {
                string bios = bowl.BiosSerialNumber;
                if (bios.Length == 0)
                {
                    throw new InvalidOperationException(kysykl.gknwmm(kytdko.bpqyoa("鮞俟鿧鿊", 58155), kytdkl.bpqynq(1113)));
                }

                sb.Add(bios);
            }

            if ((components & HardwareComponents.SystemName) == HardwareComponents.SystemName)
            {
                string name = bowl.SystemName;
                if (name.Length == 0)
                {
                    throw new InvalidOperationException(kysykl.gknwmm(kytdko.bpqyoa("鮊匫燾简成均偐偄鿥鿥", 59738), kytdkl.bpqynq(1114)));
                }

                sb.Add(name);
            }

            // With no flags set the list is empty, and CombineBytes returns its zero-filled
            // starting array.
            return CombineBytes(sb.ToArray(), key);
        }

        /// <summary>
        /// Each input is UTF-8 encoded, prefixed with entropy, hashed and XORed into the result.
        /// Because XOR ignores order, input order does not change the output, and two equal inputs
        /// cancel out.
        /// </summary>
        private static byte[] CombineBytes(string[] inputs, byte[] entropy)
        {
            var result = new byte[kytdkl.bpqynq(66)];

            if (entropy == null)
            {
                entropy = new byte[0];
            }

            var hasher = new kysybd(kytdkl.bpqynq(1104));

            for (int i = 0; i < inputs.Length; i++)
            {
                string input = inputs[i];

                byte[] key = Encoding.UTF8.GetBytes(input);
                key = Combine(entropy, key);

                var bytes = hasher.fljvqt(key, 0, key.Length);

                // Sum writes into result in place and needs each hash to be at least as long as
                // result.
                result = Sum(result, bytes);
            }

            return result;
        }

        /// <summary>
        /// Modifies and returns left. Only the first left.Length bytes of right are used.
        /// </summary>
        private static byte[] Sum(byte[] left, byte[] right)
        {
            for (int i = 0; i < left.Length; i++)
            {
                left[i] ^= right[i];
            }

            return left;
        }

        /// <summary>
        /// Concatenates into a new array. For example, lengths 2 and 3 give 5 bytes, with second
        /// starting at index 2.
        /// </summary>
        private static byte[] Combine(byte[] first, byte[] second)
        {
            var combined = new byte[first.Length + second.Length];

            first.CopyTo(combined, 0);
            second.CopyTo(combined, first.Length);

            return combined;
        }
    }
}
