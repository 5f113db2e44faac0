/*
 * Converts three-component pixel data into packed colour values and keeps related colour
 * parameters. ujsyll walks a block row by row, calls molbit on the converter's rguczf member with
 * the three component bytes at the current indices, and packs the results with ujsyjg. shydcj has
 * a molbit of that shape, which reads tables that its molbis must fill first. shydck turns a
 * lightness and two further values into x, y, z scaled by stored white values. shydcl only holds
 * three curves with their scales, counts and factors.
 */
namespace DrabeRelCode.Extensions
{
    using System;

    internal sealed partial class shydci
    {
        public delegate bool wueehw(shydci converter, int[] output, int outputIndex, int count, int stride);
        public delegate void wueehu(shydci converter, int[] output, int outputIndex, int outputSkip, int columnCounter, int unusedCount, int width, int rows, byte[] input, int inputIndex, int inputSkip);
        /// <summary>
        /// ujsyll below has exactly this signature, so it can be stored in and called through a
        /// wueehv.
        /// </summary>
        public delegate void wueehv(shydci converter, int[] output, int outputIndex, int outputSkip, int columnCounter, int unusedCount, int width, int rows, byte[] input, int yIndex, int cbIndex, int crIndex, int unusedIndex, int inputSkip);

        /// <summary>
        /// The Y, Cb and Cr indices advance in step over separate positions of one input array, and
        /// one packed value is written per pixel; unusedCount and unusedIndex are accepted only to
        /// match the delegate.
        /// </summary>
        private static void ujsyll(shydci converter, int[] output, int outputIndex, int outputSkip, int columnCounter, int unusedCount, int width, int rows, byte[] input, int yIndex, int cbIndex, int crIndex, int unusedIndex, int inputSkip)
        {
            while (true)
            {
                // The count is read before it is decremented, so the loop ends on the old value
                // and the final decrement is never used.
                int remainingRows = rows;
                rows = remainingRows - shyhmb.dpdmfl(2);
                if (remainingRows <= shyhmb.dpdmfl(3))
                {
                    return;
                }

                columnCounter = width;
                // A do-while runs the body before testing, and it stops only when the counter
                // equals zero exactly, so width must reach zero by repeated subtraction.
                do
                {
                    int red, green, blue;
                    converter.rguczf.molbit(input[yIndex], input[cbIndex], input[crIndex], out red, out green, out blue);
                    output[outputIndex] = ujsyjg(red, green, blue);
                    outputIndex += shyhmb.dpdmfl(2);
                    yIndex += shyhmb.dpdmfl(2);
                    cbIndex += shyhmb.dpdmfl(2);
                    crIndex += shyhmb.dpdmfl(2);
                }
                while ((columnCounter = columnCounter - shyhmb.dpdmfl(2)) != 0);

                // All three input indices take the same inputSkip, so the component planes must
                // share one row stride; outputSkip moves the output past any padding at the end of
                // a row.
                yIndex += inputSkip;
                cbIndex += inputSkip;
                crIndex += inputSkip;
                outputIndex += outputSkip;
            }
        }
    }

    /// <summary>
    /// Converts one Y, Cb, Cr triple to red, green and blue with integer lookup tables, so no
    /// floating-point work is done per pixel.
    /// </summary>
    internal sealed class shydcj
    {
        private const int TableSize = 256;
        private const int ScaleBits = 16;
        private const int HalfScale = 32768;

        /// <summary>
        /// Sized apart from the per-component tables; molbit indexes it at a fixed offset plus a
        /// signed sum, so sums below or above the copied block still land inside the array.
        /// </summary>
        private byte[] rangeLimit;
        private int[] crToRed;
        private int[] cbToBlue;
        private int[] crToGreen;
        private int[] cbToGreen;
        private int[] luminance;

        public shydcj()
        {
            rangeLimit = new byte[shyhmb.dpdmfl(54)];
            cbToBlue = new int[shyhmb.dpdmfl(17)];
            crToGreen = new int[shyhmb.dpdmfl(17)];
            cbToGreen = new int[shyhmb.dpdmfl(17)];
            luminance = new int[shyhmb.dpdmfl(17)];
            crToRed = new int[shyhmb.dpdmfl(17)];
        }

