namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;

    internal static class wcrljn
    {
        internal static bool aetrqt(ulong value, string first, string second, Assembly assembly, out string message)
        {
            Int32 hash = 0;
            UInt64 remainder = 0;
            Int32 inner = 0, outer = 0, selector = 0;
            message = null;
            value %= (ulong)(Int64)wcrmye.sqfrgc(2923);
            for (Int32 step = 7; ;)
            {
                switch (step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(2267);
                        step = 3;
                        continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(2266);
                        switch (selector - 215)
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
                        selector = wcrmye.sqfrgc(107);
                        step = 1;
                        continue;
                    case 4:
                        switch (outer - 200)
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
                        selector = 19;
                        step = 1;
                        continue;
                    case 6:
                        selector = 18;
                        step = 1;
                        continue;
                    case 7:
                        outer = wcrmye.sqfrgc(29);
                        selector = 16;
                        step = 1;
                        continue;
                    case 9:
                        outer = 7;
                        step = 0;
                        continue;
                    case 10:
                        if (value % (UInt64)(Int64)wcrmye.sqfrgc(2925) >= (UInt64)(Int64)wcrmye.sqfrgc(55))
                        {
                            step = 13;
                            continue;
                        }
                        outer = 4;
                        step = 0;
                        continue;
                    case 11:
                        if (value >= (UInt64)(Int64)wcrmye.sqfrgc(2924))
                            return wcrljo.mwkeyy(value, first, second, assembly, out message);
                        outer = 6;
                        step = 0;
                        continue;
                    case 12:
                        value ^= (UInt64)wcrmye.sqfrgc(2926);
                        step = 13;
                        continue;
                    case 13:
                        remainder = value % (UInt64)(Int64)wcrmye.sqfrgc(264);
                        inner = wcrmye.sqfrgc(20);
                        step = 14;
                        continue;
                    case 14:
                        inner ^= wcrmye.sqfrgc(2661);
                        switch (inner)
                        {
                            case 205:
                                if (string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 59801)).Length >= wcrmye.sqfrgc(20))
                                    return wcrljo.mwkeyy(value, first, second, assembly, out message);
                                inner = 28;
                                continue;
                            case 206:
                                inner = wcrmye.sqfrgc(107);
                                continue;
                            case 207:
                                message = string.Format(wcrmyh.sqfrgm("", 58440), value);
                                inner = 2;
                                continue;
                            case 208:
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 59068)).GetHashCode();
                                inner = 30;
                                continue;
                            case 209:
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                inner = wcrmye.sqfrgc(20);
                                continue;
                        }
                }
            }
        }
    }
}
