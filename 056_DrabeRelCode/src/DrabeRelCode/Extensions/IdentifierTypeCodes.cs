using System;

namespace DrabeRelCode.Extensions
{
    internal abstract class IdentifierTypeCodes
    {
        public const byte None = (byte)0u;

        public const byte Periodic = (byte)10u;

        public const byte Aperiodic = (byte)20u;

        public const byte Continuous = (byte)21u;

        public const byte Mixed = (byte)22u;

        public const byte Application = (byte)30u;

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

        public const byte Code86 = (byte)86u;

        public static string GetName(byte code)
        {
            switch (code)
            {
                case (byte)0:
                    return "None";
                case (byte)10:
                    return "Periodic";
                case (byte)20:
                    return "Aperiodic";
                case (byte)21:
                    return "Continuous";
                case (byte)22:
                    return "Mixed";
                case (byte)30:
                    return "Application";
                case (byte)40:
                    return "A";
                case (byte)41:
                    return "B";
                case (byte)42:
                    return "C";
                case (byte)43:
                    return "D";
                case (byte)44:
                    return "E";
                case (byte)45:
                    return "H";
                case (byte)46:
                    return "I";
                case (byte)47:
                    return "J";
                case (byte)48:
                    return "L";
                case (byte)49:
                    return "N";
                case (byte)50:
                    return "O";
                case (byte)51:
                    return "P";
                case (byte)60:
                    return "Uid";
                case (byte)70:
                    return "Primary";
                case (byte)71:
                    return "Random";
                case (byte)80:
                    return "Auxiliary";
                case (byte)86:
                    return "Type 86";
                case (byte)90:
                    return "Duplicate";
                case (byte)100:
                    return "Type 100";
                case (byte)110:
                    return "Implantable";
                case (byte)111:
                    return "Carton";
                case (byte)112:
                    return "Unit";
                case (byte)113:
                    return "Kit";
                case (byte)114:
                    return "Reusable";
                case (byte)115:
                    return "Case";
            }
            return "Unknown";
        }

        public static string GetDescription(byte code)
        {
            return GetName(code) + " (0x" + code.ToString() + ")";
        }

        protected IdentifierTypeCodes()
        {
        }
    }
}
