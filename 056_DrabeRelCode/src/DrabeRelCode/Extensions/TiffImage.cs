/*
 * Reads and writes the low-level parts of a TIFF file, working through LibTiff types. Little
 * reader methods pull fixed-size byte groups from the stream held in jqmkrd and put them together
 * into integers. ReadDirEntries builds on these to fill entry arrays, and TryOverrideFromTags
 * scans those entries by tag. SetupCodec and InitByteOrder set shared instance fields that the
 * other methods then use. PrintField and PrintAscii write tag values as text, with each format
 * string taken from shyhme.dpdmfv.
 */
using System;
using System.IO;
using BitMiracle.LibTiff.Classic;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class TiffImage : IDisposable
    {
        internal static shydbr[] Realloc(shydbr[] buffer, int elementCount, int newSize)
        {
            // The new array has exactly newSize slots. At most elementCount old items are kept, so
            // with elementCount 5 and newSize 3 only the first 3 are copied. A null buffer just
            // gives a fresh array, and a negative newSize throws.
            shydbr[] result = new shydbr[newSize];
            if (buffer != null)
                Array.Copy(buffer, result, Math.Min(elementCount, newSize));
            return result;
        }

        /// <summary>
        /// Works the same way as the shydbr overload, but for shydcf arrays.
        /// </summary>
        internal static shydcf[] Realloc(shydcf[] buffer, int elementCount, int newSize)
        {
            shydcf[] result = new shydcf[newSize];
            if (buffer != null)
                Array.Copy(buffer, result, Math.Min(elementCount, newSize));
            return result;
        }

        internal bool SetupCodec(shydar scheme)
        {
            // If iuduqw finds no codec for the scheme, the code falls back to a fixed entry of
            // jqmkry, so codec is never null after this step.
            shydbp codec = iuduqw(scheme);
            if (codec == null)
                codec = jqmkry[shyhmb.dpdmfl(3)];
            jqmkrt = codec.xadogm;
            // Clears the flag bits in jqmkqq that the mask leaves out, before the new codec is
            // stored.
            jqmkqq = (shydbs)((int)jqmkqq & shyhmb.dpdmfl(2617));
            jqmkqx = codec;
            // The result tells whether the codec set itself up. The fields above are already
            // changed even when this result reports failure.
            return codec.vxluyz();
        }

        private void HandleBuffer(byte[] buffer, int offset, int count)
        {
            // Moves jqmkre by a constant so that four neighbouring values map to cases 0 to 3. Any
            // other value falls through the switch and the buffer is silently ignored.
            switch ((int)jqmkre - shyhmb.dpdmfl(2))
            {
                case 0:
                    iudups(buffer, offset, count);
                    break;
                case 1:
                    iudupt(buffer, offset, count);
                    break;
                case 2:
                    iudupu(buffer, offset, count);
                    break;
                case 3:
                    iudupv(buffer, offset, count);
                    break;
            }
        }

        private static bool TryOverrideFromTags(ref int value, shydce[] entries, ulong count)
        {
            // Only values whose masked bits equal the test pattern are looked at; all others
            // return the no-match result straight away.
            if ((value & shyhmb.dpdmfl(247)) == shyhmb.dpdmfl(48))
            {
                // Every index from the start value up to count is read, so entries must hold at
                // least count items or the indexing throws.
                for (ulong i = (ulong)shyhmb.dpdmfl(3); i < count; i += (ulong)shyhmb.dpdmfl(2))
                {
                    TiffTag tag = entries[i].pcguyr;
                    // The unsigned cast makes each test one range check. A tag below the low bound
                    // wraps to a huge uint and fails, so the test passes only when low <= tag <=
                    // low + width.
                    if ((uint)((int)tag - shyhmb.dpdmfl(53)) <= (uint)shyhmb.dpdmfl(20) ||
                        (uint)((int)tag - shyhmb.dpdmfl(2618)) <= (uint)shyhmb.dpdmfl(10))
                    {
                        // The first matching tag replaces value with a fixed constant and stops
                        // the scan.
                        value = shyhmb.dpdmfl(73);
                        return shyhmb.dpdmfl(2) != 0;
                    }
                }
            }
            return shyhmb.dpdmfl(3) != 0;
        }

        private void InitByteOrder(int magic)
        {
            // jqmkrm is set the same way for every magic value; only jqmkrl and the flag depend on
            // the magic.
            jqmkrm = jqmkse;
            if (magic == shyhmb.dpdmfl(12))
            {
                jqmkrl = jqmksf;
                // Sets a flag bit in jqmkqq only for the matching magic; the other branch leaves
                // jqmkqq unchanged.
                jqmkqq = (shydbs)((int)jqmkqq | shyhmb.dpdmfl(51));
            }
            else
            {
                jqmkrl = jqmksg;
            }
        }

        private static bool PrintField(Stream stream, TiffTag tag, int count, object rawData)
        {
            // All three typed views are taken up front; any view that does not fit rawData is
            // null, and each tag branch checks the view it needs.
            shydbn value = new shydbn(rawData);
            short[] shorts = value.lqctmx();
            float[] floats = value.lqctnc();
            double[] doubles = value.lqctnd();
            int tagValue = (int)tag;

            // Each tag branch returns the handled result once it writes output. It returns the
            // unhandled result when the view it needs is null, and tags matched by no branch also
            // end as unhandled.
            if (tagValue == shyhmb.dpdmfl(2621))
            {
                if (shorts != null)
                {
                    iudukr(stream, shyhme.dpdmfv("", 62936), new object[shyhmb.dpdmfl(3)]);
                    // One format is used when the first short differs from the constant, and
                    // another format otherwise.
                    if (shorts[shyhmb.dpdmfl(3)] != shyhmb.dpdmfl(2))
                    {
                        object[] args = new object[shyhmb.dpdmfl(9)];
                        args[shyhmb.dpdmfl(3)] = shorts[shyhmb.dpdmfl(3)];
                        args[shyhmb.dpdmfl(2)] = shorts[shyhmb.dpdmfl(3)];
                        iudukr(stream, shyhme.dpdmfv("", 59177), args);
                    }
                    else
                    {
                        iudukr(stream, shyhme.dpdmfv("", 58885), new object[shyhmb.dpdmfl(3)]);
                    }
                    return shyhmb.dpdmfl(2) != 0;
                }
                return shyhmb.dpdmfl(3) != 0;
            }

            if (tagValue == shyhmb.dpdmfl(2612))
            {
                if (shorts != null)
                {
                    object[] args = new object[shyhmb.dpdmfl(9)];
                    args[shyhmb.dpdmfl(3)] = shorts[shyhmb.dpdmfl(3)];
                    args[shyhmb.dpdmfl(2)] = shorts[shyhmb.dpdmfl(2)];
                    iudukr(stream, shyhme.dpdmfv("", 58932), args);
                    return shyhmb.dpdmfl(2) != 0;
                }
                return shyhmb.dpdmfl(3) != 0;
            }

            if (tagValue == shyhmb.dpdmfl(2622))
            {
                if (floats != null)
                {
                    object[] args = new object[shyhmb.dpdmfl(9)];
                    args[shyhmb.dpdmfl(3)] = floats[shyhmb.dpdmfl(3)];
                    args[shyhmb.dpdmfl(2)] = floats[shyhmb.dpdmfl(2)];
                    iudukr(stream, shyhme.dpdmfv("", 58939), args);
                    return shyhmb.dpdmfl(2) != 0;
                }
                return shyhmb.dpdmfl(3) != 0;
            }

            if (tagValue == shyhmb.dpdmfl(2620))
            {
                if (floats != null)
                {
                    iudukr(stream, shyhme.dpdmfv("", 63184), new object[shyhmb.dpdmfl(3)]);
                    // Each pass reads two floats at a stride of the multiplier times i, so floats
                    // must be long enough for the last pass of the loop.
                    for (short i = (short)shyhmb.dpdmfl(3); i < shyhmb.dpdmfl(20); i = (short)(i + shyhmb.dpdmfl(2)))
                    {
                        object[] args = new object[shyhmb.dpdmfl(20)];
                        args[shyhmb.dpdmfl(3)] = i;
                        args[shyhmb.dpdmfl(2)] = floats[shyhmb.dpdmfl(9) * i];
                        args[shyhmb.dpdmfl(9)] = floats[shyhmb.dpdmfl(9) * i + shyhmb.dpdmfl(2)];
                        iudukr(stream, shyhme.dpdmfv("", 60033), args);
                    }
                    return shyhmb.dpdmfl(2) != 0;
                }
                return shyhmb.dpdmfl(3) != 0;
            }

            if (tagValue == shyhmb.dpdmfl(2624))
            {
                string text = rawData as string;
                if (text != null)
                {
                    iudukr(stream, shyhme.dpdmfv("", 61725), new object[shyhmb.dpdmfl(3)]);
                    // Only the first count characters are printed; if count is larger than the
                    // string's length, Substring throws.
                    iudukr(stream, text.Substring(shyhmb.dpdmfl(3), count), new object[shyhmb.dpdmfl(3)]);
                    iudukr(stream, shyhme.dpdmfv("", 60096), new object[shyhmb.dpdmfl(3)]);
                    return shyhmb.dpdmfl(2) != 0;
                }
                return shyhmb.dpdmfl(3) != 0;
            }

            if (tagValue == shyhmb.dpdmfl(2623))
            {
                object[] args = new object[shyhmb.dpdmfl(2)];
                // These branches print only a number taken from count; this one scales count by a
                // constant first.
                args[shyhmb.dpdmfl(3)] = count * shyhmb.dpdmfl(10);
                iudukr(stream, shyhme.dpdmfv("", 59787), args);
                return shyhmb.dpdmfl(2) != 0;
            }

            if (tagValue == shyhmb.dpdmfl(2625))
            {
                object[] args = new object[shyhmb.dpdmfl(2)];
                args[shyhmb.dpdmfl(3)] = count;
                iudukr(stream, shyhme.dpdmfv("", 59940), args);
                return shyhmb.dpdmfl(2) != 0;
            }

            if (tagValue == shyhmb.dpdmfl(2626))
            {
                object[] args = new object[shyhmb.dpdmfl(2)];
                args[shyhmb.dpdmfl(3)] = count;
                iudukr(stream, shyhme.dpdmfv("", 62772), args);
                return shyhmb.dpdmfl(2) != 0;
            }

            if (tagValue == shyhmb.dpdmfl(2627))
            {
                if (doubles != null)
                {
                    object[] args = new object[shyhmb.dpdmfl(2)];
                    // Only the first double is printed, even when more are present.
                    args[shyhmb.dpdmfl(3)] = doubles[shyhmb.dpdmfl(3)];
                    iudukr(stream, shyhme.dpdmfv("", 63158), args);
                    return shyhmb.dpdmfl(2) != 0;
                }
                return shyhmb.dpdmfl(3) != 0;
            }

            return shyhmb.dpdmfl(3) != 0;
        }

        private static void PrintAscii(Stream stream, string text)
        {
            // Stops at the end of the string or at the first NUL character, whichever comes first.
            for (int i = shyhmb.dpdmfl(3); i < text.Length && text[i] != 0; i += shyhmb.dpdmfl(2))
            {
                // Characters that are not control characters are written one by one through a
                // single format.
                if (!char.IsControl(text[i]))
                {
                    object[] args = new object[shyhmb.dpdmfl(2)];
                    args[shyhmb.dpdmfl(3)] = text[i];
                    iudukr(stream, shyhme.dpdmfv("", 58508), args);
                    continue;
                }

                string escapes = shyhme.dpdmfv("", 61036);
                int position = shyhmb.dpdmfl(3);
                // The escape table is scanned in steps: each candidate is followed by its
                // replacement, and a NUL candidate ends the table.
                while (escapes[position] != 0)
                {
                    char candidate = escapes[position];
                    // After a match, position is left on the replacement that follows the
                    // candidate. Without a match, the second step skips that replacement and moves
                    // to the next candidate.
                    position += shyhmb.dpdmfl(2);
                    if (candidate == text[i])
                        break;
                    position += shyhmb.dpdmfl(2);
                }

                object[] escapeArgs = new object[shyhmb.dpdmfl(2)];
                if (escapes[position] != 0)
                    escapeArgs[shyhmb.dpdmfl(3)] = escapes[position];
                else
                    escapeArgs[shyhmb.dpdmfl(3)] = iuduks((byte)(text[i] & shyhmb.dpdmfl(27)));
                iudukr(stream, shyhme.dpdmfv("", 59189), escapeArgs);
            }
        }

        private int ReadBytes(byte[] buffer, int offset, int count)
        {
            // ReadBytes, Seek and GetFileSize all pass the handle in jqmkrd to jqmksd, and these
            // helpers do no checks of their own.
            return jqmksd.kjwsuk(jqmkrd, buffer, offset, count);
        }

        private long Seek(long offset, SeekOrigin origin)
        {
            return jqmksd.kjwsum(jqmkrd, offset, origin);
        }

        private long GetFileSize()
        {
            return jqmksd.kjwsuo(jqmkrd);
        }

        private bool ReadOk(byte[] buffer, int size)
        {
            // A short read counts as failure, even when some bytes did arrive.
            return ReadBytes(buffer, shyhmb.dpdmfl(3), size) == size;
        }

        private bool ReadShort(out short value)
        {
            byte[] buffer = new byte[shyhmb.dpdmfl(9)];
            bool ok = ReadOk(buffer, shyhmb.dpdmfl(9));
            // The default is stored before the check, so value is defined even when the read
            // fails.
            value = (short)shyhmb.dpdmfl(3);
            if (ok)
            {
                value = (short)(buffer[shyhmb.dpdmfl(3)] & shyhmb.dpdmfl(27));
                // The second byte is shifted and added to the first byte to form the result.
                value = (short)(value + (short)((buffer[shyhmb.dpdmfl(2)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(4)));
            }
            return ok;
        }

        private bool ReadCount(out ulong count, bool isBig)
        {
            // isBig chooses the width of the count field: a long read or a short read.
            if (isBig)
            {
                ulong longValue;
                bool longOk = ReadULong(out longValue);
                count = longValue;
                return longOk;
            }
            short shortValue;
            bool shortOk = ReadShort(out shortValue);
            // In unchecked code, a negative short read here turns into a very large ulong count.
            count = (ulong)shortValue;
            return shortOk;
        }

        private bool ReadUInt(out uint value)
        {
            int intValue;
            bool ok = ReadInt(out intValue);
            if (ok)
            {
                // Keeps the bit pattern of the signed value; ReadULong does the same for longs. On
                // failure both give a fixed default.
                value = (uint)intValue;
                return ok;
            }
            value = (uint)shyhmb.dpdmfl(3);
            return ok;
        }

        private bool ReadULong(out ulong value)
        {
            long longValue;
            bool ok = ReadLong(out longValue);
            if (ok)
            {
                value = (ulong)longValue;
                return ok;
            }
            value = (ulong)shyhmb.dpdmfl(3);
            return ok;
        }

        private bool ReadLong(out long value)
        {
            byte[] buffer = new byte[shyhmb.dpdmfl(4)];
            bool ok = ReadOk(buffer, shyhmb.dpdmfl(4));
            value = shyhmb.dpdmfl(3);
            if (ok)
            {
                // Each byte is masked, shifted by its own amount and added. Because the shifted
                // ranges do not overlap, the adds act like ORs.
                value = (long)buffer[shyhmb.dpdmfl(3)] & (long)shyhmb.dpdmfl(27);
                value += (long)(buffer[shyhmb.dpdmfl(2)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(4);
                value += (long)(buffer[shyhmb.dpdmfl(9)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(74);
                value += (long)(buffer[shyhmb.dpdmfl(20)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(105);
                value += (long)(buffer[shyhmb.dpdmfl(10)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(75);
                value += (long)(buffer[shyhmb.dpdmfl(29)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(31);
                value += (long)(buffer[shyhmb.dpdmfl(73)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(34);
                // The last byte is shifted without a mask.
                value += (long)buffer[shyhmb.dpdmfl(48)] << shyhmb.dpdmfl(159);
            }
            return ok;
        }

        private bool ReadInt(out int value)
        {
            byte[] buffer = new byte[shyhmb.dpdmfl(10)];
            bool ok = ReadOk(buffer, shyhmb.dpdmfl(10));
            value = shyhmb.dpdmfl(3);
            if (ok)
            {
                // Builds the int from bytes the same way as ReadLong, with the last byte added
                // unmasked.
                value = buffer[shyhmb.dpdmfl(3)] & shyhmb.dpdmfl(27);
                value += (buffer[shyhmb.dpdmfl(2)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(4);
                value += (buffer[shyhmb.dpdmfl(9)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(74);
                value += buffer[shyhmb.dpdmfl(20)] << shyhmb.dpdmfl(105);
            }
            return ok;
        }

        private bool ReadDirEntries(shydce[] entries, ulong count, bool isBig)
        {
            // isBig chooses the size of each entry, and all entries are read in one block.
            int entrySize = isBig ? shyhmb.dpdmfl(41) : shyhmb.dpdmfl(55);
            // count is cast to int before the multiply. A count too large for int arithmetic gives
            // a wrapped size, and a negative size makes the array allocation throw.
            int size = entrySize * (int)count;
            byte[] buffer = new byte[size];
            bool ok = ReadOk(buffer, size);
            if (ok)
                iudupi(entries, count, buffer, shyhmb.dpdmfl(3), isBig);
            return ok;
        }
    }
}
