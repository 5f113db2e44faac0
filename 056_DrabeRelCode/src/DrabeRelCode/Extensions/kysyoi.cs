/*
 * Rearranges the bytes of integer values in place: each method splits a value into a byte buffer
 * through casts and right shifts, exchanges the buffer slots in pairs mirrored by the order they
 * were written, and rebuilds the value with masks and left shifts that reuse the same shift
 * amounts. Single-value helpers take ref parameters, and skgsqy picks one of them from two size
 * flags. The array methods walk a range from an offset and overwrite each element. Every index,
 * buffer size, shift and mask comes from kytdkl.bpqynq, so the layout depends entirely on what it
 * returns. The last methods copy raw bytes between byte arrays and int or long arrays with
 * Buffer.BlockCopy.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class kysyoi : IDisposable
    {
        /// <summary>
        /// The byte cast of the value goes to slot kytdkl.bpqynq(3), and the byte cast of the
        /// right-shifted value goes to slot kytdkl.bpqynq(2). After the two trade places, the value
        /// is rebuilt from them, so the two parts end up in each other's positions. The int cast
        /// before the shift sign-extends a negative short, but the byte cast keeps only the low
        /// bits.
        /// </summary>
        public static void skgsqv(ref short value)
        {
          byte swap;
          byte[] buffer = new byte[kytdkl.bpqynq(9)];
          buffer[kytdkl.bpqynq(3)] = (byte) value;
          buffer[kytdkl.bpqynq(2)] = (byte) ((int) value >> kytdkl.bpqynq(4));
          swap = buffer[kytdkl.bpqynq(2)];
          buffer[kytdkl.bpqynq(2)] = buffer[kytdkl.bpqynq(3)];
          buffer[kytdkl.bpqynq(3)] = swap;
          // The first slot is assigned, not added, so nothing of the input survives except what
          // came through the buffer.
          value = (short) ((int) buffer[kytdkl.bpqynq(3)] & kytdkl.bpqynq(27));
          value = (short) ((int) value + (int) (short) (((int) buffer[kytdkl.bpqynq(2)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(4)));
        }

        /// <summary>
        /// This is the eight-slot ulong form of skgsqv. The four swaps pair the first slot written
        /// with the last, the second with the seventh, and so on, so the slots are rebuilt in
        /// reversed write order.
        /// </summary>
        private static void skgsqx(ref ulong value)
        {
          byte swap;
          byte[] buffer = new byte[kytdkl.bpqynq(4)];
          buffer[kytdkl.bpqynq(3)] = (byte) value;
          buffer[kytdkl.bpqynq(2)] = (byte) (value >> kytdkl.bpqynq(4));
          buffer[kytdkl.bpqynq(9)] = (byte) (value >> kytdkl.bpqynq(66));
          buffer[kytdkl.bpqynq(20)] = (byte) (value >> kytdkl.bpqynq(129));
          buffer[kytdkl.bpqynq(10)] = (byte) (value >> kytdkl.bpqynq(57));
          buffer[kytdkl.bpqynq(29)] = (byte) (value >> kytdkl.bpqynq(31));
          buffer[kytdkl.bpqynq(99)] = (byte) (value >> kytdkl.bpqynq(44));
          buffer[kytdkl.bpqynq(48)] = (byte) (value >> kytdkl.bpqynq(179));

          swap = buffer[kytdkl.bpqynq(48)];
          buffer[kytdkl.bpqynq(48)] = buffer[kytdkl.bpqynq(3)];
          buffer[kytdkl.bpqynq(3)] = swap;
          swap = buffer[kytdkl.bpqynq(99)];
          buffer[kytdkl.bpqynq(99)] = buffer[kytdkl.bpqynq(2)];
          buffer[kytdkl.bpqynq(2)] = swap;
          swap = buffer[kytdkl.bpqynq(29)];
          buffer[kytdkl.bpqynq(29)] = buffer[kytdkl.bpqynq(9)];
          buffer[kytdkl.bpqynq(9)] = swap;
          swap = buffer[kytdkl.bpqynq(10)];
          buffer[kytdkl.bpqynq(10)] = buffer[kytdkl.bpqynq(20)];
          buffer[kytdkl.bpqynq(20)] = swap;

          value = (ulong) ((long) buffer[kytdkl.bpqynq(3)] & (long) kytdkl.bpqynq(27));
          value += (ulong) ((int) buffer[kytdkl.bpqynq(2)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(4);
          value += (ulong) ((int) buffer[kytdkl.bpqynq(9)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(66);
          value += (ulong) ((int) buffer[kytdkl.bpqynq(20)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(129);
          value += (ulong) ((int) buffer[kytdkl.bpqynq(10)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(57);
          value += (ulong) ((int) buffer[kytdkl.bpqynq(29)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(31);
          value += (ulong) ((int) buffer[kytdkl.bpqynq(99)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(44);
          value += (ulong) ((int) buffer[kytdkl.bpqynq(48)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(179);
        }

        /// <summary>
        /// isLong is checked first, so when both flags are true the eight-slot path runs. Otherwise
        /// the value is narrowed to short or int, rearranged, and widened back. In the default
        /// unchecked context, widening a negative short or int to ulong sign-extends, so the high
        /// bits of the result are then set.
        /// </summary>
        private static void skgsqy(ref ulong value, bool isLong, bool isShort)
        {
          if (isLong)
          {
            skgsqx(ref value);
            return;
          }
          if (isShort)
          {
            short shortValue = (short) value;
            skgsqv(ref shortValue);
            value = (ulong) shortValue;
          }
          else
          {
            int intValue = (int) value;
            skgsqw(ref intValue);
            value = (ulong) intValue;
          }
        }

        /// <summary>
        /// Starts at array index kytdkl.bpqynq(3).
        /// </summary>
        public static void skgsra(short[] values, int count) => skgsrb(values, kytdkl.bpqynq(3), count);

        /// <summary>
        /// Applies the skgsqv rearrangement to each element in place. processed and offset advance
        /// by the same step, so the loop stops based on count while offset tracks position. If
        /// count does not exceed kytdkl.bpqynq(3), no element is touched. Reading past the array
        /// end throws IndexOutOfRangeException.
        /// </summary>
        public static void skgsrb(short[] values, int offset, int count)
        {
          byte swap;
          byte[] buffer = new byte[kytdkl.bpqynq(9)];
          for (int processed = kytdkl.bpqynq(3); processed < count; processed += kytdkl.bpqynq(2))
          {
            buffer[kytdkl.bpqynq(3)] = (byte) values[offset];
            buffer[kytdkl.bpqynq(2)] = (byte) ((int) values[offset] >> kytdkl.bpqynq(4));
            swap = buffer[kytdkl.bpqynq(2)];
            buffer[kytdkl.bpqynq(2)] = buffer[kytdkl.bpqynq(3)];
            buffer[kytdkl.bpqynq(3)] = swap;
            values[offset] = (short) ((int) buffer[kytdkl.bpqynq(3)] & kytdkl.bpqynq(27));
            values[offset] += (short) (((int) buffer[kytdkl.bpqynq(2)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(4));
            offset += kytdkl.bpqynq(2);
          }
        }

        /// <summary>
        /// Starts at byte offset kytdkl.bpqynq(3).
        /// </summary>
        public static void skgsrc(byte[] pixels, int count) => skgsrd(pixels, kytdkl.bpqynq(3), count);

        /// <summary>
        /// Works on raw bytes without a buffer. Each pass swaps the byte at offset with the one
        /// kytdkl.bpqynq(9) positions later, then moves offset forward by kytdkl.bpqynq(20). The
        /// counter runs down from count, so count sets the number of passes, not the number of
        /// bytes covered.
        /// </summary>
        public static void skgsrd(byte[] pixels, int offset, int count)
        {
            for (int remaining = count; remaining > kytdkl.bpqynq(3); remaining -= kytdkl.bpqynq(2))
            {
                byte swap = pixels[offset + kytdkl.bpqynq(9)];
                pixels[offset + kytdkl.bpqynq(9)] = pixels[offset];
                pixels[offset] = swap;
                offset += kytdkl.bpqynq(20);
            }
        }

        /// <summary>
        /// Both forward with a start index of kytdkl.bpqynq(3).
        /// </summary>
        public static void skgsre(int[] values, int count) => skgsrg(values, kytdkl.bpqynq(3), count);

        public static void skgsrf(long[] values, int count) => skgsrh(values, kytdkl.bpqynq(3), count);

        /// <summary>
        /// This is the four-slot int form of the skgsrb loop. Swapping the outer pair and the inner
        /// pair places the slots in reversed write order before the element is rebuilt.
        /// </summary>
        public static void skgsrg(int[] values, int offset, int count)
        {
          byte swap;
          byte[] buffer = new byte[kytdkl.bpqynq(10)];
          for (int processed = kytdkl.bpqynq(3); processed < count; processed += kytdkl.bpqynq(2))
          {
            buffer[kytdkl.bpqynq(3)] = (byte) values[offset];
            buffer[kytdkl.bpqynq(2)] = (byte) (values[offset] >> kytdkl.bpqynq(4));
            buffer[kytdkl.bpqynq(9)] = (byte) (values[offset] >> kytdkl.bpqynq(66));
            buffer[kytdkl.bpqynq(20)] = (byte) (values[offset] >> kytdkl.bpqynq(129));

            swap = buffer[kytdkl.bpqynq(9)];
            buffer[kytdkl.bpqynq(9)] = buffer[kytdkl.bpqynq(2)];
            buffer[kytdkl.bpqynq(2)] = swap;
            swap = buffer[kytdkl.bpqynq(20)];
            buffer[kytdkl.bpqynq(20)] = buffer[kytdkl.bpqynq(3)];
            buffer[kytdkl.bpqynq(3)] = swap;

            values[offset] = buffer[kytdkl.bpqynq(3)] & kytdkl.bpqynq(27);
            values[offset] += (buffer[kytdkl.bpqynq(2)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(4);
            values[offset] += (buffer[kytdkl.bpqynq(9)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(66);
            values[offset] += buffer[kytdkl.bpqynq(20)] << kytdkl.bpqynq(129);
            offset += kytdkl.bpqynq(2);
          }
        }

        /// <summary>
        /// This is the eight-slot long form of the loop, using the same pairings as skgsqx. The
        /// cast to long before each left shift keeps the high shifts from being limited to int
        /// width.
        /// </summary>
        public static void skgsrh(long[] values, int offset, int count)
        {
          byte swap;
          byte[] buffer = new byte[kytdkl.bpqynq(4)];
          for (int processed = kytdkl.bpqynq(3); processed < count; processed += kytdkl.bpqynq(2))
          {
            buffer[kytdkl.bpqynq(3)] = (byte) values[offset];
            buffer[kytdkl.bpqynq(2)] = (byte) (values[offset] >> kytdkl.bpqynq(4));
            buffer[kytdkl.bpqynq(9)] = (byte) (values[offset] >> kytdkl.bpqynq(66));
            buffer[kytdkl.bpqynq(20)] = (byte) (values[offset] >> kytdkl.bpqynq(129));
            buffer[kytdkl.bpqynq(10)] = (byte) (values[offset] >> kytdkl.bpqynq(57));
            buffer[kytdkl.bpqynq(29)] = (byte) (values[offset] >> kytdkl.bpqynq(31));
            buffer[kytdkl.bpqynq(99)] = (byte) (values[offset] >> kytdkl.bpqynq(44));
            buffer[kytdkl.bpqynq(48)] = (byte) (values[offset] >> kytdkl.bpqynq(179));

            swap = buffer[kytdkl.bpqynq(48)];
            buffer[kytdkl.bpqynq(48)] = buffer[kytdkl.bpqynq(3)];
            buffer[kytdkl.bpqynq(3)] = swap;
            swap = buffer[kytdkl.bpqynq(99)];
            buffer[kytdkl.bpqynq(99)] = buffer[kytdkl.bpqynq(2)];
            buffer[kytdkl.bpqynq(2)] = swap;
            swap = buffer[kytdkl.bpqynq(29)];
            buffer[kytdkl.bpqynq(29)] = buffer[kytdkl.bpqynq(9)];
            buffer[kytdkl.bpqynq(9)] = swap;
            swap = buffer[kytdkl.bpqynq(10)];
            buffer[kytdkl.bpqynq(10)] = buffer[kytdkl.bpqynq(20)];
            buffer[kytdkl.bpqynq(20)] = swap;

            values[offset] = buffer[kytdkl.bpqynq(3)] & kytdkl.bpqynq(27);
            values[offset] += (long) (buffer[kytdkl.bpqynq(2)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(4);
            values[offset] += (long) (buffer[kytdkl.bpqynq(9)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(66);
            values[offset] += (long) (buffer[kytdkl.bpqynq(20)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(129);
            values[offset] += (long) (buffer[kytdkl.bpqynq(10)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(57);
            values[offset] += (long) (buffer[kytdkl.bpqynq(29)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(31);
            values[offset] += (long) (buffer[kytdkl.bpqynq(99)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(44);
            values[offset] += (long) (buffer[kytdkl.bpqynq(48)] & kytdkl.bpqynq(27)) << kytdkl.bpqynq(179);
            offset += kytdkl.bpqynq(2);
          }
        }

        /// <summary>
        /// Both forward with a start of kytdkl.bpqynq(3).
        /// </summary>
        public static void skgsri(double[] values, int count) => skgsrj(values, kytdkl.bpqynq(3), count);

        public static void skgsrk(byte[] data, int count) => skgsrl(data, kytdkl.bpqynq(3), count);

        /// <summary>
        /// A true flag selects glotda, and false selects glotdb.
        /// </summary>
        public static byte[] skgsrm(bool first) => first ? kysyoi.glotda : kysyoi.glotdb;

        /// <summary>
        /// The element count uses integer division, so trailing bytes that do not fill a whole
        /// element are ignored. The copy takes count * kytdkl.bpqynq(10) bytes starting at
        /// source[offset] and writes them from byte kytdkl.bpqynq(3) of the result.
        /// Buffer.BlockCopy throws if the source range runs past the array.
        /// </summary>
        public static int[] skgsrn(byte[] source, int offset, int length)
        {
          int count = length / kytdkl.bpqynq(10);
          int[] result = new int[count];
          Buffer.BlockCopy((Array) source, offset, (Array) result, kytdkl.bpqynq(3), count * kytdkl.bpqynq(10));
          return result;
        }

        /// <summary>
        /// This is the long counterpart of skgsrn, with element size kytdkl.bpqynq(4). Leftover
        /// bytes are dropped the same way.
        /// </summary>
        public static long[] skgsro(byte[] source, int offset, int length)
        {
          int count = length / kytdkl.bpqynq(4);
          long[] result = new long[count];
          Buffer.BlockCopy((Array) source, offset, (Array) result, kytdkl.bpqynq(3), count * kytdkl.bpqynq(4));
          return result;
        }

        /// <summary>
        /// The source position is an element index, scaled by kytdkl.bpqynq(4) to a byte offset,
        /// while destinationOffset is already in bytes. count is scaled the same way into a byte
        /// length.
        /// </summary>
        public static void skgsrp(long[] source, int sourceIndex, int count, byte[] destination, int destinationOffset) => Buffer.BlockCopy((Array) source, sourceIndex * kytdkl.bpqynq(4), (Array) destination, destinationOffset, count * kytdkl.bpqynq(4));
    }
}