        /// <summary>
        /// Must run before molbit, which reads only the tables filled here; coefficients supplies
        /// three weights and ranges supplies the input ranges for each component.
        /// </summary>
        public void molbis(float[] coefficients, float[] ranges)
        {
            // The block before the offset is cleared, and the block at the offset maps each index
            // to itself, so molbit's offset-plus-sum lookup returns the sum while it stays inside
            // that block.
            Array.Clear(rangeLimit, shyhmb.dpdmfl(3), shyhmb.dpdmfl(17));
            for (int k = shyhmb.dpdmfl(3); k < shyhmb.dpdmfl(17); k += shyhmb.dpdmfl(2))
            {
                rangeLimit[shyhmb.dpdmfl(17) + k] = (byte)k;
            }

            // The block after the copied one is filled with one constant, which is returned for
            // any sum past the copied block.
            int start = shyhmb.dpdmfl(53);
            int end = start + shyhmb.dpdmfl(53);
            for (int l = start; l < end; l += shyhmb.dpdmfl(2))
            {
                rangeLimit[l] = (byte)shyhmb.dpdmfl(27);
            }

            float redWeight = coefficients[shyhmb.dpdmfl(3)];
            float greenWeight = coefficients[shyhmb.dpdmfl(2)];
            float blueWeight = coefficients[shyhmb.dpdmfl(9)];
            // The Cr and Cb scales come from the red and blue weights, and each green factor
            // divides by the green weight and is negated, so green is pulled down as Cr or Cb goes
            // up.
            float crScale = shyhmb.dpdmfn(9) - shyhmb.dpdmfn(9) * redWeight;
            float cbScale = shyhmb.dpdmfn(9) - shyhmb.dpdmfn(9) * blueWeight;
            int crRedFactor = ToFixedPoint(crScale);
            int crGreenFactor = -ToFixedPoint(redWeight * crScale / greenWeight);
            int cbBlueFactor = ToFixedPoint(cbScale);
            int cbGreenFactor = -ToFixedPoint(blueWeight * cbScale / greenWeight);

            int index = shyhmb.dpdmfl(3);
            int value = shyhmb.dpdmfl(2587);
            while (index < shyhmb.dpdmfl(17))
            {
                // Each table entry rescales its input value from the given low-to-high range
                // before the fixed-point factor is applied.
                int cr = ScaleToRange(value, ranges[shyhmb.dpdmfl(10)] - shyhmb.dpdmfn(23), ranges[shyhmb.dpdmfl(29)] - shyhmb.dpdmfn(23), shyhmb.dpdmfn(36));
                int cb = ScaleToRange(value, ranges[shyhmb.dpdmfl(9)] - shyhmb.dpdmfn(23), ranges[shyhmb.dpdmfl(20)] - shyhmb.dpdmfn(23), shyhmb.dpdmfn(36));
                // Red and blue are rounded and shifted here, but the two green terms stay
                // unshifted and only the Cb term carries the rounding constant, so molbit adds
                // them and shifts once.
                crToRed[index] = crRedFactor * cr + shyhmb.dpdmfl(78) >> shyhmb.dpdmfl(74);
                cbToBlue[index] = cbBlueFactor * cb + shyhmb.dpdmfl(78) >> shyhmb.dpdmfl(74);
                crToGreen[index] = crGreenFactor * cr;
                cbToGreen[index] = cbGreenFactor * cb + shyhmb.dpdmfl(78);
                luminance[index] = ScaleToRange(value + shyhmb.dpdmfl(51), ranges[shyhmb.dpdmfl(3)], ranges[shyhmb.dpdmfl(2)], shyhmb.dpdmfn(0));
                index += shyhmb.dpdmfl(2);
                value += shyhmb.dpdmfl(2);
            }
        }

        /// <summary>
        /// Clamping keeps every table index inside the tables built by molbis, so input outside
        /// that range saturates instead of throwing.
        /// </summary>
        public void molbit(int y, int cb, int cr, out int red, out int green, out int blue)
        {
            y = Clamp(y, shyhmb.dpdmfl(3), shyhmb.dpdmfl(27));
            cb = Clamp(cb, shyhmb.dpdmfl(3), shyhmb.dpdmfl(27));
            cr = Clamp(cr, shyhmb.dpdmfl(3), shyhmb.dpdmfl(27));
            red = rangeLimit[shyhmb.dpdmfl(17) + luminance[y] + crToRed[cr]];
            // The green terms are added before the shift, so their combined value is rounded once.
            green = rangeLimit[shyhmb.dpdmfl(17) + luminance[y] + (cbToGreen[cb] + crToGreen[cr] >> shyhmb.dpdmfl(74))];
            blue = rangeLimit[shyhmb.dpdmfl(17) + luminance[y] + cbToBlue[cb]];
        }

        /// <summary>
        /// Scales the float into fixed point and adds a constant before the cast truncates toward
        /// zero.
        /// </summary>
        private static int ToFixedPoint(float value)
        {
            return (int)(value * shyhmb.dpdmfn(37) + shyhmb.dpdmfo(ScaleBits));
        }

        /// <summary>
        /// When the range width truncates to zero, a constant divisor is used in place of that
        /// width, so a zero-width range cannot cause division by zero.
        /// </summary>
        private static int ScaleToRange(int value, float low, float high, float scale)
        {
            return (int)((value - (int)low) * scale / ((int)(high - low) != 0 ? high - low : shyhmb.dpdmfn(25)));
        }

