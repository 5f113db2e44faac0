namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;

    internal static class wcrljj
    {
        internal static bool vvjldr(ulong value, string first, string second, Assembly assembly, out string message)
        {
            Int32 hash = 0;
            UInt64 remainder = 0;
            Int32 inner = 0, outer = 0, selector = 0;
            message = null;
            value %= (ulong)(Int64)wcrmye.sqfrgc(2906);
            for (Int32 step = 7; ;)
            {
                switch (step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(3032);
                        step = 3;
                        continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(118);
                        switch (selector - 200)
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
                        selector = wcrmye.sqfrgc(72);
                        step = 1;
                        continue;
                    case 4:
                        switch (outer + 211)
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
                        selector = 4;
                        step = 1;
                        continue;
                    case 6:
                        selector = wcrmye.sqfrgc(47);
                        step = 1;
                        continue;
                    case 7:
                        outer = wcrjnk.lfyylj(91);
                        selector = 5;
                        step = 1;
                        continue;
                    case 9:
                        if (value % (UInt64)(Int64)wcrmye.sqfrgc(2908) >= (UInt64)(Int64)wcrmye.sqfrgc(10))
                        {
                            step = 13;
                            continue;
                        }
                        outer = -26;
                        step = 0;
                        continue;
                    case 10:
                        outer = -8;
                        step = 0;
                        continue;
                    case 11:
                        if (value >= (UInt64)(Int64)wcrmye.sqfrgc(2907))
                            return wcrljk.xpsimt(value, first, second, assembly, out message);
                        outer = -5;
                        step = 0;
                        continue;
                    case 12:
                        value ^= (UInt64)wcrmye.sqfrgc(2909);
                        step = 13;
                        continue;
                    case 13:
                        remainder = value % (UInt64)(Int64)wcrmye.sqfrgc(2910);
                        inner = wcrlfq.lhpauk(123);
                        step = 14;
                        continue;
                    case 14:
                        inner ^= wcrmye.sqfrgc(2265);
                        switch (inner)
                        {
                            case -203:
                                message = string.Format(wcrmyh.sqfrgm("", 58704), value);
                                inner = -16;
                                continue;
                            case -202:
                                if (string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 58394)).Length < wcrmye.sqfrgc(20))
                                {
                                    inner = -4;
                                    continue;
                                }
                                return wcrljk.xpsimt(value, first, second, assembly, out message);
                            case -201:
                                inner = -2;
                                continue;
                            case -200:
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 57505)).GetHashCode();
                                inner = -1;
                                continue;
                            case -199:
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                inner = wcrlfq.lhpauk(123);
                                continue;
                        }
                }
            }
        }
    }
}
