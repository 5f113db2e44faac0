/*
 * Reads bits at random positions from a byte array, starting at startOffset. Seek turns a bit
 * index into a byte position, given by the index shifted right by shyhmb.dpdmfl(20) and added to
 * startOffset. It also sets how many bits are left in that byte and loads the byte. PeekBits
 * returns the loaded byte shifted left past the bits already consumed, together with the number of
 * bits left. Skip consumes bits within the byte and calls NextByte when the byte runs out. ReadBit
 * seeks to its index on every call, so reads do not depend on earlier ones, and it tests the index
 * against limit first.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class BitReader
    {
        /// <summary>
        /// Unread bits left in currentByte. Full width is the value from shyhmb.dpdmfl(4), and
        /// PeekBits and NextByte both rely on that.
        /// </summary>
        private uint bitsLeft;
        /// <summary>
        /// Upper bound on bit indices, in the same units as the index ReadBit receives, not a byte
        /// position.
        /// </summary>
        private readonly uint limit;
        private byte currentByte;
        /// <summary>
        /// Byte position that bit index zero maps to. Every Seek adds its byte offset to this
        /// value.
        /// </summary>
        private readonly uint startOffset;
        private uint position;
        private readonly byte[] data;

        /// <summary>
        /// A dispatch loop, steered by keyA, keyB and keyC, stores offset, end and the starting bit
        /// count and loads the first byte. The only exit is the return inside case 6.
        /// </summary>
        internal BitReader(byte[] source, uint offset, uint end)
        {
            data = source;
            int keyA = 0;
            int keyB = 0;
            int keyC = 0;
            int label = 0;
            while (true)
            {
                switch (label)
                {
                    case 0:
                        keyA = IronPdf.Pdfium.NativeMethods.FS_RECTF.ixevms(115);
                        keyB = shyefy.bnvmus(100);
                        label = 1;
                        break;
                    case 1:
                        keyB ^= shyhmb.dpdmfl(2739);
                        label = 2;
                        break;
                    case 2:
                        keyC = shygjh.advfwf(104);
                        label = 3;
                        break;
                    case 3:
                        keyC ^= shyhmb.dpdmfl(2569);
                        switch (keyC + 167)
                        {
                            case 0:
                                label = 5;
                                break;
                            case 1:
                                label = 6;
                                break;
                            case 2:
                                label = 7;
                                break;
                            case 3:
                                label = 1;
                                break;
                            default:
                                label = 2;
                                break;
                        }
                        break;
                    case 4:
                        keyA ^= shyhmb.dpdmfl(2649);
                        label = 5;
                        break;
                    case 5:
                        keyB = IronPdf.Pdfium.NativeMethods.FS_RECTF.ixevms(112);
                        keyC = shyefy.bnvmus(92);
                        label = 3;
                        break;
                    case 6:
                        switch (keyB)
                        {
                            case -168:
                                keyB = -14;
                                label = 1;
                                break;
                            case -167:
                                switch (keyA)
                                {
                                    case -164:
                                        label = 8;
                                        break;
                                    case -163:
                                        label = 9;
                                        break;
                                    case -162:
                                        label = 10;
                                        break;
                                    case -161:
                                        label = 11;
                                        break;
                                    case -160:
                                        label = 12;
                                        break;
                                    case -159:
                                        label = 13;
                                        break;
                                    case -158:
                                        return;
                                    default:
                                        keyB = -16;
                                        label = 1;
                                        break;
                                }
                                break;
                            case -166:
                                label = 0;
                                break;
                            case -165:
                                label = 4;
                                break;
                            default:
                                keyC = -15;
                                label = 3;
                                break;
                        }
                        break;
                    case 7:
                        keyC = -13;
                        label = 3;
                        break;
                    case 8:
                        startOffset = offset;
                        keyA = -13;
                        label = 4;
                        break;
                    case 9:
                        bitsLeft = (uint)shyhmb.dpdmfl(4);
                        keyA = -50;
                        label = 4;
                        break;
                    case 10:
                        // Indexes source with position, so source must contain that index or the
                        // constructor throws.
                        currentByte = source[(int)position];
                        keyA = -15;
                        label = 4;
                        break;
                    case 11:
                        limit = end;
                        keyA = -52;
                        label = 4;
                        break;
                    case 12:
                        position = offset;
                        keyA = -14;
                        label = 4;
                        break;
                    case 13:
                        keyA = shygvq.yusugy(164);
                        label = 4;
                        break;
                }
            }
        }

        /// <summary>
        /// Indices at or past limit give a fixed result, the comparison of the shyhmb.dpdmfl(3)
        /// value with zero, and the data is not read. Any other index seeks, then tests the peeked
        /// byte against the mask from shyhmb.dpdmfl(51).
        /// </summary>
        internal bool ReadBit(uint index)
        {
            if (index >= limit)
            {
                return shyhmb.dpdmfl(3) != 0;
            }
            Seek(index);
            uint bits;
            return (PeekBits(out bits) & shyhmb.dpdmfl(51)) > shyhmb.dpdmfl(3);
        }

        internal void NextByte()
        {
            // Advances the byte position and reloads. Reaching past the end of data throws
            // IndexOutOfRangeException.
            position = position + (uint)shyhmb.dpdmfl(2);
            currentByte = data[(int)position];
            // A freshly loaded byte starts with none of its bits consumed.
            bitsLeft = (uint)shyhmb.dpdmfl(4);
        }

        internal byte PeekBits(out uint bits)
        {
            // With nothing consumed, the byte is returned unshifted.
            if ((int)bitsLeft == shyhmb.dpdmfl(4))
            {
                bits = (uint)shyhmb.dpdmfl(4);
                return currentByte;
            }
            bits = bitsLeft;
            // Shifts left by the number of bits already consumed, so the next unread bit becomes
            // the top bit of the returned byte.
            return (byte)(currentByte << (shyhmb.dpdmfl(4) - (int)bitsLeft & shyhmb.dpdmfl(100)));
        }

        internal void Seek(uint offset)
        {
            // The high part of the bit index picks the byte. The low part, used further down,
            // picks the bit within it.
            position = startOffset + (offset >> shyhmb.dpdmfl(20));
            int keyA = 0;
            int keyB = 0;
            int keyC = 0;
            int label = 11;
            while (true)
            {
                switch (label)
                {
                    case 0:
                        keyA ^= shyhmb.dpdmfl(2734);
                        label = 8;
                        break;
                    case 1:
                        keyB ^= shyhmb.dpdmfl(3926);
                        label = 4;
                        break;
                    case 2:
                        keyC ^= shyhmb.dpdmfl(2734);
                        switch (keyC - 175)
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
                        keyC = shyhmb.dpdmfl(4);
                        label = 2;
                        break;
                    case 5:
                        switch (keyB - 175)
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
                        keyC = 22;
                        label = 2;
                        break;
                    case 7:
                        keyC = 23;
                        label = 2;
                        break;
                    case 8:
                        keyB = shyhmb.dpdmfl(36);
                        keyC = 21;
                        label = 2;
                        break;
                    case 10:
                        keyB = 0;
                        label = 1;
                        break;
                    case 11:
                        keyA = shyefy.bnvmus(86);
                        keyB = 29;
                        label = 1;
                        break;
                    case 12:
                        switch (keyA)
                        {
                            case -169:
                                keyA = -16;
                                label = 0;
                                break;
                            case -168:
                                // Takes the in-byte bit offset, the bit index masked with the
                                // value from shyhmb.dpdmfl(48), away from the full width to leave
                                // the count of bits still unread.
                                bitsLeft = (uint)shyhmb.dpdmfl(4) - (offset & (uint)shyhmb.dpdmfl(48));
                                keyA = -3;
                                label = 0;
                                break;
                            case -167:
                                // Reloads the byte at the new position, so PeekBits sees the byte
                                // that was sought.
                                currentByte = data[(int)position];
                                keyA = shyefy.bnvmus(89);
                                label = 0;
                                break;
                            case -166:
                                return;
                            default:
                                keyB = 31;
                                label = 1;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Never moves past one byte. A count equal to bitsLeft moves to the next byte through
        /// NextByte, and a smaller count only reduces bitsLeft; for example, with bitsLeft 5,
        /// Skip(3) leaves 2.
        /// </summary>
        internal void Skip(uint count)
        {
            if (count == bitsLeft)
            {
                NextByte();
                return;
            }
            bitsLeft -= count;
        }
    }
}
