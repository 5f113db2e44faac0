/*
 * Builds lookup tables for converting YCbCr codes to RGB with 16.16 fixed-point arithmetic. Init
 * fills a clamp table, scales each chroma and luma code by the reference black and white levels,
 * and stores each code's contribution to red, green and blue.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class YCbCrToRgb
    {
        private const int TableSize = 256;
        private const int Shift = 1 << 4;
        private const int OneHalf = 1 << 15;
        private byte[] clampTable;
        private int[] crRedTable;
        private int[] cbBlueTable;
        private int[] crGreenTable;
        private int[] cbGreenTable;
        private int[] yTable;

        public YCbCrToRgb()
        {
            clampTable = new byte[4 * TableSize];
            cbGreenTable = new int[TableSize];
            cbBlueTable = new int[TableSize];
            crRedTable = new int[TableSize];
            crGreenTable = new int[TableSize];
            yTable = new int[TableSize];
        }

        public void Init(float[] luma, float[] referenceBlackWhite)
        {
            // values below 0 clamp to 0, values above 255 clamp to 255
            Array.Clear(clampTable, 0, TableSize);
            for (int i = 0; i < TableSize; i++)
            {
                // Indexing at value + TableSize gives the clamped byte: -256..-1 map to 0, 0..255
                // map to themselves, and 256..767 map to 255.
                clampTable[TableSize + i] = (byte)i;
            }

            for (int i = 2 * TableSize; i < 4 * TableSize; i++)
            {
                clampTable[i] = 255;
            }

            float lumaRed = luma[0];
            float lumaGreen = luma[1];
            float lumaBlue = luma[2];

            float f1 = 2.0f - 2.0f * lumaRed;
            // Fix gives 16.16 fixed point, and d2 and d4 are the negative green weights for Cr and
            // Cb.
            int d1 = Fix(f1);
            float f3 = 2.0f - 2.0f * lumaBlue;
            int d3 = Fix(f3);
            int d2 = -Fix(lumaRed * f1 / lumaGreen);
            int d4 = -Fix(lumaBlue * f3 / lumaGreen);

            for (int i = 0, x = -128; i < TableSize; i++, x++)
            {
                int cr = CodeToValue(x, referenceBlackWhite[4] - 128.0f, referenceBlackWhite[5] - 128.0f, 127.0f);
                int cb = CodeToValue(x, referenceBlackWhite[2] - 128.0f, referenceBlackWhite[3] - 128.0f, 127.0f);

                // Addition binds tighter than the shift, so OneHalf rounds the value before the
                // 16-bit shift.
                crRedTable[i] = d1 * cr + OneHalf >> Shift;
                cbBlueTable[i] = d3 * cb + OneHalf >> Shift;
                // The green entries stay unshifted, and only the Cb entry carries OneHalf, so
                // adding the two and shifting by Shift rounds once.
                crGreenTable[i] = d2 * cr;
                cbGreenTable[i] = d4 * cb + OneHalf;
                yTable[i] = CodeToValue(x + 128, referenceBlackWhite[0], referenceBlackWhite[1], 255.0f);
            }
        }

        private static int Fix(float value)
        {
            return (int)(value * 65536.0f + 0.5);
        }

        private static int CodeToValue(int code, float black, float white, float scale)
        {
            // When white minus black truncates to zero, the divisor becomes 1; with black 0, white
            // 255 and scale 255, code 128 gives 128.
            return (int)((code - (int)black) * scale / ((int)(white - black) != 0 ? white - black : 1.0f));
        }

        private static int Clamp(int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }

        private static int Min(int first, int second)
        {
            return first <= second ? first : second;
        }
    }
}
