namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;

    internal static class wcrljo
    {
        internal static bool mwkeyy(ulong value, string first, string second, Assembly assembly, out string message)
        {
            Int32 hash = 0;
            UInt64 remainder = 0;
            Int32 inner = 0, outer = 0, selector = 0;
            message = null;
            value %= (ulong)(Int64)wcrmye.sqfrgc(2927);
            for (Int32 step = 4; ;)
            {
                switch (step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(2266);
                        step = 3;
                        continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(3836);
                        switch (selector - 214)
                        {
                            case 0:
                                step = 4;
                                continue;
                            case 1:
                                step = 6;
                                continue;
                            case 2:
                                step = 7;
                                continue;
                            case 3:
                                step = 0;
                                continue;
                            default:
                                step = 3;
                                continue;
                        }
                    case 3:
                        selector = wcrmye.sqfrgc(51);
                        step = 1;
                        continue;
                    case 4:
                        outer = wcrmye.sqfrgc(96);
                        step = 5;
                        continue;
                    case 5:
                        selector = 12;
                        step = 1;
                        continue;
                    case 6:
                        selector = 2;
                        step = 1;
                        continue;
                    case 7:
                        switch (outer)
                        {
                            case 216:
                                if (value >= (UInt64)(Int64)wcrmye.sqfrgc(2928))
                                    return wcrljp.ddnppu(value, first, second, assembly, out message);
                                outer = 19;
                                step = 0;
                                continue;
                            case 217:
                                if (value % (UInt64)(Int64)wcrmye.sqfrgc(2929) >= (UInt64)(Int64)wcrmye.sqfrgc(9))
                                {
                                    step = 10;
                                    continue;
                                }
                                outer = 17;
                                step = 0;
                                continue;
                            case 218:
                                outer = wcrmye.sqfrgc(74);
                                step = 0;
                                continue;
                            case 219:
                                step = 9;
                                continue;
                            default:
                                selector = wcrmye.sqfrgc(20);
                                step = 1;
                                continue;
                        }
                    case 9:
                        value ^= (UInt64)wcrmye.sqfrgc(2930);
                        step = 10;
                        continue;
                    case 10:
                        remainder = value % (UInt64)(Int64)wcrmye.sqfrgc(106);
                        inner = wcrjnk.lfyylj(94);
                        step = 11;
                        continue;
                    case 11:
                        inner ^= wcrmye.sqfrgc(2267);
                        switch (inner)
                        {
                            case -204:
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 58020)).GetHashCode();
                                inner = -6;
                                continue;
                            case -203:
                                if (string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 58984)).Length < wcrmye.sqfrgc(20))
                                {
                                    inner = -7;
                                    continue;
                                }
                                return wcrljp.ddnppu(value, first, second, assembly, out message);
                            case -202:
                                message = string.Format(wcrmyh.sqfrgm("", 59532), value);
                                inner = wcrhxi.nyjgxp(110);
                                continue;
                            case -201:
                                inner = -8;
                                continue;
                            case -200:
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                inner = wcrjnk.lfyylj(94);
                                continue;
                        }
                }
            }
        }
    }
}
