namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;

    internal static class wcrljl
    {
        internal static bool oypvwn(ulong value, string first, string second, Assembly assembly, out string message)
        {
            Int32 hash = 0;
            UInt64 remainder = 0;
            Int32 inner = 0, outer = 0, selector = 0;
            message = null;
            value %= (ulong)(Int64)wcrmye.sqfrgc(2916);
            for (Int32 step = 6; ;)
            {
                switch (step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(2268);
                        step = 3;
                        continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(2265);
                        switch (selector + 212)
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
                        selector = wcrhxi.nyjgxp(113);
                        step = 1;
                        continue;
                    case 4:
                        switch (outer - 210)
                        {
                            case 0:
                                step = 9;
                                continue;
                            case 1:
                                step = 10;
                                continue;
                            case 2:
                                step = 11;
                                continue;
                            case 3:
                                step = 12;
                                continue;
                            default:
                                step = 5;
                                continue;
                        }
                    case 5:
                        selector = -28;
                        step = 1;
                        continue;
                    case 6:
                        outer = wcrmye.sqfrgc(108);
                        selector = wcrmgg.ysckcj.tehujm(121);
                        step = 1;
                        continue;
                    case 7:
                        selector = -25;
                        step = 1;
                        continue;
                    case 9:
                        if (value % (UInt64)(Int64)wcrmye.sqfrgc(2835) >= (UInt64)(Int64)wcrmye.sqfrgc(72))
                        {
                            step = 13;
                            continue;
                        }
                        outer = 30;
                        step = 0;
                        continue;
                    case 10:
                        outer = 24;
                        step = 0;
                        continue;
                    case 11:
                        if (value >= (UInt64)(Int64)wcrmye.sqfrgc(2917))
                            return wcrljm.exfnil(value, first, second, assembly, out message);
                        outer = 25;
                        step = 0;
                        continue;
                    case 12:
                        value ^= (UInt64)wcrmye.sqfrgc(2918);
                        step = 13;
                        continue;
                    case 13:
                        remainder = value % (UInt64)(Int64)wcrmye.sqfrgc(2919);
                        inner = wcrmye.sqfrgc(102);
                        step = 14;
                        continue;
                    case 14:
                        inner ^= wcrmye.sqfrgc(2267);
                        switch (inner)
                        {
                            case 216:
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 58403)).GetHashCode();
                                inner = 22;
                                continue;
                            case 217:
                                if (string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 60135)).Length < wcrmye.sqfrgc(20))
                                {
                                    inner = 20;
                                    continue;
                                }
                                return wcrljm.exfnil(value, first, second, assembly, out message);
                            case 218:
                                inner = wcrmye.sqfrgc(100);
                                continue;
                            case 219:
                                message = string.Format(wcrmyh.sqfrgm("", 62138), value);
                                inner = 19;
                                continue;
                            case 220:
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                inner = wcrmye.sqfrgc(102);
                                continue;
                        }
                }
            }
        }
    }
}