        /// <summary>
        /// Values below minimum give minimum, values above maximum give maximum, and anything
        /// between passes through.
        /// </summary>
        private static int Clamp(int value, int minimum, int maximum)
        {
            if (value < minimum) return minimum;
            if (value <= maximum) return value;
            return maximum;
        }

        private static int Min(int first, int second)
        {
            if (first <= second) return first;
            return second;
        }
    }

    internal sealed class shydck
    {
        public const int cyidec = 1500;

        private int counter;
        private float firstFactor;
        private float secondFactor;
        private float thirdFactor;
        private float whiteX;
        private float whiteY;
        private float whiteZ;
        private shydcl parameters;

        /// <summary>
        /// Each of y, x and z has two branches: a linear formula below a threshold and a cube
        /// scaled by the matching white value above it. fx and fz are both derived from fy.
        /// </summary>
        public void qhxryr(int lightness, int aValue, int bValue, out float x, out float y, out float z)
        {
            float scaledLightness = lightness * shyhmb.dpdmfn(11) / shyhmb.dpdmfn(0);
            float fy;
            if (scaledLightness < shyhmb.dpdmfn(38))
            {
                y = scaledLightness * whiteY / shyhmb.dpdmfn(39);
                fy = shyhmb.dpdmfn(40) * (y / whiteY) + shyhmb.dpdmfn(41);
            }
            else
            {
                fy = (scaledLightness + shyhmb.dpdmfn(42)) / shyhmb.dpdmfn(43);
                y = whiteY * fy * fy * fy;
            }

            // aValue raises fx above fy, while bValue lowers fz below fy in the same way.
            float fx = aValue / shyhmb.dpdmfn(44) + fy;
            if (fx < shyhmb.dpdmfn(45))
            {
                x = whiteX * (fx - shyhmb.dpdmfn(46)) / shyhmb.dpdmfn(40);
            }
            else
            {
                x = whiteX * fx * fx * fx;
            }

            float fz = fy - bValue / shyhmb.dpdmfn(47);
            if (fz < shyhmb.dpdmfn(45))
            {
                z = whiteZ * (fz - shyhmb.dpdmfn(46)) / shyhmb.dpdmfn(40);
            }
            else
            {
                z = whiteZ * fz * fz * fz;
            }
        }

        /// <summary>
        /// Adds the constant on one side of the threshold and subtracts it on the other before the
        /// cast truncates.
        /// </summary>
        private static int qhxryt(float value)
        {
            return (int)(value > shyhmb.dpdmfn(10) ? value + shyhmb.dpdmfo(16) : value - shyhmb.dpdmfo(16));
        }

        private float[] firstTable = new float[shyhmb.dpdmfl(2833)];
        private float[] secondTable = new float[shyhmb.dpdmfl(2833)];
        private float[] thirdTable = new float[shyhmb.dpdmfl(2833)];
    }

    /// <summary>
    /// Plain holder; the full constructor copies each argument into the field of the same position,
    /// and the parameterless one leaves the array null and the numbers zero.
    /// </summary>
    internal sealed class shydcl
    {
        internal float[][] sdcbyw;
        internal float sdcbyx;
        internal float sdcbyy;
        internal float sdcbyz;
        internal int sdcbza;
        internal int sdcbzb;
        internal int sdcbzc;
        internal float sdcbzd;
        internal float sdcbze;
        internal float sdcbzf;
        internal float sdcbzg;
        internal float sdcbzh;
        internal float sdcbzi;

        public shydcl()
        {
        }

        public shydcl(float[] firstCurve, float[] secondCurve, float[] thirdCurve, float firstScale, float secondScale, float thirdScale, int firstCount, int secondCount, int thirdCount, float firstFactor, float secondFactor, float thirdFactor, float fourthFactor, float fifthFactor, float sixthFactor)
        {
            // The three curves share one jagged array, stored in the order the constructor
            // receives them.
            var curves = new float[shyhmb.dpdmfl(20)][];
            curves[shyhmb.dpdmfl(3)] = firstCurve;
            curves[shyhmb.dpdmfl(2)] = secondCurve;
            curves[shyhmb.dpdmfl(9)] = thirdCurve;
            sdcbyw = curves;
            sdcbyx = firstScale;
            sdcbyy = secondScale;
            sdcbyz = thirdScale;
            sdcbza = firstCount;
            sdcbzb = secondCount;
            sdcbzc = thirdCount;
            sdcbzd = firstFactor;
            sdcbze = secondFactor;
            sdcbzf = thirdFactor;
            sdcbzg = fourthFactor;
            sdcbzh = fifthFactor;
            sdcbzi = sixthFactor;
        }
    }
}
