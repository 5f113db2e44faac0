/*
 * Pairs a factory that returns a new wcriji with a static method mapping an integer code to
 * another integer, where every offset and result comes from wcrmye.sqfrgc lookups.
 */
using DrabeRelCode.General;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Security.Cryptography;

namespace DrabeRelCode.Extensions
{
    sealed class wcrijj : wcrigd<wcrijh>, wcrigc
    {
        /// <summary>
        /// Each call builds a fresh wcriji; nothing is cached.
        /// </summary>
        public wcrige nylvyv() { return new wcriji(); }
        internal static int dvmjdm(int code)
        {
            int value = code;
            // The code is first shifted by an offset computed from sqfrgc, so cases match relative
            // positions; any other shift takes the default.
            switch (value - (~(wcrmye.sqfrgc(898) + wcrmye.sqfrgc(899) << wcrmye.sqfrgc(9)) - wcrmye.sqfrgc(900)))
            {
                case 4:
                    return ~(wcrmye.sqfrgc(901) - wcrmye.sqfrgc(902)) + wcrmye.sqfrgc(903);
                case 3:
                    return ~(wcrmye.sqfrgc(149) << wcrmye.sqfrgc(2));
                case 1:
                    return wcrmye.sqfrgc(98) << wcrmye.sqfrgc(29) >> wcrmye.sqfrgc(29);
                case 5:
                    return (~wcrmye.sqfrgc(904) ^ wcrmye.sqfrgc(905)) + wcrmye.sqfrgc(906);
                case 0:
                    return ~(~-wcrmye.sqfrgc(260) >> wcrmye.sqfrgc(2));
                case 7:
                    return (wcrmye.sqfrgc(907) ^ wcrmye.sqfrgc(908)) + wcrmye.sqfrgc(909) - wcrmye.sqfrgc(910);
                default:
                    return wcrmye.sqfrgc(911) ^ wcrmye.sqfrgc(912);
            }
        }
    }
}
