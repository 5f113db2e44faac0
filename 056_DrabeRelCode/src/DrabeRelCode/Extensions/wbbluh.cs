/*
 * Converts one luma and two chroma samples to RGB using tables that smaxee builds and smaxef
 * reads, so smaxee must run first; until then every table is left zero-filled by the constructor.
 * smaxee turns the three channel weights into fixed-point chroma factors and stores, for each
 * sample value, its red, green, blue and luma contributions, using the ranges to rescale the
 * inputs. smaxef clamps the samples, adds the luma and chroma contributions, and reads each sum
 * through rangeLimit, which turns sums outside the identity section into zero or saturated bytes.
 */
using System;
namespace DrabeRelCode.Extensions {
    // Converts luma/chroma samples to RGB through precomputed lookup tables
    internal sealed class wbbluh
    {
        private const int TableSize = 256;

        private const int RoundingKey = 16;

        private const int FixedPointOne = 32768;

        // range limit table: zeros, identity, saturated values
        private byte[] rangeLimit;

        // per-channel contribution tables
        private int[] crToRed, cbToBlue, crToGreen, cbToGreen, lumaTable;

        public wbbluh()
        {
            // rangeLimit is sized separately from the per-sample tables because smaxef indexes it
            // with an offset plus summed contributions, which can fall on either side of the
            // identity section.
            rangeLimit = new byte[wbbqdx.ivdtqr(58)];

            lumaTable = new int[wbbqdx.ivdtqr(17)];
            crToRed = new int[wbbqdx.ivdtqr(17)];
            cbToGreen = new int[wbbqdx.ivdtqr(17)];
            cbToBlue = new int[wbbqdx.ivdtqr(17)];
            crToGreen = new int[wbbqdx.ivdtqr(17)];
        }

        /// <summary>
        /// Builds the lookup tables
        /// </summary>
        /// <param name="coefficients">Weights of the red, green and blue components</param>
        /// <param name="ranges">Lower and upper bounds of the three input channels</param>
        public void smaxee(float[] coefficients, float[] ranges)
        {
            float redWeight, greenWeight, blueWeight;
            float redScale, blueScale;
            int redFromCr, greenFromCr, blueFromCb, greenFromCb;

            // clear down buffer
            Array.Clear(rangeLimit, wbbqdx.ivdtqr(3), wbbqdx.ivdtqr(17));

            // The identity section holds k at offset plus k, so an in-range sum comes out of
            // smaxef unchanged.
            for (int k = wbbqdx.ivdtqr(3); k < wbbqdx.ivdtqr(17); k += wbbqdx.ivdtqr(2))
                rangeLimit[wbbqdx.ivdtqr(17) + k] = (byte)k;

            int start = wbbqdx.ivdtqr(57);
            // Every entry from start onward holds one fixed value, so sums past the identity
            // section saturate.
            for (int l = start; l < start + wbbqdx.ivdtqr(57); l += wbbqdx.ivdtqr(2))
                rangeLimit[l] = (byte)wbbqdx.ivdtqr(27);

            redWeight = coefficients[wbbqdx.ivdtqr(3)];
            greenWeight = coefficients[wbbqdx.ivdtqr(2)];
            blueWeight = coefficients[wbbqdx.ivdtqr(9)];

            // The scales come from the red and blue weights; dividing each weighted scale by the
            // green weight gives how much that chroma sample takes from green, hence the negated
            // green factors.
            redScale = wbbqdx.ivdtqt(9) - wbbqdx.ivdtqt(9) * redWeight;
            // ToFixed turns each factor into fixed point, so the table entries stay integers.
            redFromCr = ToFixed(redScale);
            greenFromCr = -ToFixed(redWeight * redScale / greenWeight);
            blueScale = wbbqdx.ivdtqt(9) - wbbqdx.ivdtqt(9) * blueWeight;
            blueFromCb = ToFixed(blueScale);
            greenFromCb = -ToFixed(blueWeight * blueScale / greenWeight);

            // i indexes the tables while value runs alongside it from its own start, so each slot
            // holds the contribution for value rather than for i.
            for (int i = wbbqdx.ivdtqr(3), value = wbbqdx.ivdtqr(2587); i < wbbqdx.ivdtqr(17); i += wbbqdx.ivdtqr(2), value += wbbqdx.ivdtqr(2))
            {
                // Both chroma samples are rescaled from their configured bounds, each shifted by
                // the same constant, onto a common span before the fixed-point factors apply.
                int cr = Scale(value, ranges[wbbqdx.ivdtqr(10)] - wbbqdx.ivdtqt(24), ranges[wbbqdx.ivdtqr(29)] - wbbqdx.ivdtqt(24), wbbqdx.ivdtqt(36));
                int cb = Scale(value, ranges[wbbqdx.ivdtqr(9)] - wbbqdx.ivdtqt(24), ranges[wbbqdx.ivdtqr(20)] - wbbqdx.ivdtqt(24), wbbqdx.ivdtqt(36));

                // Red and blue are rounded and shifted back to integer units here, so smaxef only
                // has to add them.
                crToRed[i] = (redFromCr * cr + wbbqdx.ivdtqr(66)) >> wbbqdx.ivdtqr(78);
                cbToBlue[i] = (blueFromCb * cb + wbbqdx.ivdtqr(66)) >> wbbqdx.ivdtqr(78);
                // Green keeps full precision: the rounding term is stored only in cbToGreen, so
                // smaxef sums both green parts and shifts once, rounding the total a single time.
                crToGreen[i] = greenFromCr * cr;
                cbToGreen[i] = greenFromCb * cb + wbbqdx.ivdtqr(66);
                // Luma is rescaled from its own pair of bounds with no offset subtracted from
                // them, and value is shifted before scaling.
                lumaTable[i] = Scale(value + wbbqdx.ivdtqr(55), ranges[wbbqdx.ivdtqr(3)], ranges[wbbqdx.ivdtqr(2)], wbbqdx.ivdtqt(0));
            }
        }

