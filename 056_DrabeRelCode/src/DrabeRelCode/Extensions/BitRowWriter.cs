/*
 * Fills a buffer of bit rows, rowCount rows high. Each row takes a stride in bytes: rowWidth plus
 * the value from shyhmb.dpdmfl(48), divided by the value from shyhmb.dpdmfl(4). WriteBit shifts
 * one bit at a time into currentByte and stores the byte when it fills. At the end of a row it
 * shifts a partial byte left to pad it and stores it. StartRow resets the bit position and points
 * byteIndex at the row's slot, and higher row numbers land earlier in the buffer. The constructor
 * starts the first row, and callers then write width bits for each row and call StartRow before
 * each new one.
 */
using System;
namespace DrabeRelCode.Extensions
{
    internal sealed class BitRowWriter
    {
        /// <summary>
        /// Bits written so far in the current row. Bits beyond width are ignored, and the row ends
        /// when this reaches width.
        /// </summary>
        private int bitPosition;
        /// <summary>
        /// Byte being built from incoming bits. Only its low byte is stored when it is cast.
        /// </summary>
        private int currentByte;
        private readonly byte[] buffer;
        private readonly int width;
        private readonly int height;
        /// <summary>
        /// Index in buffer where the byte being built will be stored.
        /// </summary>
        private int byteIndex;

