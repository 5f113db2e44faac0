/*
 * Packs bit fields of varying width, most significant bit first, into a byte array that the caller
 * supplies. WriteBits shifts each field into a running accumulator. It stores the accumulator at
 * output[byteCount] and moves byteCount forward once bitCount reaches the full width, which is the
 * value from shyhmb.dpdmfl(4). A field wider than the room left is split: its leading bits are
 * written by a recursive call, and then the loop writes the rest. WriteCode reads a value and
 * length pair from a flat table and passes both to WriteBits. accumulator, bitCount and byteCount
 * carry over between calls, so Finish belongs after the last write.
 */
using System;
namespace DrabeRelCode.Extensions
{
    internal sealed class BitPacker
    {
        /// <summary>
        /// WriteBits indexes this array with count and ANDs value with the element before shifting
        /// it in, so every count passed in must be a valid index into it.
        /// </summary>
        private static readonly uint[] Masks;
        /// <summary>
        /// Number of bits now held in accumulator for the byte being built. It is compared against
        /// the full width to decide when to store a byte.
        /// </summary>
        private uint bitCount;
        /// <summary>
        /// Bits collect here, shifted left as each field arrives. Casting it to byte when storing
        /// keeps only its low eight bits, so the high bits that have already been stored do not
        /// matter.
        /// </summary>
        private uint accumulator;
        /// <summary>
        /// Index of the next byte to store. Finish also returns it as the count of bytes produced.
        /// </summary>
        private int byteCount;
        /// <summary>
        /// Holds the same array object the caller passed in, so every stored byte is visible to the
        /// caller at once.
        /// </summary>
        private readonly byte[] output;

        /// <summary>
        /// Copies the array reference only, so reassigning the caller's variable later has no
        /// effect here. Nothing checks the size: writing past the end of target throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal BitPacker(ref byte[] target)
        {
            output = target;
        }

        /// <summary>
        /// Flush runs first so that a partly built final byte is stored and counted in the returned
        /// total.
        /// </summary>
        internal int Finish()
        {
            Flush();
            return byteCount;
        }

        /// <summary>
        /// Does nothing unless bitCount exceeds the value from shyhmb.dpdmfl(3). Otherwise it
        /// writes that same value over exactly the bits still missing, so WriteBits completes the
        /// current byte and stores it.
        /// </summary>
        internal void Flush()
        {
            if (bitCount > (uint)shyhmb.dpdmfl(3))
            {
                // Room left in the current byte: the full width minus the bits already held.
                uint remaining = (uint)shyhmb.dpdmfl(4) - bitCount;
                WriteBits((uint)shyhmb.dpdmfl(3), remaining);
            }
        }

        /// <summary>
        /// A loop driven by label. keyA, keyB and keyC are recomputed from shyhmb.dpdmfl values and
        /// pick the next case to run. The method leaves only through the return statements inside
        /// case 12.
        /// </summary>
        internal void WriteBits(uint value, uint count)
        {
            uint shifted = 0;
            uint remaining = 0;
            int keyA = 0;
            int keyB = 0;
            int keyC = 0;
            int label = 0;
            while (true)
            {
                switch (label)
                {
                    case 0:
                        // If the field fits in the room left, it goes straight into the
                        // accumulator at case 11. Otherwise the split path starts at case 1.
                        if (count + bitCount <= (uint)shyhmb.dpdmfl(4))
                        {
                            label = 11;
                        }
                        else
                        {
                            label = 1;
                        }
                        break;
                    case 1:
                        // Room left before the current byte is full. This is how many leading bits
                        // of value the recursive call will take.
                        remaining = (uint)shyhmb.dpdmfl(4) - bitCount;
                        label = 6;
                        break;
                    case 2:
                        keyB ^= shyhmb.dpdmfl(2739);
                        label = 5;
                        break;
                    case 3:
                        keyC ^= shyhmb.dpdmfl(2734);
                        switch (keyC - 167)
                        {
                            case 0:
                                label = 6;
                                break;
                            case 1:
                                label = 7;
                                break;
                            case 2:
                                label = 8;
                                break;
                            case 3:
                                label = 2;
                                break;
                            default:
                                label = 5;
                                break;
                        }
                        break;
                    case 5:
                        keyC = shyhmb.dpdmfl(85);
                        label = 3;
                        break;
                    case 6:
                        keyB = shyhmb.dpdmfl(73);
                        keyC = 13;
                        label = 3;
                        break;
                    case 7:
                        switch (keyB)
                        {
                            case 171:
                                keyB = shyhmb.dpdmfl(2);
                                label = 2;
                                break;
                            case 172:
                                // Number of trailing bits that do not fit. They stay for the loop
                                // to write after the byte is finished.
                                shifted = count - remaining;
                                keyB = 4;
                                label = 2;
                                break;
                            case 173:
                                // The field shrinks to just its trailing bits. Going back to label
                                // 0 checks the fit again, so a field wider than one byte is split
                                // once more.
                                count = shifted;
                                keyB = 5;
                                label = 2;
                                break;
                            case 174:
                                // Shifting value right by the count of trailing bits exposes its
                                // leading bits, and writing them with width remaining fills the
                                // current byte exactly. The shift amount is ANDed with the value
                                // from shyhmb.dpdmfl(100).
                                WriteBits(value >> ((int)shifted & shyhmb.dpdmfl(100)), remaining);
                                keyB = 7;
                                label = 2;
                                break;
                            case 175:
                                label = 0;
                                break;
                            default:
                                keyC = 0;
                                label = 3;
                                break;
                        }
                        break;
                    case 8:
                        keyC = 14;
                        label = 3;
                        break;
                    case 11:
                        // Makes room for count new bits by shifting left, then adds value after
                        // masking it with Masks[count]. Bits of value above the masked part never
                        // reach the accumulator.
                        accumulator = (accumulator << ((int)count & shyhmb.dpdmfl(100))) + (value & Masks[(int)count]);
                        label = 13;
                        break;
                    case 12:
                        keyA ^= shyhmb.dpdmfl(2649);
                        switch (keyA)
                        {
                            case 172:
                                keyA = shyhmb.dpdmfl(3);
                                label = 12;
                                break;
                            case 173:
                                // Stores the low byte of the accumulator at the current index.
                                // That slot is written again on later calls while the byte is
                                // still filling.
                                output[byteCount] = (byte)accumulator;
                                keyA = 3;
                                label = 12;
                                break;
                            case 174:
                                // Keeps bitCount in step with the bits just added.
                                bitCount += count;
                                keyA = 28;
                                label = 12;
                                break;
                            case 175:
                                bitCount = (uint)shyhmb.dpdmfl(3);
                                keyA = 29;
                                label = 12;
                                break;
                            case 176:
                                // A byte that is not yet full ends the call here, without moving
                                // byteCount.
                                if ((int)bitCount == shyhmb.dpdmfl(4))
                                {
                                    keyA = 1;
                                    label = 12;
                                }
                                else
                                {
                                    return;
                                }
                                break;
                            case 177:
                                // Moves to the next output slot after a byte is complete.
                                byteCount += shyhmb.dpdmfl(2);
                                return;
                            default:
                                label = 13;
                                break;
                        }
                        break;
                    case 13:
                        keyA = shyhmb.dpdmfl(9);
                        label = 12;
                        break;
                }
            }
        }

