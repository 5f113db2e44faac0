/*
 * Keeps a case-insensitive, name-keyed table of upnqjw items in upnqmt, and converts bytes to and
 * from a positional digit text in upnqmu. The table stores each item's txqrop reference instead of
 * the item. It treats a reference whose imucqv is false as dead and prunes such entries. On lookup
 * it rebuilds a missing or dead item through upnqmi.tvladt. The encoder ykvylu packs byte groups
 * into digit groups, writes one zeroGroup byte for an all-zero group and appends an end-mark pair.
 * The decoder ykvylt compacts its input in place up to that end mark and reverses the packing.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Every read goes through the stored reference: imucqv tells whether it is live and imucqw
    /// yields the item.
    /// </summary>
    internal sealed class upnqmt
    {
        /// <summary>
        /// Keys compare ordinally ignoring case, so names differing only in letter case share one
        /// entry.
        /// </summary>
        private readonly Dictionary<string, upnqjw.sohftf> entries;

        public upnqmt()
        {
            entries = new Dictionary<string, upnqjw.sohftf>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Registering a name already present in any letter case makes Dictionary.Add throw instead
        /// of replacing the entry; a null item throws when txqrop is read.
        /// </summary>
        public void trhjqi(string name, upnqjw item)
        {
            entries.Add(name, item.txqrop);
        }

        /// <summary>
        /// First drops the given reference if it is still live, then sweeps out every entry whose
        /// reference reports imucqv false.
        /// </summary>
        public void trhjqj(upnqjw.sohftf reference)
        {
            // Only a live reference needs searching for, because a dead one is removed by the
            // sweep below anyway.
            if (reference.imucqv)
            {
                // The search stops at the first match and leaves the loop at once, so it never
                // keeps enumerating a Dictionary it has just changed.
                foreach (var key in entries.Keys)
                {
                    if (entries[key] == reference)
                    {
                        entries.Remove(key);
                        break;
                    }
                }
            }

            // The sweep restarts enumeration after each removal, so clearing k dead entries takes
            // k+1 passes over the keys; it ends when a full pass removes nothing.
            bool removed = true;
            while (removed)
            {
                removed = false;
                foreach (var key in entries.Keys)
                {
                    if (!entries[key].imucqv)
                    {
                        entries.Remove(key);
                        removed = true;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the registered item while its reference still yields one, and otherwise creates
        /// a new item with upnqlz.Auto and a flag computed from upnrho.qvqupb(2), then registers
        /// it.
        /// </summary>
        public upnqjw trhjqk(string name)
        {
            upnqjw result = null;
            upnqjw.sohftf reference;
            if (entries.TryGetValue(name, out reference))
            {
                result = reference.imucqw;
                // An entry whose target is gone is dropped first, so the Add below does not throw
                // on a duplicate key.
                if (result == null)
                    trhjql(name);
            }
            if (result == null)
            {
                result = upnqmi.tvladt(name, upnqlz.Auto, upnrho.qvqupb(2) != 0);
                entries.Add(name, result.txqrop);
            }
            return result;
        }

        /// <summary>
        /// An unknown name is ignored, since Dictionary.Remove just returns false.
        /// </summary>
        public void trhjql(string name)
        {
            entries.Remove(name);
        }

        /// <summary>
        /// Snapshot of the items behind live references; later registrations or sweeps do not
        /// change an array already returned.
        /// </summary>
        public upnqjw[] pvldsz
        {
            get
            {
                var items = new List<upnqjw>();
                foreach (var reference in entries.Values)
                {
                    if (!reference.imucqv)
                        continue;
                    items.Add(reference.imucqw);
                }
                return items.ToArray();
            }
        }
    }

    internal sealed class upnqmu : upnqmx
    {
        /// <summary>
        /// Decodes in three passes: it compacts accepted bytes to the front of data, sizes the
        /// result from the digit and zeroGroup counts, then unpacks groups. The caller's data array
        /// is overwritten by the compaction, and options is not read.
        /// </summary>
        public override byte[] ykvylt(byte[] data, upnqmw options)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            // Every numeric parameter comes from upnrho.qvqupb; ykvylu obtains the same set, and
            // both methods must agree on these values for decoding to invert encoding.
            int zero = upnrho.qvqupb(3);
            int one = upnrho.qvqupb(2);
            int two = upnrho.qvqupb(9);
            int three = upnrho.qvqupb(20);
            int four = upnrho.qvqupb(10);
            int five = upnrho.qvqupb(29);
            int radix = upnrho.qvqupb(38);
            int radix2 = upnrho.qvqupb(3726);
            int radix3 = upnrho.qvqupb(3725);
            int radix4 = upnrho.qvqupb(3724);
            int firstDigit = upnrho.qvqupb(76);
            int lastDigit = upnrho.qvqupb(177);
            int zeroGroup = upnrho.qvqupb(252);
            int endMark = upnrho.qvqupb(183);
            int endMarkClose = upnrho.qvqupb(165);
            int shift24 = upnrho.qvqupb(104);
            int shift16 = upnrho.qvqupb(74);
            int shift8 = upnrho.qvqupb(4);

            int length = data.Length;
            int zeroGroups = zero;
            int kept = zero;
            int pos;
            // Bytes from firstDigit to lastDigit and zeroGroup bytes are kept in order; any other
            // byte except endMark is skipped without error.
            for (pos = zero; pos < length; pos += one)
            {
                char ch = (char)data[pos];
                if (ch >= firstDigit && ch <= lastDigit)
                {
                    data[kept] = (byte)ch;
                    kept += one;
                }
                else if (ch == zeroGroup)
                {
                    data[kept] = (byte)ch;
                    kept += one;
                    zeroGroups += one;
                }
                else if (ch == endMark)
                {
                    // endMark terminates only when the very next byte is endMarkClose; an endMark
                    // anywhere else throws ArgumentException.
                    if (pos + one < length && data[pos + one] == endMarkClose)
                        break;
                    throw new ArgumentException("decode(): Unterminated sequence in encoded data", nameof(data));
                }
            }
            // Finishing the loop without the break means no terminator was found, so empty input
            // is rejected as well.
            if (pos == length)
                throw new ArgumentException("decode(): Unterminated sequence in encoded data", nameof(data));

            length = kept;
            // size grows by four for each zeroGroup byte and for each complete run of five digits,
            // plus tail minus one for the leftover digits; a leftover equal to one cannot yield a
            // byte and throws.
            int digits = length - zeroGroups;
            int size = four * (zeroGroups + digits / five);
            int tail = digits % five;
            if (tail == one)
                throw new InvalidOperationException("decode(): Unterminated sequence in encoded data");
            if (tail != 0)
                size += tail - one;

            byte[] result = new byte[size];
            int outPos = zero;
            pos = zero;
            // The loop stops once no more than four compacted bytes remain, leaving the tail
            // digits to the branches below; a zeroGroup byte only advances outPos because the new
            // array is already zero-filled.
            while (pos + four < length)
            {
                if (data[pos] == zeroGroup)
                {
                    pos += one;
                    outPos += four;
                }
                else
                {
                    // Digits are weighted most significant first by radix4, radix3, radix2, radix
                    // and one; the leading product is a long so that a group above 4294967295 is
                    // caught instead of wrapping.
                    long value = (long)(data[pos] - firstDigit) * (long)radix4;
                    pos += one;
                    value += (uint)((data[pos] - firstDigit) * radix3);
                    pos += one;
                    value += (uint)((data[pos] - firstDigit) * radix2);
                    pos += one;
                    value += (uint)((data[pos] - firstDigit) * radix);
                    pos += one;
                    value += (uint)(data[pos] - firstDigit);
                    pos += one;
                    if (value > 4294967295L)
                        throw new InvalidOperationException("decode(): Numeric value exceeds 2**32-1");
                    // The group value is written big-endian, most significant byte first.
                    result[outPos] = (byte)(value >> shift24);
                    outPos += one;
                    result[outPos] = (byte)(value >> shift16);
                    outPos += one;
                    result[outPos] = (byte)(value >> shift8);
                    outPos += one;
                    result[outPos] = (byte)value;
                    outPos += one;
                }
            }

            // A nonzero two-digit tail gets upnrho.qvqupb(174) added before its top byte is taken;
            // ykvylu's one-byte branch divides by radix3, so the low part of the product is not
            // carried by the digits.
            if (tail == two)
            {
                uint value = (uint)((data[pos] - firstDigit) * radix4 + (data[pos + one] - firstDigit) * radix3);
                if (value != 0u)
                    value += (uint)upnrho.qvqupb(174);
                result[outPos] = (byte)(value >> shift24);
            }
            else if (tail == three)
            {
                int start = pos;
                uint value = (uint)((data[start] - firstDigit) * radix4
                    + (data[start + one] - firstDigit) * radix3
                    + (data[start + two] - firstDigit) * radix2);
                // The masked value is re-encoded into three digits exactly as ykvylu encodes a
                // two-byte remainder; only if they differ from the input digits is
                // upnrho.qvqupb(80) added before the two top bytes are written.
                if (value != 0u)
                {
                    value &= (uint)upnrho.qvqupb(2884);
                    uint rest = value / (uint)radix2;
                    byte third = (byte)((int)(rest % (uint)radix) + firstDigit);
                    rest /= (uint)radix;
                    byte second = (byte)((int)(rest % (uint)radix) + firstDigit);
                    byte first = (byte)((int)(rest / (uint)radix) + firstDigit);
                    if (first != data[start] || second != data[start + one] || third != data[start + two])
                        value += (uint)upnrho.qvqupb(80);
                }
                result[outPos] = (byte)(value >> shift24);
                result[outPos + one] = (byte)(value >> shift16);
            }
            else if (tail == four)
            {
                int start = pos;
                uint value = (uint)((data[start] - firstDigit) * radix4
                    + (data[start + one] - firstDigit) * radix3
                    + (data[start + two] - firstDigit) * radix2
                    + (data[start + three] - firstDigit) * radix);
                // Same check for a four-digit tail, mirroring ykvylu's three-byte remainder, with
                // upnrho.qvqupb(2837) as mask and upnrho.qvqupb(17) as the correction.
                if (value != 0u)
                {
                    value &= (uint)upnrho.qvqupb(2837);
                    uint rest = value / (uint)radix;
                    byte fourth = (byte)((int)(rest % (uint)radix) + firstDigit);
                    rest /= (uint)radix;
                    byte third = (byte)((int)(rest % (uint)radix) + firstDigit);
                    rest /= (uint)radix;
                    byte second = (byte)((int)(rest % (uint)radix) + firstDigit);
                    byte first = (byte)((int)(rest / (uint)radix) + firstDigit);
                    if (first != data[start] || second != data[start + one] || third != data[start + two] || fourth != data[start + three])
                        value += (uint)upnrho.qvqupb(17);
                }
                result[outPos] = (byte)(value >> shift24);
                result[outPos + one] = (byte)(value >> shift16);
                result[outPos + two] = (byte)(value >> shift8);
            }
            return result;
        }

        /// <summary>
        /// Encodes each whole group of four bytes into five digits, a remainder of r bytes into
        /// r+one digits, and then the end-mark pair; empty input yields only the two end-mark
        /// bytes.
        /// </summary>
        public override byte[] ykvylu(byte[] data)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));

            int zero = upnrho.qvqupb(3);
            int one = upnrho.qvqupb(2);
            int two = upnrho.qvqupb(9);
            int three = upnrho.qvqupb(20);
            int four = upnrho.qvqupb(10);
            int five = upnrho.qvqupb(29);
            int radix = upnrho.qvqupb(38);
            int radix2 = upnrho.qvqupb(3726);
            int radix3 = upnrho.qvqupb(3725);
            int firstDigit = upnrho.qvqupb(76);
            int zeroGroup = upnrho.qvqupb(252);
            int endMark = upnrho.qvqupb(183);
            int endMarkClose = upnrho.qvqupb(165);
            int shift24 = upnrho.qvqupb(104);
            int shift16 = upnrho.qvqupb(74);
            int shift8 = upnrho.qvqupb(4);

            int length = data.Length;
            int groups = length / four;
            int remainder = length - groups * four;
            // The allocation assumes no all-zero groups: five bytes per group, remainder+one for a
            // partial group and two for the end mark; each zeroGroup shortcut leaves slack that is
            // trimmed at the end.
            byte[] output = new byte[groups * five + (remainder == 0 ? zero : remainder + one) + two];
            int inPos = zero;
            int outPos = zero;

            for (int group = zero; group < groups; group += one)
            {
                // The group is combined big-endian into an int, which may wrap past int range; the
                // uint cast restores the bit pattern as an unsigned value.
                int sum = data[inPos] << shift24;
                inPos += one;
                sum += data[inPos] << shift16;
                inPos += one;
                sum += data[inPos] << shift8;
                inPos += one;
                sum += data[inPos];
                inPos += one;
                uint value = (uint)sum;

                // An all-zero group collapses to the single zeroGroup byte, which ykvylt expands
                // back into zeros.
                if (value == 0u)
                {
                    output[outPos] = (byte)zeroGroup;
                    outPos += one;
                }
                else
                {
                    // Repeated modulo and division produce the digits least significant first;
                    // they are then stored most significant first to match the weights ykvylt
                    // applies.
                    byte digit5 = (byte)((int)(value % (uint)radix) + firstDigit);
                    value /= (uint)radix;
                    byte digit4 = (byte)((int)(value % (uint)radix) + firstDigit);
                    value /= (uint)radix;
                    byte digit3 = (byte)((int)(value % (uint)radix) + firstDigit);
                    value /= (uint)radix;
                    byte digit2 = (byte)((int)(value % (uint)radix) + firstDigit);
                    value /= (uint)radix;
                    byte digit1 = (byte)((int)value + firstDigit);

                    output[outPos] = digit1;
                    outPos += one;
                    output[outPos] = digit2;
                    outPos += one;
                    output[outPos] = digit3;
                    outPos += one;
                    output[outPos] = digit4;
                    outPos += one;
                    output[outPos] = digit5;
                    outPos += one;
                }
            }

            if (remainder == one)
            {
                // The lone byte is placed in the top position and divided by radix3, so only the
                // two leading digits of the padded value are emitted.
                uint value = (uint)(data[inPos] << shift24) / (uint)radix3;
                byte low = (byte)((int)(value % (uint)radix) + firstDigit);
                byte high = (byte)((int)(value / (uint)radix) + firstDigit);
                output[outPos] = high;
                outPos += one;
                output[outPos] = low;
                outPos += one;
            }
            else if (remainder == two)
            {
                // Two leftover bytes are divided by radix2 and emitted as three digits, the
                // inverse of ykvylt's three-digit tail.
                uint value = (uint)((data[inPos] << shift24) + (data[inPos + one] << shift16)) / (uint)radix2;
                byte low = (byte)((int)(value % (uint)radix) + firstDigit);
                value /= (uint)radix;
                byte middle = (byte)((int)(value % (uint)radix) + firstDigit);
                byte high = (byte)((int)(value / (uint)radix) + firstDigit);
                output[outPos] = high;
                outPos += one;
                output[outPos] = middle;
                outPos += one;
                output[outPos] = low;
                outPos += one;
            }
            else if (remainder == three)
            {
                // Three leftover bytes are divided by radix and emitted as four digits, the
                // inverse of ykvylt's four-digit tail.
                uint value = (uint)((data[inPos] << shift24) + (data[inPos + one] << shift16) + (data[inPos + two] << shift8)) / (uint)radix;
                byte digit4 = (byte)((int)(value % (uint)radix) + firstDigit);
                value /= (uint)radix;
                byte digit3 = (byte)((int)(value % (uint)radix) + firstDigit);
                value /= (uint)radix;
                byte digit2 = (byte)((int)(value % (uint)radix) + firstDigit);
                byte digit1 = (byte)((int)(value / (uint)radix) + firstDigit);
                output[outPos] = digit1;
                outPos += one;
                output[outPos] = digit2;
                outPos += one;
                output[outPos] = digit3;
                outPos += one;
                output[outPos] = digit4;
                outPos += one;
            }

            // ykvylt requires this endMark, endMarkClose pair and throws ArgumentException without
            // it.
            output[outPos] = (byte)endMark;
            outPos += one;
            output[outPos] = (byte)endMarkClose;
            outPos += one;

            // The array is trimmed only when zero-group shortcuts left unused bytes; otherwise the
            // allocated array is returned as is.
            if (outPos < output.Length)
                Array.Resize(ref output, outPos);
            return output;
        }
    }
}