        /// <summary>
        /// Conversion
        /// </summary>
        public void smaxef(int luma, int cb, int cr, out int red, out int green, out int blue)
        {
            // Luma is bounded on both sides so it always indexes inside lumaTable.
            luma = Clamp(luma, wbbqdx.ivdtqr(3), wbbqdx.ivdtqr(27));
            cb = Clamp(cb, wbbqdx.ivdtqr(3), wbbqdx.ivdtqr(27));
            cr = Clamp(cr, wbbqdx.ivdtqr(3), wbbqdx.ivdtqr(27));

            // Each channel adds luma and chroma contributions to the identity offset, so sums
            // outside that section land in the zero or saturated entries.
            red = rangeLimit[wbbqdx.ivdtqr(17) + lumaTable[luma] + crToRed[cr]];
            green = rangeLimit[wbbqdx.ivdtqr(17) + lumaTable[luma] + ((cbToGreen[cb] + crToGreen[cr]) >> wbbqdx.ivdtqr(78))];
            blue = rangeLimit[wbbqdx.ivdtqr(17) + lumaTable[luma] + cbToBlue[cb]];
        }

        private static int ToFixed(float input)
        {
            // Scales the float and adds a value fetched with RoundingKey before the cast truncates
            // it.
            return (int)(input * wbbqdx.ivdtqt(37) + wbbqdx.ivdtqu(RoundingKey));
        }

        private static int Scale(int value, float low, float high, float range)
        {
            // Maps value minus the truncated low bound onto range; when the span truncates to zero
            // the divisor is replaced by a constant, so it never divides by zero.
            return (int)((value - (int)low) * range / ((int)(high - low) != 0 ? high - low : wbbqdx.ivdtqt(11)));
        }

        /// <summary>
        /// Constrain value to min..max
        /// </summary>
        private static int Clamp(int input, int min, int max)
        {
            if (input < min)
                return min;
            return input <= max ? input : max;
        }

        private static int Min(int input, int value)
        {
            return input <= value ? input : value;
        }
    }
}
