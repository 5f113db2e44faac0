/*
 * Reorders the bytes inside numeric values and arrays in place. Each value is split into
 * single-byte slots of a small scratch buffer, the slots are exchanged in mirrored pairs, and the
 * value is rebuilt by masking and shifting each slot back. All buffer sizes, indices, shift
 * amounts and masks come from shyhmb.dpdmfl. The double routine reuses the int array routine on
 * the halves of the double's bytes. iuduvo picks the short, int or ulong routine from two flags.
 */
namespace DrabeRelCode.Extensions
{
    using System;

    internal sealed partial class shydbo : IDisposable
    {
        /// <summary>
        /// Writes the low byte of value into one slot and a shifted byte into another, swaps the
        /// two slots, then rebuilds value by masking both slots and shifting the second one back
        /// up. Because the sum is cast to short, a rebuilt high byte with its top bit set gives a
        /// negative result.
        /// </summary>
        public static void iuduvl(ref short value)
        {
            byte swap;
            byte[] buffer = new byte[shyhmb.dpdmfl(9)];
            buffer[shyhmb.dpdmfl(3)] = (byte)value;
            buffer[shyhmb.dpdmfl(2)] = (byte)(value >> shyhmb.dpdmfl(4));
            swap = buffer[shyhmb.dpdmfl(2)];
            buffer[shyhmb.dpdmfl(2)] = buffer[shyhmb.dpdmfl(3)];
            buffer[shyhmb.dpdmfl(3)] = swap;
            value = (short)(buffer[shyhmb.dpdmfl(3)] & shyhmb.dpdmfl(27));
            value = (short)(value + (short)((buffer[shyhmb.dpdmfl(2)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(4)));
        }

        /// <summary>
        /// Fills four slots from the unshifted value and three successive shifts. The slot from the
        /// unshifted value trades places with the slot from the last shift, and the two middle
        /// slots trade with each other. The last slot is added without a mask, and its shift can
        /// reach the sign bit, so the rebuilt int may be negative.
        /// </summary>
        public static void iuduvm(ref int value)
        {
            byte swap;
            byte[] buffer = new byte[shyhmb.dpdmfl(10)];
            buffer[shyhmb.dpdmfl(3)] = (byte)value;
            buffer[shyhmb.dpdmfl(2)] = (byte)(value >> shyhmb.dpdmfl(4));
            buffer[shyhmb.dpdmfl(9)] = (byte)(value >> shyhmb.dpdmfl(74));
            buffer[shyhmb.dpdmfl(20)] = (byte)(value >> shyhmb.dpdmfl(105));
            swap = buffer[shyhmb.dpdmfl(20)];
            buffer[shyhmb.dpdmfl(20)] = buffer[shyhmb.dpdmfl(3)];
            buffer[shyhmb.dpdmfl(3)] = swap;
            swap = buffer[shyhmb.dpdmfl(9)];
            buffer[shyhmb.dpdmfl(9)] = buffer[shyhmb.dpdmfl(2)];
            buffer[shyhmb.dpdmfl(2)] = swap;
            value = buffer[shyhmb.dpdmfl(3)] & shyhmb.dpdmfl(27);
            value = value + ((buffer[shyhmb.dpdmfl(2)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(4));
            value = value + ((buffer[shyhmb.dpdmfl(9)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(74));
            value = value + (buffer[shyhmb.dpdmfl(20)] << shyhmb.dpdmfl(105));
        }

        /// <summary>
        /// Does the same as iuduvm for a ulong with eight slots.
        /// </summary>
        private static void iuduvn(ref ulong value)
        {
            byte swap;
            byte[] buffer = new byte[shyhmb.dpdmfl(4)];
            buffer[shyhmb.dpdmfl(3)] = (byte)value;
            buffer[shyhmb.dpdmfl(2)] = (byte)(value >> shyhmb.dpdmfl(4));
            buffer[shyhmb.dpdmfl(9)] = (byte)(value >> shyhmb.dpdmfl(74));
            buffer[shyhmb.dpdmfl(20)] = (byte)(value >> shyhmb.dpdmfl(105));
            buffer[shyhmb.dpdmfl(10)] = (byte)(value >> shyhmb.dpdmfl(75));
            buffer[shyhmb.dpdmfl(29)] = (byte)(value >> shyhmb.dpdmfl(31));
            buffer[shyhmb.dpdmfl(73)] = (byte)(value >> shyhmb.dpdmfl(34));
            buffer[shyhmb.dpdmfl(48)] = (byte)(value >> shyhmb.dpdmfl(159));

            // The pairs are exchanged from the outside in: the first-filled and last-filled slots,
            // then the next pair inward, until the two middle slots meet.
            swap = buffer[shyhmb.dpdmfl(48)];
            buffer[shyhmb.dpdmfl(48)] = buffer[shyhmb.dpdmfl(3)];
            buffer[shyhmb.dpdmfl(3)] = swap;
            swap = buffer[shyhmb.dpdmfl(73)];
            buffer[shyhmb.dpdmfl(73)] = buffer[shyhmb.dpdmfl(2)];
            buffer[shyhmb.dpdmfl(2)] = swap;
            swap = buffer[shyhmb.dpdmfl(29)];
            buffer[shyhmb.dpdmfl(29)] = buffer[shyhmb.dpdmfl(9)];
            buffer[shyhmb.dpdmfl(9)] = swap;
            swap = buffer[shyhmb.dpdmfl(10)];
            buffer[shyhmb.dpdmfl(10)] = buffer[shyhmb.dpdmfl(20)];
            buffer[shyhmb.dpdmfl(20)] = swap;

            // Each slot is cast to ulong before it is shifted so the shift runs in 64-bit
            // arithmetic. An int shift count is taken modulo 32, so shifting before the cast would
            // lose any higher bits.
            value = buffer[shyhmb.dpdmfl(3)] & (ulong)shyhmb.dpdmfl(27);
            value = value + ((ulong)(buffer[shyhmb.dpdmfl(2)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(4));
            value = value + ((ulong)(buffer[shyhmb.dpdmfl(9)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(74));
            value = value + ((ulong)(buffer[shyhmb.dpdmfl(20)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(105));
            value = value + ((ulong)(buffer[shyhmb.dpdmfl(10)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(75));
            value = value + ((ulong)(buffer[shyhmb.dpdmfl(29)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(31));
            value = value + ((ulong)(buffer[shyhmb.dpdmfl(73)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(34));
            value = value + ((ulong)(buffer[shyhmb.dpdmfl(48)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(159));
        }

        /// <summary>
        /// When wide is true it takes the 64-bit path and ignores narrow. Otherwise narrow chooses
        /// between the short and int routines, and each works on a truncated copy that is then
        /// written back.
        /// </summary>
        private static void iuduvo(ref ulong value, bool wide, bool narrow)
        {
            if (wide)
            {
                iuduvn(ref value);
                return;
            }
            if (narrow)
            {
                // Only the low 16 bits survive this cast. Converting a negative result back to
                // ulong sign-extends it, so every upper bit of value becomes one.
                short shortValue = (short)value;
                iuduvl(ref shortValue);
                value = (ulong)shortValue;
            }
            else
            {
                int intValue = (int)value;
                iuduvm(ref intValue);
                value = (ulong)intValue;
            }
        }

        /// <summary>
        /// Splits the double's machine-order bytes into two ints with BitConverter, reorders the
        /// bytes inside each int through iuduvu, exchanges the two ints, and copies them back
        /// before converting the bytes to a double again.
        /// </summary>
        public static void iuduvp(ref double value)
        {
            int swap;
            byte[] buffer = BitConverter.GetBytes(value);
            int[] words = new int[shyhmb.dpdmfl(9)];
            words[shyhmb.dpdmfl(3)] = BitConverter.ToInt32(buffer, shyhmb.dpdmfl(3));
            words[shyhmb.dpdmfl(2)] = BitConverter.ToInt32(buffer, shyhmb.dpdmfl(10));
            // The bytes are reordered within each word first. The word exchange that follows then
            // moves each half to the other end.
            iuduvu(words, shyhmb.dpdmfl(9));
            swap = words[shyhmb.dpdmfl(3)];
            words[shyhmb.dpdmfl(3)] = words[shyhmb.dpdmfl(2)];
            words[shyhmb.dpdmfl(2)] = swap;
            // Each copy overwrites its part of the original byte array, so the double is rebuilt
            // from the reordered words.
            Buffer.BlockCopy(BitConverter.GetBytes(words[shyhmb.dpdmfl(3)]), shyhmb.dpdmfl(3), buffer, shyhmb.dpdmfl(3), shyhmb.dpdmfl(10));
            Buffer.BlockCopy(BitConverter.GetBytes(words[shyhmb.dpdmfl(2)]), shyhmb.dpdmfl(3), buffer, shyhmb.dpdmfl(10), shyhmb.dpdmfl(10));
            value = BitConverter.ToDouble(buffer, shyhmb.dpdmfl(3));
        }

        /// <summary>
        /// Forwards to iuduvr with the start index shyhmb.dpdmfl(3).
        /// </summary>
        public static void iuduvq(short[] values, int count)
        {
            iuduvr(values, shyhmb.dpdmfl(3), count);
        }

        /// <summary>
        /// Runs the iuduvl steps on successive elements in place. The loop counter and offset move
        /// by the same step on each pass, and every index reached must exist in values, or an
        /// IndexOutOfRangeException is thrown partway through with the earlier elements already
        /// changed.
        /// </summary>
        public static void iuduvr(short[] values, int offset, int count)
        {
            byte swap;
            byte[] buffer = new byte[shyhmb.dpdmfl(9)];
            for (int i = shyhmb.dpdmfl(3); i < count; i += shyhmb.dpdmfl(2))
            {
                buffer[shyhmb.dpdmfl(3)] = (byte)values[offset];
                buffer[shyhmb.dpdmfl(2)] = (byte)(values[offset] >> shyhmb.dpdmfl(4));
                swap = buffer[shyhmb.dpdmfl(2)];
                buffer[shyhmb.dpdmfl(2)] = buffer[shyhmb.dpdmfl(3)];
                buffer[shyhmb.dpdmfl(3)] = swap;
                values[offset] = (short)(buffer[shyhmb.dpdmfl(3)] & shyhmb.dpdmfl(27));
                values[offset] += (short)((buffer[shyhmb.dpdmfl(2)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(4));
                offset += shyhmb.dpdmfl(2);
            }
        }

        /// <summary>
        /// Forwards to iuduvt with the start index shyhmb.dpdmfl(3).
        /// </summary>
        public static void iuduvs(byte[] values, int count)
        {
            iuduvt(values, shyhmb.dpdmfl(3), count);
        }

        /// <summary>
        /// Forwards to iuduvw with the start index shyhmb.dpdmfl(3). iuduvp relies on this for the
        /// two halves of a double.
        /// </summary>
        public static void iuduvu(int[] values, int count)
        {
            iuduvw(values, shyhmb.dpdmfl(3), count);
        }

        /// <summary>
        /// Forwards to iuduvx with the start index shyhmb.dpdmfl(3).
        /// </summary>
        public static void iuduvv(long[] values, int count)
        {
            iuduvx(values, shyhmb.dpdmfl(3), count);
        }

        /// <summary>
        /// Runs the iuduvm steps on successive ints in place, reusing one scratch buffer for every
        /// element. As in iuduvr, offset advances in step with the counter, so count must stay
        /// within the indices that exist in values.
        /// </summary>
        public static void iuduvw(int[] values, int offset, int count)
        {
            byte swap;
            byte[] buffer = new byte[shyhmb.dpdmfl(10)];
            for (int i = shyhmb.dpdmfl(3); i < count; i += shyhmb.dpdmfl(2))
            {
                buffer[shyhmb.dpdmfl(3)] = (byte)values[offset];
                buffer[shyhmb.dpdmfl(2)] = (byte)(values[offset] >> shyhmb.dpdmfl(4));
                buffer[shyhmb.dpdmfl(9)] = (byte)(values[offset] >> shyhmb.dpdmfl(74));
                buffer[shyhmb.dpdmfl(20)] = (byte)(values[offset] >> shyhmb.dpdmfl(105));
                swap = buffer[shyhmb.dpdmfl(20)];
                buffer[shyhmb.dpdmfl(20)] = buffer[shyhmb.dpdmfl(3)];
                buffer[shyhmb.dpdmfl(3)] = swap;
                swap = buffer[shyhmb.dpdmfl(9)];
                buffer[shyhmb.dpdmfl(9)] = buffer[shyhmb.dpdmfl(2)];
                buffer[shyhmb.dpdmfl(2)] = swap;
                values[offset] = buffer[shyhmb.dpdmfl(3)] & shyhmb.dpdmfl(27);
                values[offset] += (buffer[shyhmb.dpdmfl(2)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(4);
                values[offset] += (buffer[shyhmb.dpdmfl(9)] & shyhmb.dpdmfl(27)) << shyhmb.dpdmfl(74);
                values[offset] += buffer[shyhmb.dpdmfl(20)] << shyhmb.dpdmfl(105);
                offset += shyhmb.dpdmfl(2);
            }
        }
    }
}
