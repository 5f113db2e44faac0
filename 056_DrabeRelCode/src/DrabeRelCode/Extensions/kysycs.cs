/*
 * Holds a number as an integer mantissa paired with a scale, and every operation returns a new
 * instance, so existing values never change. Binary operations pass through CheckSameScale, so
 * callers must first line operands up with awwliq. Integer operands are lifted with snoyul(scale)
 * before they meet the mantissa. ToString uses the same lifting to split the mantissa into an
 * integer part and a fraction part.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class kysycs
    {
        /// <summary>
        /// Both fields are readonly, so each method either returns this or builds a fresh object.
        /// </summary>
        private readonly kysybw mantissa;
        private readonly int scale;

        public kysycs(kysybw value, int fractionScale)
        {
            // Rejects a scale below the threshold before either field is set.
            if (fractionScale < kytdkl.bpqynq(3))
            {
                throw new ArgumentException(kysykl.gknwmm(kytdko.bpqyoa("ⶐ㐶啌姪൒ᇴ嵌䵐塪", 58038), kytdkl.bpqynq(1635)));
            }
            mantissa = value;
            scale = fractionScale;
        }

        /// <summary>
        /// Guards awwlir, and awwlit through it, so mantissas are only combined when they share a
        /// scale; a mismatch throws instead of rescaling silently.
        /// </summary>
        private void CheckSameScale(kysycs other)
        {
            if (scale != other.scale)
            {
                throw new ArgumentException(kysykl.gknwmm(kytdko.bpqyoa("ⷠ㑀商姚ൎᇌ嵆䵂塜依ៀᓂ儬⁽↾皀", 61105), kytdkl.bpqynq(1636)));
            }
        }

        public kysycs awwliq(int newScale)
        {
            if (newScale < kytdkl.bpqynq(3))
            {
                throw new ArgumentException(kysykl.gknwmm(kytdko.bpqyoa("Ꞔᴀ⇶⪆ⳍ㎠㲒伔儗⸚⽜⥞⺰晢㶤㞦ⵧते㹪㭬㿮㪰䓲㓴儶㤸", 58624), kytdkl.bpqynq(1029)));
            }
            if (newScale == scale)
            {
                return this;
            }
            // The scale difference drives the rescale, for example going from scale 2 to scale 5
            // passes 3 to snoyul.
            return new kysycs(mantissa.snoyul(newScale - scale), newScale);
        }

        public kysycs awwlir(kysycs other)
        {
            CheckSameScale(other);
            return new kysycs(mantissa.snoysz(other.mantissa), scale);
        }

        public kysycs awwlis()
        {
            return new kysycs(mantissa.snoyud(), scale);
        }

        public kysycs awwlit(kysycs other)
        {
            // Applies awwlis to the operand and hands the result to awwlir, so the same-scale
            // check still applies.
            return awwlir(other.awwlis());
        }

        public kysycs awwliu(kysybw integer)
        {
            // The integer is lifted by snoyul(scale) to line up with the mantissa, and the result
            // keeps this scale.
            return new kysycs(mantissa.snoyuq(integer.snoyul(scale)), scale);
        }

        public int awwliv(kysybw integer)
        {
            return mantissa.snoytg(integer.snoyul(scale));
        }

        public kysybw awwliw()
        {
            return mantissa.snoyuo(scale);
        }

        public kysybw awwlix()
        {
            // The constant is brought to this scale with awwliq so that awwlir's scale check
            // passes, and the sum is then reduced with awwliw.
            kysycs half = new kysycs(kysybw.whappa, kytdkl.bpqynq(2));
            return awwlir(half.awwliq(scale)).awwliw();
        }

        public int ndjouc
        {
            get
            {
                return scale;
            }
        }

        public override string ToString()
        {
            // At scale zero there is no fraction, so the mantissa prints alone without a
            // separator.
            if (scale == 0)
            {
                return mantissa.ToString();
            }
            kysybw integerPart = awwliw();
            kysybw fraction = mantissa.snoyuq(integerPart.snoyul(scale));
            // These steps adjust both parts when the mantissa's wgckro is below the threshold; the
            // integer part only moves when wgckro is -1 and a nonzero fraction remains.
            if (mantissa.wgckro < kytdkl.bpqynq(3))
            {
                fraction = kysybw.whappa.snoyul(scale).snoyuq(fraction);
            }
            if (integerPart.wgckro == -1 && !fraction.Equals(kysybw.whapoz))
            {
                integerPart = integerPart.snoysz(kysybw.whappa);
            }
            string integerText = integerPart.ToString();
            string fractionDigits = fraction.snoyuv(kytdkl.bpqynq(9));
            int digitCount = fractionDigits.Length;
            int padding = scale - digitCount;
            // The buffer is exactly scale characters long: padding fills the leading slots and the
            // digits are copied from offset padding, so they end right-aligned.
            char[] chars = new char[scale];
            for (int i = kytdkl.bpqynq(3); i < padding; i += kytdkl.bpqynq(2))
            {
                chars[i] = (char)kytdkl.bpqynq(44);
            }
            for (int j = kytdkl.bpqynq(3); j < digitCount; j += kytdkl.bpqynq(2))
            {
                chars[padding + j] = fractionDigits[j];
            }
            string fractionText = new string(chars);
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(integerText);
            stringBuilder.Append(kysykl.gknwmm(kytdko.bpqyoa("ਪ◰扲ᗴ允▶ዸය≼傾≀ႂ旄㍆ⱈ咊㹌", 59467), kytdkl.bpqynq(1494)));
            stringBuilder.Append(fractionText);
            return stringBuilder.ToString();
        }

        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }
            kysycs other;
            if (!(obj is kysycs))
            {
                other = null;
            }
            else
            {
                other = (kysycs)obj;
            }
            // Equality needs both the mantissa and the scale to match, so the same amount held at
            // two different scales compares unequal.
            if (other != null && mantissa.Equals(other.mantissa) && scale == other.scale)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Combines the same two fields that Equals compares, which keeps equal instances
            // hashing alike.
            return mantissa.GetHashCode() ^ scale;
        }
    }
}
