/*
 * Declares two byte flag constants and a static test whose result rests on values returned by
 * upnrho.qvqupb.
 */
using DrabeRelCode;
using IronSoftware.Drawing;
using System.Drawing.Imaging;
using ZXing;
using ZXing.Common;

namespace DrabeRelCode.Extensions
{
    abstract class ByteFlagCheck
    {
        public const byte FlagOff = 0;
        public const byte FlagOn = 1;

        public static bool IsSet(byte value)
        {
            // Values below qvqupb(3) skip this branch and get a result that does not depend on the
            // input byte.
            if (value >= upnrho.qvqupb(3))
            {
                return (value > upnrho.qvqupb(2) ? 1 : 0) == upnrho.qvqupb(3);
            }

            return upnrho.qvqupb(3) != 0;
        }
    }
}
