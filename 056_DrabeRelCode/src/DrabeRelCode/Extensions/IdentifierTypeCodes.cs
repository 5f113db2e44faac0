/*
 * Holds byte identifier-type codes as constants and turns a code into text. GetName maps each
 * declared constant to a label through one switch, and GetDescription wraps that label with the
 * code's value. The values are clustered by tens with gaps between the groups, so many bytes fall
 * through to the fallback label.
 */
using System;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Abstract with a protected constructor, so it is never instantiated itself; its members are
    /// reached through the type name.
    /// </summary>
    internal abstract class IdentifierTypeCodes
    {
        /// <summary>
        /// Zero is a declared code with its own label, so a default byte maps to "None" rather than
        /// "Unknown".
        /// </summary>
        public const byte None = (byte)0u;

        public const byte Periodic = (byte)10u;

        public const byte Aperiodic = (byte)20u;

        public const byte Continuous = (byte)21u;

        public const byte Mixed = (byte)22u;

        public const byte Application = (byte)30u;

        /// <summary>
        /// TypeA to TypeP take 40 through 51 in order; the letter sequence skips several letters,
        /// but the byte values stay consecutive.
        /// </summary>
        public const byte TypeA = (byte)40u;

        public const byte TypeB = (byte)41u;

        public const byte TypeC = (byte)42u;

        public const byte TypeD = (byte)43u;

        public const byte TypeE = (byte)44u;

        public const byte TypeH = (byte)45u;

        public const byte TypeI = (byte)46u;

        public const byte TypeJ = (byte)47u;

        public const byte TypeL = (byte)48u;

        public const byte TypeN = (byte)49u;

        public const byte TypeO = (byte)50u;

        public const byte TypeP = (byte)51u;

        public const byte Uid = (byte)60u;

        public const byte Primary = (byte)70u;

        public const byte Random = (byte)71u;

        public const byte Auxiliary = (byte)80u;

        public const byte Duplicate = (byte)90u;

        public const byte Code100 = (byte)100u;

        public const byte Implantable = (byte)110u;

        public const byte Carton = (byte)111u;

        public const byte Unit = (byte)112u;

        public const byte Kit = (byte)113u;

        public const byte Reusable = (byte)114u;

        public const byte Case = (byte)115u;

        /// <summary>
        /// Declared last but valued 86, between Auxiliary (80) and Duplicate (90); switch order
        /// does not matter because every case value is distinct.
        /// </summary>
        public const byte Code86 = (byte)86u;

        public static string GetName(byte code)
        {
            switch (code)
            {
                case None:
                    return "None";
                case Periodic:
                    return "Periodic";
                case Aperiodic:
                    return "Aperiodic";
                case Continuous:
                    return "Continuous";
                case Mixed:
                    return "Mixed";
                case Application:
                    return "Application";
                // Letter codes return only the bare letter, e.g. 42 gives "C".
                case TypeA:
                    return "A";
                case TypeB:
                    return "B";
                case TypeC:
                    return "C";
                case TypeD:
                    return "D";
                case TypeE:
                    return "E";
                case TypeH:
                    return "H";
                case TypeI:
                    return "I";
                case TypeJ:
                    return "J";
                case TypeL:
                    return "L";
                case TypeN:
                    return "N";
                case TypeO:
                    return "O";
                case TypeP:
                    return "P";
                case Uid:
                    return "Uid";
                case Primary:
                    return "Primary";
                case Random:
                    return "Random";
                case Auxiliary:
                    return "Auxiliary";
                case Code86:
                    return "Type 86";
                case Duplicate:
                    return "Duplicate";
                case Code100:
                    return "Type 100";
                case Implantable:
                    return "Implantable";
                case Carton:
                    return "Carton";
                case Unit:
                    return "Unit";
                case Kit:
                    return "Kit";
                case Reusable:
                    return "Reusable";
                case Case:
                    return "Case";
            }
            // Any byte not listed above, such as 23 or 255, ends here.
            return "Unknown";
        }

        public static string GetDescription(byte code)
        {
            // byte.ToString gives decimal digits, so GetDescription(111) returns "Carton (0x111)"
            // and an unlisted 23 returns "Unknown (0x23)".
            return GetName(code) + " (0x" + code.ToString() + ")";
        }

        protected IdentifierTypeCodes()
        {
        }
    }
}
