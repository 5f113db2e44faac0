/*
 * Converts a three-component input with a lightness value into white-point-scaled x, y and z, and
 * then into clamped integer red, green and blue. kniiqb must run first. It stores the profile and
 * the white point, and it fills three lookup tables. kniiqc reads the white point, and kniiqd
 * reads the profile matrix, the channel limits, the steps and the tables. The two conversion
 * methods are separate, so a caller feeds the x, y, z output of kniiqc into kniiqd.
 */
using System;
namespace DrabeRelCode.Extensions
{
    internal sealed class upnmyc
    {
        public const int uloupz = 1500;
        private int tableSize;
        private float firstStep;
        private float secondStep;
        private float thirdStep;
        private float whiteX;
        private float whiteY;
        private float whiteZ;
        private upnmyd settings;
        /// <summary>
        /// Each table is sized by a separate lookup from tableSize, and kniiqd indexes it up to
        /// tableSize itself.
        /// </summary>
        private float[] firstTable = new float[upnrho.qvqupb(2833)];
        private float[] secondTable = new float[upnrho.qvqupb(2833)];
        private float[] thirdTable = new float[upnrho.qvqupb(2833)];
        /// <summary>
        /// Each table entry i holds the channel scale times (i / tableSize) raised to the
        /// reciprocal of that channel's exponent. An entry at i = tableSize, when written, equals
        /// the channel scale because the ratio is 1.
        /// </summary>
        public void kniiqb(upnmyd profile, float[] whitePoint)
        {
            double num;
            tableSize = upnrho.qvqupb(2832);
            settings = profile;
            num = (double)upnrho.qvqupe(4) / settings.kbtini;
            // Each step maps a span of one channel's input range onto one table slot.
            firstStep = (settings.kbtimz - settings.kbtinf) / (float)tableSize;
            for (int i = upnrho.qvqupb(3); i <= tableSize; i += upnrho.qvqupb(2))
            {
                firstTable[i] = settings.kbtinc * (float)Math.Pow((double)i / (double)tableSize, num);
            }
            num = (double)upnrho.qvqupe(4) / settings.kbtinj;
            // This step and the third are both taken from the first channel's range, and kniiqd
            // divides by them for the other channels too.
            secondStep = (settings.kbtimz - settings.kbtinf) / (float)tableSize;
            for (int j = upnrho.qvqupb(3); j <= tableSize; j += upnrho.qvqupb(2))
            {
                secondTable[j] = settings.kbtind * (float)Math.Pow((double)j / (double)tableSize, num);
            }
            num = (double)upnrho.qvqupe(4) / settings.kbtink;
            thirdStep = (settings.kbtimz - settings.kbtinf) / (float)tableSize;
            for (int k = upnrho.qvqupb(3); k <= tableSize; k += upnrho.qvqupb(2))
            {
                thirdTable[k] = settings.kbtine * (float)Math.Pow((double)k / (double)tableSize, num);
            }
            whiteX = whitePoint[upnrho.qvqupb(3)];
            whiteY = whitePoint[upnrho.qvqupb(2)];
            whiteZ = whitePoint[upnrho.qvqupb(9)];
        }

        public void kniiqc(int lightness, int firstAxis, int secondAxis, out float x, out float y, out float z)
        {
            // Both axes below branch the same way: under a threshold the value is linear, and
            // above it the value is cubed. Each result is then scaled by the matching white-point
            // component.
            float num = (float)lightness * upnrho.qvqupd(11) / upnrho.qvqupd(0);
            float fy;
            if (num < upnrho.qvqupd(38))
            {
                y = num * whiteY / upnrho.qvqupd(39);
                fy = upnrho.qvqupd(40) * (y / whiteY) + upnrho.qvqupd(41);
            }
            else
            {
                fy = (num + upnrho.qvqupd(42)) / upnrho.qvqupd(43);
                y = whiteY * fy * fy * fy;
            }
            // firstAxis adds to fy for x, while secondAxis subtracts from fy for z.
            float f = firstAxis / upnrho.qvqupd(44) + fy;
            if (f < upnrho.qvqupd(45))
            {
                x = whiteX * (f - upnrho.qvqupd(46)) / upnrho.qvqupd(40);
            }
            else
            {
                x = whiteX * f * f * f;
            }
            f = fy - secondAxis / upnrho.qvqupd(47);
            if (f < upnrho.qvqupd(45))
            {
                z = whiteZ * (f - upnrho.qvqupd(46)) / upnrho.qvqupd(40);
            }
            else
            {
                z = whiteZ * f * f * f;
            }
        }

        public void kniiqd(float x, float y, float z, out int red, out int green, out int blue)
        {
            // Each output is one row of the profile's 3x3 matrix times the x, y, z vector.
            float a = settings.kbtimy[upnrho.qvqupb(3)][upnrho.qvqupb(3)] * x + settings.kbtimy[upnrho.qvqupb(3)][upnrho.qvqupb(2)] * y + settings.kbtimy[upnrho.qvqupb(3)][upnrho.qvqupb(9)] * z;
            float b = settings.kbtimy[upnrho.qvqupb(2)][upnrho.qvqupb(3)] * x + settings.kbtimy[upnrho.qvqupb(2)][upnrho.qvqupb(2)] * y + settings.kbtimy[upnrho.qvqupb(2)][upnrho.qvqupb(9)] * z;
            float c = settings.kbtimy[upnrho.qvqupb(9)][upnrho.qvqupb(3)] * x + settings.kbtimy[upnrho.qvqupb(9)][upnrho.qvqupb(2)] * y + settings.kbtimy[upnrho.qvqupb(9)][upnrho.qvqupb(9)] * z;
            // Clamping to each channel's minimum keeps the index below non-negative while the step
            // is positive.
            a = Math.Max(a, settings.kbtinf);
            b = Math.Max(b, settings.kbting);
            c = Math.Max(c, settings.kbtinh);
            a = Math.Min(a, settings.kbtimz);
            b = Math.Min(b, settings.kbtina);
            c = Math.Min(c, settings.kbtinb);
            int index = (int)((a - settings.kbtinf) / firstStep);
            // Only the top is capped here, because input equal to the range maximum can reach
            // tableSize, or exceed it through float rounding.
            index = Math.Min(tableSize, index);
            red = RoundToInt(firstTable[index]);
            index = (int)((b - settings.kbting) / secondStep);
            index = Math.Min(tableSize, index);
            green = RoundToInt(secondTable[index]);
            index = (int)((c - settings.kbtinh) / thirdStep);
            index = Math.Min(tableSize, index);
            blue = RoundToInt(thirdTable[index]);
            // The table values are scaled by these same maxima, so this cap catches rounding that
            // goes past them.
            red = Math.Min(red, settings.kbtinc);
            green = Math.Min(green, settings.kbtind);
            blue = Math.Min(blue, settings.kbtine);
        }

        private static int RoundToInt(float value)
        {
            // The value moves by a constant away from zero before the cast truncates, so positive
            // and negative values round symmetrically.
            return (int)(value > upnrho.qvqupd(10) ? (value + upnrho.qvqupe(16)) : (value - upnrho.qvqupe(16)));
        }
    }
}
