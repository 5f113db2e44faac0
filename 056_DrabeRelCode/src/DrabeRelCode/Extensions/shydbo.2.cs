/*
 * Static helpers that reorder the bytes inside long values, reorder int-sized chunks inside a
 * double array, replace bytes through a lookup table, and copy raw bytes between primitive arrays
 * and byte arrays with Buffer.BlockCopy. The in-place methods take an array with a start and a
 * count and overwrite that range, and the two-argument forms forward to them with start dpdmfl(3).
 * Sizes, slot indices, shifts and masks come from shyhmb.dpdmfl, so the exact layout follows from
 * those values.
 */
namespace DrabeRelCode.Extensions
{
    using System;

    internal sealed partial class shydbo : IDisposable
    {
        /// <summary>
        /// Works in place on values[offset] onward: each long is split into the dest slots, pairs
        /// of slots are exchanged, and the long is rebuilt. The loop moves i and offset forward
        /// together, so count counts elements, not bytes.
        /// </summary>
        public static void iuduvx(long[] values, int offset, int count)
        {
            // Holds one slot's byte while the slot pairs below are exchanged.
            byte swap;
            byte[] dest = new byte[shyhmb.dpdmfl(4)];
            int i = shyhmb.dpdmfl(3);
            while (i < count)
            {
                // Each slot receives the byte produced by a different right shift, and the (byte)
                // cast keeps only its low eight bits.
                dest[shyhmb.dpdmfl(3)] = (byte) values[offset];
                dest[shyhmb.dpdmfl(2)] = (byte) (values[offset] >> shyhmb.dpdmfl(4));
                dest[shyhmb.dpdmfl(9)] = (byte) (values[offset] >> shyhmb.dpdmfl(74));
                dest[shyhmb.dpdmfl(29)] = (byte) (values[offset] >> shyhmb.dpdmfl(31));
                dest[shyhmb.dpdmfl(73)] = (byte) (values[offset] >> shyhmb.dpdmfl(34));
                dest[shyhmb.dpdmfl(20)] = (byte) (values[offset] >> shyhmb.dpdmfl(105));
                dest[shyhmb.dpdmfl(10)] = (byte) (values[offset] >> shyhmb.dpdmfl(75));
                dest[shyhmb.dpdmfl(48)] = (byte) (values[offset] >> shyhmb.dpdmfl(159));
                // Four exchanges of slot pairs follow; only the byte values move, not the shift
                // each slot is tied to.
                swap = dest[shyhmb.dpdmfl(48)];

                dest[shyhmb.dpdmfl(48)] = dest[shyhmb.dpdmfl(3)];
                dest[shyhmb.dpdmfl(3)] = swap;

                swap = dest[shyhmb.dpdmfl(73)];
                dest[shyhmb.dpdmfl(73)] = dest[shyhmb.dpdmfl(2)];
                dest[shyhmb.dpdmfl(2)] = swap;
                swap = dest[shyhmb.dpdmfl(29)];
                dest[shyhmb.dpdmfl(29)] = dest[shyhmb.dpdmfl(9)];
                dest[shyhmb.dpdmfl(9)] = swap;

                swap = dest[shyhmb.dpdmfl(10)];
                dest[shyhmb.dpdmfl(10)] = dest[shyhmb.dpdmfl(20)];
                dest[shyhmb.dpdmfl(20)] = swap;

                // Each slot is read back under the same shift it was filled from, so exchanged
                // bytes land at each other's positions; the mask on each byte comes from
                // dpdmfl(27).
                values[offset] = dest[shyhmb.dpdmfl(3)] & shyhmb.dpdmfl(27);
                // The (long) cast must come before the shift: shifting an int uses only the low
                // five bits of the count, so large shifts would wrap.
                values[offset] += (long) (dest[shyhmb.dpdmfl(2)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(4);
                values[offset] += (long) (dest[shyhmb.dpdmfl(9)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(74);
                values[offset] += (long) (dest[shyhmb.dpdmfl(20)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(105);
                values[offset] += (long) (dest[shyhmb.dpdmfl(10)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(75);
                values[offset] += (long) (dest[shyhmb.dpdmfl(73)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(34);
                values[offset] += (long) (dest[shyhmb.dpdmfl(29)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(31);
                values[offset] += (long) (dest[shyhmb.dpdmfl(48)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(159);

                i += shyhmb.dpdmfl(2);
                offset += shyhmb.dpdmfl(2);
            }
        }

        public static void iuduvy(double[] values, int count)
        {
            iuduvz(values, shyhmb.dpdmfl(3), count);
        }

        /// <summary>
        /// Copies the range of doubles into an int array, runs it through iuduvu, exchanges pairs
        /// of ints, then copies the result back over the same range.
        /// </summary>
        public static void iuduvz(double[] values, int offset, int count)
        {
            int temp;
            // Integer division truncates, so a leftover part of the byte range is neither read nor
            // written back.
            int[] words = new int[(count * shyhmb.dpdmfl(4)) / shyhmb.dpdmfl(10)];
            Buffer.BlockCopy(values, offset * shyhmb.dpdmfl(4), words, shyhmb.dpdmfl(3), words.Length * shyhmb.dpdmfl(10));
            int position = shyhmb.dpdmfl(3);
            iuduvu(words, words.Length);
            // Each pass uses up dpdmfl(2) of count and exchanges words[position] with the word
            // dpdmfl(2) after it before moving ahead by dpdmfl(9).
            while (count > shyhmb.dpdmfl(3))
            {
                count -= shyhmb.dpdmfl(2);
                temp = words[position];
                words[position] = words[position + shyhmb.dpdmfl(2)];
                words[position + shyhmb.dpdmfl(2)] = temp;
                position += shyhmb.dpdmfl(9);
            }
            Buffer.BlockCopy(words, shyhmb.dpdmfl(3), values, offset * shyhmb.dpdmfl(4), words.Length * shyhmb.dpdmfl(10));
        }

        public static void iuduwa(byte[] data, int length)
        {
            iuduwb(data, shyhmb.dpdmfl(3), length);
        }

        /// <summary>
        /// Replaces bytes in place with entries of jqmksq, indexed by their current value.
        /// </summary>
        public static void iuduwb(byte[] data, int offset, int length)
        {
            // The condition is strictly greater, so a remainder of exactly dpdmfl(4) bytes goes to
            // the one-byte loop below.
            while (length > shyhmb.dpdmfl(4))
            {
                data[offset] = jqmksq[data[offset]];
                data[offset + shyhmb.dpdmfl(20)] = jqmksq[data[offset + shyhmb.dpdmfl(20)]];
                data[offset + shyhmb.dpdmfl(9)] = jqmksq[data[offset + shyhmb.dpdmfl(9)]];
                data[offset + shyhmb.dpdmfl(29)] = jqmksq[data[offset + shyhmb.dpdmfl(29)]];
                data[offset + shyhmb.dpdmfl(73)] = jqmksq[data[offset + shyhmb.dpdmfl(73)]];
                data[offset + shyhmb.dpdmfl(2)] = jqmksq[data[offset + shyhmb.dpdmfl(2)]];
                data[offset + shyhmb.dpdmfl(10)] = jqmksq[data[offset + shyhmb.dpdmfl(10)]];
                data[offset + shyhmb.dpdmfl(48)] = jqmksq[data[offset + shyhmb.dpdmfl(48)]];
                offset += shyhmb.dpdmfl(4);
                length -= shyhmb.dpdmfl(4);
            }
            while (length > shyhmb.dpdmfl(3))
            {
                length -= shyhmb.dpdmfl(2);
                data[offset] = jqmksq[data[offset]];
                offset += shyhmb.dpdmfl(2);
            }
        }

        /// <summary>
        /// Returns jqmksr when forward is false and jqmksq otherwise, as the array itself rather
        /// than a copy.
        /// </summary>
        public static byte[] iuduwc(bool forward)
        {
            if (!forward)
            {
                return jqmksr;
            }
            return jqmksq;
        }

        public static long[] iuduwe(byte[] source, int offset, int length)
        {
            // Truncating division drops trailing bytes that do not fill a whole element.
            int num = length / shyhmb.dpdmfl(4);
            long[] dest = new long[num];
            Buffer.BlockCopy(source, offset, dest, shyhmb.dpdmfl(3), num * shyhmb.dpdmfl(4));
            return dest;
        }

        public static void iuduwf(long[] source, int sourceIndex, int count, byte[] dest, int destOffset)
        {
            // Index and count are in elements and are scaled to byte counts, since
            // Buffer.BlockCopy counts bytes and throws if either range runs past its array.
            Buffer.BlockCopy(source, sourceIndex * shyhmb.dpdmfl(4), dest, destOffset, count * shyhmb.dpdmfl(4));
        }

        public static void iuduwg(int[] source, int sourceIndex, int count, byte[] dest, int destOffset)
        {
            Buffer.BlockCopy(source, sourceIndex * shyhmb.dpdmfl(10), dest, destOffset, count * shyhmb.dpdmfl(10));
        }

        public static short[] iuduwh(byte[] source, int offset, int length)
        {
            int num = length / shyhmb.dpdmfl(9);
            short[] dest = new short[num];
            Buffer.BlockCopy(source, offset, dest, shyhmb.dpdmfl(3), num * shyhmb.dpdmfl(9));
            return dest;
        }

        public static void iuduwi(short[] source, int sourceIndex, int count, byte[] dest, int destOffset)
        {
            Buffer.BlockCopy(source, sourceIndex * shyhmb.dpdmfl(9), dest, destOffset, count * shyhmb.dpdmfl(9));
        }

        private static long[] iuduwj(int[] values)
        {
            long[] dest = new long[values.Length];

            int i = shyhmb.dpdmfl(3);
            while (i < values.Length)
            {
                // Going through uint keeps the sign bit from spreading, so -1 becomes 4294967295
                // rather than -1L.
                dest[i] = (uint) values[i];
                i += shyhmb.dpdmfl(2);
            }
            return dest;
        }

        private static uint[] iuduwk(ulong[] values)
        {
            uint[] dest = new uint[values.Length];

            int i = shyhmb.dpdmfl(3);
            while (i < values.Length)
            {
                // The (uint) cast keeps only the low 32 bits of each value.
                dest[i] = (uint) values[i];
                i += shyhmb.dpdmfl(2);
            }
            return dest;
        }

        private static int[] iuduwl(long[] values)
        {
            int[] dest = new int[values.Length];

            int i = shyhmb.dpdmfl(3);
            while (i < values.Length)
            {
                // In an unchecked context the (int) cast keeps only the low 32 bits, so the sign
                // can change.
                dest[i] = (int) values[i];
                i += shyhmb.dpdmfl(2);
            }
            return dest;
        }

        /// <summary>
        /// Holds a reference of its own type in dquctf, so instances can be chained, each carrying
        /// a shydbp.
        /// </summary>
        private class xmdxrd
        {
            public shydbo.xmdxrd dquctf;
            public shydbp dquctg;
        }

        /// <summary>
        /// Chains through fjohfl like xmdxrd, pairing an object with a string.
        /// </summary>
        private class xmdxre
        {
            public shydbo.xmdxre fjohfl;
            public object fjohfm;
            public string fjohfn;
        }

        internal enum xmdxrc
        {
            bccoyy,
            bccoyz,
            bccoza,
            bccozb,
            bccozc
        }

        public delegate void xmdxrf(shydbo owner);

        /// <summary>
        /// Takes a source byte range with an int output range and a width and height.
        /// </summary>
        public delegate void xmdxrg(byte[] data, int offset, int[] output, int outputOffset, int width, int height);
    }
}
