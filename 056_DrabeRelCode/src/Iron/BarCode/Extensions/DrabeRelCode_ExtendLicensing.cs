/*
 * Runs a licence challenge for LICKEY by passing a fixed starting value through a chain of static
 * Decode steps, from DecodePartOne to DecodePartEight and then on to DecodePartNine. Each step
 * reduces lR modulo a constant and may XOR it with another constant. It then builds a string from
 * the hash code of a two-digit rendering, and either returns false with a failureReason naming lR
 * or forwards lR, LICKEY and context to the next step. The out parameter is passed straight down
 * the chain, so the caller sees whatever the last step writes there.
 */
using DrabeRelCode;
using IronSoftware.Exceptions;
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    ///<exception cref="LicensingException">If the request is considered invalid based on licensing criteria.</exception>
    internal static class LicenceChallenge
    {
        /// <summary>
        /// Starts the chain at 136 and returns the chain's result unchanged. failureReason is set
        /// to an empty string first so the catch block always has a value to prefix. Because the
        /// same variable is passed by reference down every step, a reason written before an
        /// exception is kept in the message. When the reason is empty, Trim removes the leading
        /// line breaks, leaving "License Check Exception: " plus the inner message.
        /// </summary>
        public static bool HandleIPChallenge(string LICKEY, LicenceContext context, out string failureReason)
        {
            failureReason = "";
            try
            {
                var ip = (ulong)136;

                return DecodePartOne.Decode(ip, LICKEY, context, out failureReason);
            }
            catch (Exception ex)
            {
                throw new LicensingException(context, (failureReason + $"\r\n\r\nLicense Check Exception: {ex.Message}").Trim());
            }
        }

    }

    internal static class DecodePartOne
    {
        internal static bool Decode(ulong lR, string LICKEY, LicenceContext context, out string failureReason)
        {
            // With the starting value 136, 136 % 137 is 136, which is below 138, and 136 % 139 is
            // not below 4, so no XOR happens and 136 goes on to DecodePartTwo unchanged.
            lR = lR % 137;
            if (lR < 138)
            {
                if (lR % 139 < 4) lR = lR ^ 140;
                // Hashes the two-digit text of lR % 85, which is "51" for 136. String hash codes
                // are not guaranteed to be stable between runs, so only the length of the
                // resulting text is used below.
                int hashCode = (lR % 85).ToString("D2").GetHashCode();
                var chars = (hashCode.ToString() + "D2").ToArray();
                // The text is the hash's decimal digits, with a minus sign when negative, followed
                // by the two characters "D2"; the step fails only when that text is shorter than
                // three characters.
                if (chars.Count() < 3)
                {
                    // The reason carries the value of lR at this step, after any XOR.
                    failureReason = string.Format("License Ticket Error: {0}", lR);
                    return false;
                }
            }
            return DecodePartTwo.Decode(lR, LICKEY, context, out failureReason);
        }
    }

    internal static class DecodePartTwo
    {
        internal static bool Decode(ulong lR, string LICKEY, LicenceContext context, out string failureReason)
        {
            // 136 % 141 stays 136, and 136 % 143 is not below 9, so 136 is forwarded unchanged.
            lR = lR % 141;
            if (lR < 142)
            {
                if (lR % 143 < 9) lR = lR ^ 144;
                int hashCode = (lR % 145).ToString("D2").GetHashCode();
                var chars = (hashCode.ToString() + "D2").ToArray();
                if (chars.Count() < 3)
                {
                    failureReason = string.Format("License Ticket Error: {0}", lR);
                    return false;
                }
            }
            return DecodePartThree.Decode(lR, LICKEY, context, out failureReason);
        }
    }

    internal static class DecodePartThree
    {
        internal static bool Decode(ulong lR, string LICKEY, LicenceContext context, out string failureReason)
        {
            lR = lR % 146;
            if (lR < 147)
            {
                // This is the step that changes the value started by HandleIPChallenge. 136 % 146
                // is 136, and 136 % 7 is 3, which is below 5, so lR becomes 136 XOR 148 = 28
                // (10001000 XOR 10010100 = 00011100).
                if (lR % 7 < 5) lR = lR ^ 148;
                int hashCode = (lR % 97).ToString("D2").GetHashCode();
                var chars = (hashCode.ToString() + "D2").ToArray();
                if (chars.Count() < 3)
                {
                    failureReason = string.Format("License Ticket Error: {0}", lR);
                    return false;
                }
            }
            return DecodePartFour.Decode(lR, LICKEY, context, out failureReason);
        }
    }

    internal static class DecodePartFour
    {
        internal static bool Decode(ulong lR, string LICKEY, LicenceContext context, out string failureReason)
        {
            // From 28 on, steps Four to Eight leave the value alone: 28 stays below every modulus,
            // and it is not below any of the XOR thresholds 9, 8, 5, 10 and 12.
            lR = lR % 149;
            if (lR < 150)
            {
                if (lR % 151 < 9) lR = lR ^ 152;
                int hashCode = (lR % 153).ToString("D2").GetHashCode();
                var chars = (hashCode.ToString() + "D2").ToArray();
                if (chars.Count() < 3)
                {
                    failureReason = string.Format("License Ticket Error: {0}", lR);
                    return false;
                }
            }
            return DecodePartFive.Decode(lR, LICKEY, context, out failureReason);
        }
    }

    internal static class DecodePartFive
    {
        internal static bool Decode(ulong lR, string LICKEY, LicenceContext context, out string failureReason)
        {
            lR = lR % 154;
            if (lR < 155)
            {
                if (lR % 156 < 8) lR = lR ^ 157;
                int hashCode = (lR % 158).ToString("D2").GetHashCode();
                var chars = (hashCode.ToString() + "D2").ToArray();
                if (chars.Count() < 3)
                {
                    failureReason = string.Format("License Ticket Error: {0}", lR);
                    return false;
                }
            }
            return DecodePartSix.Decode(lR, LICKEY, context, out failureReason);
        }
    }

    internal static class DecodePartSix
    {
        internal static bool Decode(ulong lR, string LICKEY, LicenceContext context, out string failureReason)
        {
            lR = lR % 159;
            if (lR < 160)
            {
                if (lR % 161 < 5) lR = lR ^ 162;
                int hashCode = (lR % 163).ToString("D2").GetHashCode();
                var chars = (hashCode.ToString() + "D2").ToArray();
                if (chars.Count() < 3)
                {
                    failureReason = string.Format("License Ticket Error: {0}", lR);
                    return false;
                }
            }
            return DecodePartSeven.Decode(lR, LICKEY, context, out failureReason);
        }
    }

    internal static class DecodePartSeven
    {
        internal static bool Decode(ulong lR, string LICKEY, LicenceContext context, out string failureReason)
        {
            lR = lR % 164;
            // Here the bound (147) is lower than the modulus (164), so values from 147 to 163 skip
            // the XOR and hash block and go straight to DecodePartEight.
            if (lR < 147)
            {
                if (lR % 165 < 10) lR = lR ^ 166;
                int hashCode = (lR % 167).ToString("D2").GetHashCode();
                var chars = (hashCode.ToString() + "D2").ToArray();
                if (chars.Count() < 3)
                {
                    failureReason = string.Format("License Ticket Error: {0}", lR);
                    return false;
                }
            }
            return DecodePartEight.Decode(lR, LICKEY, context, out failureReason);
        }
    }

    internal static class DecodePartEight
    {
        internal static bool Decode(ulong lR, string LICKEY, LicenceContext context, out string failureReason)
        {
            lR = lR % 168;
            if (lR < 169)
            {
                if (lR % 170 < 12) lR = lR ^ 171;
                int hashCode = (lR % 172).ToString("D2").GetHashCode();
                var chars = (hashCode.ToString() + "D2").ToArray();
                if (chars.Count() < 3)
                {
                    failureReason = string.Format("License Ticket Error: {0}", lR);
                    return false;
                }
            }
            // Forwards the final lR, which is 28 when started from HandleIPChallenge, to
            // DecodePartNine; its result and failureReason become this chain's result.
            return DecodePartNine.Decode(lR, LICKEY, context, out failureReason);
        }
    }
}