        /// <summary>
        /// Writes one fixed entry, at the index from shyhmb.dpdmfl(31), from the table
        /// shygti.rgqjop.
        /// </summary>
        [System.Obsolete]
        internal void WriteDefaultCode()
        {
            WriteCode(shygti.rgqjop, (uint)shyhmb.dpdmfl(31));
        }

        /// <summary>
        /// The table is flat. Each entry takes a stride given by shyhmb.dpdmfl(9): the code value
        /// is at index times stride, and its bit length is at an offset from shyhmb.dpdmfl(2)
        /// within the entry. An index whose entry goes past the end of the table throws.
        /// </summary>
        internal void WriteCode(uint[] table, uint index)
        {
            uint codeLength = 0;
            // The code value is read before the loop starts. The length is read inside the loop.
            uint codeValue = table[(int)index * shyhmb.dpdmfl(9)];
            int keyA = 0;
            int keyB = 0;
            int keyC = 0;
            int label = 10;
            while (true)
            {
                switch (label)
                {
                    case 0:
                        keyA ^= shyhmb.dpdmfl(2729);
                        label = 7;
                        break;
                    case 1:
                        keyB ^= shyhmb.dpdmfl(2649);
                        label = 4;
                        break;
                    case 2:
                        keyC ^= shyhmb.dpdmfl(2733);
                        switch (keyC - 167)
                        {
                            case 0:
                                label = 5;
                                break;
                            case 1:
                                label = 7;
                                break;
                            case 2:
                                label = 8;
                                break;
                            case 3:
                                label = 1;
                                break;
                            default:
                                label = 4;
                                break;
                        }
                        break;
                    case 4:
                        keyC = shyhmb.dpdmfl(2);
                        label = 2;
                        break;
                    case 5:
                        switch (keyB - 165)
                        {
                            case 0:
                                label = 10;
                                break;
                            case 1:
                                label = 11;
                                break;
                            case 2:
                                label = 12;
                                break;
                            case 3:
                                label = 0;
                                break;
                            default:
                                label = 6;
                                break;
                        }
                        break;
                    case 6:
                        keyC = 14;
                        label = 2;
                        break;
                    case 7:
                        keyB = shyhmb.dpdmfl(15);
                        keyC = 12;
                        label = 2;
                        break;
                    case 8:
                        keyC = 15;
                        label = 2;
                        break;
                    case 10:
                        keyA = shygjh.advfwf(104);
                        keyB = 4;
                        label = 1;
                        break;
                    case 11:
                        switch (keyA)
                        {
                            case -170:
                                // Bit length of the code, read from the same entry as the value.
                                codeLength = table[(int)index * shyhmb.dpdmfl(9) + shyhmb.dpdmfl(2)];
                                keyA = -13;
                                label = 0;
                                break;
                            case -169:
                                // The length decides how many of the value's bits are packed, so
                                // an entry with a zero length adds nothing.
                                WriteBits(codeValue, codeLength);
                                keyA = -3;
                                label = 0;
                                break;
                            case -168:
                                keyA = IronPdf.Pdfium.NativeMethods.FS_RECTF.ixevms(107);
                                label = 0;
                                break;
                            case -167:
                                return;
                            default:
                                keyB = 9;
                                label = 1;
                                break;
                        }
                        break;
                    case 12:
                        keyB = 11;
                        label = 1;
                        break;
                }
            }
        }
    }
}