        /// <summary>
        /// A dispatch loop, steered by the three keys, sets height, sizes buffer as stride times
        /// rowCount, and calls StartRow with the value from shyhmb.dpdmfl(3). StartRow reads width
        /// and height, so it relies on both being set. The only exit is the return inside case 5.
        /// </summary>
        public BitRowWriter(int rowWidth, int rowCount)
        {
            int size = 0;
            width = rowWidth;
            int keyA = 0;
            int keyB = 0;
            int keyC = 0;
            int label = 0;
            while (true)
            {
                switch (label)
                {
                    case 0:
                        keyA = IronPdf.Pdfium.NativeMethods.FS_RECTF.ixevms(110);
                        keyB = -3;
                        label = 1;
                        break;
                    case 1:
                        keyB ^= shyhmb.dpdmfl(2741);
                        label = 2;
                        break;
                    case 2:
                        keyC = shyhmb.dpdmfl(72);
                        label = 3;
                        break;
                    case 3:
                        keyC ^= shyhmb.dpdmfl(3922);
                        switch (keyC - 166)
                        {
                            case 0:
                                keyC = 8;
                                label = 3;
                                break;
                            case 1:
                                label = 5;
                                break;
                            case 2:
                                label = 6;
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
                        keyA ^= shyhmb.dpdmfl(2569);
                        label = 6;
                        break;
                    case 5:
                        switch (keyB)
                        {
                            case -173:
                                keyB = -8;
                                label = 1;
                                break;
                            case -172:
                                label = 0;
                                break;
                            case -171:
                                switch (keyA)
                                {
                                    case -172:
                                        label = 7;
                                        break;
                                    case -171:
                                        label = 8;
                                        break;
                                    case -170:
                                        label = 9;
                                        break;
                                    case -169:
                                        label = 10;
                                        break;
                                    case -168:
                                        label = 11;
                                        break;
                                    case -167:
                                        return;
                                    default:
                                        keyB = shyefy.bnvmus(89);
                                        label = 1;
                                        break;
                                }
                                break;
                            case -170:
                                label = 4;
                                break;
                            default:
                                keyC = shyhmb.dpdmfl(73);
                                label = 3;
                                break;
                        }
                        break;
                    case 6:
                        keyB = shyefy.bnvmus(86);
                        keyC = 7;
                        label = 3;
                        break;
                    case 7:
                        keyA = IronPdf.Pdfium.NativeMethods.FS_RECTF.ixevms(107);
                        label = 4;
                        break;
                    case 8:
                        height = rowCount;
                        keyA = -1;
                        label = 4;
                        break;
                    case 9:
                        buffer = new byte[size];
                        keyA = -16;
                        label = 4;
                        break;
                    case 10:
                        // Rounds rowWidth up to whole bytes per row and multiplies by rowCount. A
                        // zero row count gives an empty buffer.
                        size = (rowWidth + shyhmb.dpdmfl(48)) / shyhmb.dpdmfl(4) * rowCount;
                        keyA = -2;
                        label = 4;
                        break;
                    case 11:
                        // Places byteIndex at the first row's slot so that WriteBit can be called
                        // right after construction.
                        StartRow(shyhmb.dpdmfl(3));
                        keyA = -15;
                        label = 4;
                        break;
                }
            }
        }

        public void WriteBit(bool bit)
        {
            // Extra bits in a row are dropped silently rather than spilling into the next row.
            if (bitPosition >= width)
            {
                return;
            }
            if (bit)
            {
                // Shifts the earlier bits up and puts the new bit into the lowest position, so the
                // first bit written ends up as the most significant.
                currentByte = (currentByte << shyhmb.dpdmfl(2)) + shyhmb.dpdmfl(2);
            }
            else
            {
                currentByte = currentByte << shyhmb.dpdmfl(2);
            }
            bitPosition += shyhmb.dpdmfl(2);
            // A zero result from masking the position means a whole byte has just been completed.
            if ((bitPosition & shyhmb.dpdmfl(48)) == 0)
            {
                // The dispatch loop that follows advances byteIndex and resets currentByte. Its
                // return statement leaves WriteBit itself, so the end-of-row block below runs only
                // when this bit did not complete a byte.
                buffer[byteIndex] = (byte)currentByte;
                int keyA = 0;
                int keyB = 0;
                int keyC = 0;
                int label = 12;
                while (true)
                {
                    switch (label)
                    {
                        case 5:
                            keyA ^= shyhmb.dpdmfl(2649);
                            label = 9;
                            break;
                        case 6:
                            keyB ^= shyhmb.dpdmfl(2729);
                            label = 8;
                            break;
                        case 7:
                            keyC ^= shyhmb.dpdmfl(2729);
                            switch (keyC)
                            {
                                case 168:
                                    switch (keyB)
                                    {
                                        case -166:
                                            label = 10;
                                            break;
                                        case -165:
                                            label = 11;
                                            break;
                                        case -164:
                                            label = 12;
                                            break;
                                        case -163:
                                            label = 5;
                                            break;
                                        default:
                                            keyC = shyhmb.dpdmfl(52);
                                            label = 7;
                                            break;
                                    }
                                    break;
                                case 169:
                                    label = 9;
                                    break;
                                case 170:
                                    keyC = 14;
                                    label = 7;
                                    break;
                                case 171:
                                    label = 6;
                                    break;
                                default:
                                    label = 8;
                                    break;
                            }
                            break;
                        case 8:
                            keyC = shyhmb.dpdmfl(55);
                            label = 7;
                            break;
                        case 9:
                            keyB = shyefy.bnvmus(86);
                            keyC = 15;
                            label = 7;
                            break;
                        case 10:
                            switch (keyA)
                            {
                                case -169:
                                    // The next completed byte goes into the following slot of the
                                    // same row.
                                    byteIndex += shyhmb.dpdmfl(2);
                                    keyA = -11;
                                    label = 5;
                                    break;
                                case -168:
                                    keyA = shyefy.bnvmus(92);
                                    label = 5;
                                    break;
                                case -167:
                                    // Clears the byte so that bits from the finished byte do not
                                    // show up in the next one.
                                    currentByte = shyhmb.dpdmfl(3);
                                    keyA = -10;
                                    label = 5;
                                    break;
                                case -166:
                                    return;
                                default:
                                    keyB = shyefy.bnvmus(85);
                                    label = 6;
                                    break;
                            }
                            break;
                        case 11:
                            keyB = -1;
                            label = 6;
                            break;
                        case 12:
                            keyA = IronPdf.Pdfium.NativeMethods.FS_RECTF.ixevms(109);
                            keyB = -7;
                            label = 6;
                            break;
                    }
                }
            }
            // Handles a row whose width does not end on a byte boundary. The partial byte is
            // stored, and byteIndex is left for StartRow to set.
            if (bitPosition == width)
            {
                // Unused low positions in the last byte: the full width minus the bits already in
                // it.
                int padding = shyhmb.dpdmfl(4) - (bitPosition & shyhmb.dpdmfl(48));
                // Left-aligns the partial byte's bits so they sit where full-byte writes would
                // have put them.
                currentByte = currentByte << (padding & shyhmb.dpdmfl(100));
                buffer[byteIndex] = (byte)currentByte;
            }
        }

        /// <summary>
        /// Writes a set bit when value is below the threshold from shyhmb.dpdmfl(51), and a clear
        /// bit otherwise.
        /// </summary>
        public void WriteValue(int value)
        {
            WriteBit((value < shyhmb.dpdmfl(51)));
        }

        /// <summary>
        /// Resets the bit position and currentByte and computes the row's starting byte. The only
        /// exit is the return inside case 11.
        /// </summary>
        public void StartRow(int row)
        {
            bitPosition = shyhmb.dpdmfl(3);
            int keyA = 0;
            int keyB = 0;
            int keyC = 0;
            int label = 10;
            while (true)
            {
                switch (label)
                {
                    case 0:
                        keyA ^= shyhmb.dpdmfl(2649);
                        label = 7;
                        break;
                    case 1:
                        keyB ^= shyhmb.dpdmfl(2739);
                        label = 4;
                        break;
                    case 2:
                        keyC ^= shyhmb.dpdmfl(2729);
                        switch (keyC + 175)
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
                        keyC = shyefy.bnvmus(94);
                        label = 2;
                        break;
                    case 5:
                        switch (keyB - 164)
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
                        keyC = shyefy.bnvmus(90);
                        label = 2;
                        break;
                    case 7:
                        keyB = shyhmb.dpdmfl(85);
                        keyC = -16;
                        label = 2;
                        break;
                    case 8:
                        keyC = -9;
                        label = 2;
                        break;
                    case 10:
                        keyA = shyefy.bnvmus(86);
                        keyB = 13;
                        label = 1;
                        break;
                    case 11:
                        switch (keyA)
                        {
                            case -175:
                                keyA = -3;
                                label = 0;
                                break;
                            case -174:
                                currentByte = shyhmb.dpdmfl(3);
                                keyA = -1;
                                label = 0;
                                break;
                            case -173:
                                // Rows are counted from the end of the buffer. With stride S and
                                // height H, row r starts at S times (H minus the shyhmb.dpdmfl(2)
                                // value minus r), so row r+1 starts S bytes before row r. A row
                                // outside the height gives an index that throws on the next store.
                                byteIndex = (width + shyhmb.dpdmfl(48)) / shyhmb.dpdmfl(4) * (height - shyhmb.dpdmfl(2) - row);
                                keyA = -8;
                                label = 0;
                                break;
                            case -172:
                                return;
                            default:
                                keyB = 14;
                                label = 1;
                                break;
                        }
                        break;
                    case 12:
                        keyB = shyhmb.dpdmfl(55);
                        label = 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the live array, not a copy, so a write made after reading this property changes
        /// what the caller holds.
        /// </summary>
        public byte[] Buffer
        {
            get
            {
                return buffer;
            }
        }
    }
}
