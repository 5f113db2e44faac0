namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;

    internal static class wcrljm
    {
        internal static bool exfnil(ulong value, string first, string second, Assembly assembly, out string message)
        {
            Int32 hash = 0;
            UInt64 remainder = 0;
            Int32 inner = 0, outer = 0, selector = 0;
            message = null;
            value %= (ulong)(Int64)wcrmye.sqfrgc(2920);
            for (Int32 step = 4; ;)
            {
                switch (step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(2915);
                        step = 3;
                        continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(1827);
                        switch (selector + 209)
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
                        selector = wcrlfq.lhpauk(107);
                        step = 1;
                        continue;
                    case 4:
                        outer = wcrmye.sqfrgc(2);
                        step = 5;
                        continue;
                    case 5:
                        selector = -30;
                        step = 1;
                        continue;
                    case 6:
                        switch (outer)
                        {
                            case 213:
                                if (value >= (UInt64)(Int64)wcrmye.sqfrgc(2921))
                                    return wcrljn.aetrqt(value, first, second, assembly, out message);
                                outer = 3;
                                step = 0;
                                continue;
                            case 214:
                                outer = 2;
                                step = 0;
                                continue;
                            case 215:
                                if (value % (UInt64)(Int64)wcrmye.sqfrgc(47) >= (UInt64)(Int64)wcrmye.sqfrgc(55))
                                {
                                    step = 10;
                                    continue;
                                }
                                outer = 12;
                                step = 0;
                                continue;
                            case 216:
                                step = 9;
                                continue;
                            default:
                                selector = -1;
                                step = 1;
                                continue;
                        }
                    case 7:
                        selector = -31;
                        step = 1;
                        continue;
                    case 9:
                        value ^= (UInt64)wcrmye.sqfrgc(2922);
                        step = 10;
                        continue;
                    case 10:
                        remainder = value % (UInt64)(Int64)wcrmye.sqfrgc(214);
                        inner = wcrmye.sqfrgc(29);
                        step = 11;
                        continue;
                    case 11:
                        inner ^= wcrmye.sqfrgc(2335);
                        switch (inner)
                        {
                            case 209:
                                inner = 6;
                                continue;
                            case 210:
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 61454)).GetHashCode();
                                inner = wcrmye.sqfrgc(20);
                                continue;
                            case 211:
                                message = string.Format(wcrmyh.sqfrgm("", 59200), value);
                                inner = 2;
                                continue;
                            case 212:
                                if (string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 63225)).Length < wcrmye.sqfrgc(20))
                                {
                                    inner = 4;
                                    continue;
                                }
                                return wcrljn.aetrqt(value, first, second, assembly, out message);
                            case 213:
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                inner = wcrmye.sqfrgc(29);
                                continue;
                        }
                }
            }
        }
    }
}
