namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;

    internal static class wcrljk
    {
        internal static bool xpsimt(ulong value, string first, string second, Assembly assembly, out string message)
        {
            Int32 hash = 0;
            UInt64 remainder = 0;
            Int32 inner = 0, outer = 0, selector = 0;
            message = null;
            value %= (ulong)(Int64)wcrmye.sqfrgc(2911);
            for (Int32 step = 6; ;)
            {
                switch (step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(2272);
                        step = 3;
                        continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(1827);
                        switch (selector + 201)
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
                        selector = wcrlfq.lhpauk(120);
                        step = 1;
                        continue;
                    case 4:
                        switch (outer - 209)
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
                        selector = -24;
                        step = 1;
                        continue;
                    case 6:
                        outer = wcrmye.sqfrgc(3);
                        selector = -22;
                        step = 1;
                        continue;
                    case 7:
                        selector = -23;
                        step = 1;
                        continue;
                    case 9:
                        if (value >= (UInt64)(Int64)wcrmye.sqfrgc(2912))
                            return wcrljl.oypvwn(value, first, second, assembly, out message);
                        outer = 3;
                        step = 0;
                        continue;
                    case 10:
                        if (value % (UInt64)(Int64)wcrmye.sqfrgc(2913) >= (UInt64)(Int64)wcrmye.sqfrgc(55))
                        {
                            step = 13;
                            continue;
                        }
                        outer = 5;
                        step = 0;
                        continue;
                    case 11:
                        outer = 2;
                        step = 0;
                        continue;
                    case 12:
                        value ^= (UInt64)wcrmye.sqfrgc(2914);
                        step = 13;
                        continue;
                    case 13:
                        remainder = value % (UInt64)(Int64)wcrmye.sqfrgc(2915);
                        inner = wcrmye.sqfrgc(47);
                        step = 14;
                        continue;
                    case 14:
                        inner ^= wcrmye.sqfrgc(2272);
                        switch (inner)
                        {
                            case 212:
                                if (string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 58953)).Length >= wcrmye.sqfrgc(20))
                                    return wcrljl.oypvwn(value, first, second, assembly, out message);
                                inner = 4;
                                continue;
                            case 213:
                                message = string.Format(wcrmyh.sqfrgm("", 59592), value);
                                inner = 9;
                                continue;
                            case 214:
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 59398)).GetHashCode();
                                inner = wcrmye.sqfrgc(29);
                                continue;
                            case 215:
                                inner = 6;
                                continue;
                            case 216:
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                inner = wcrmye.sqfrgc(47);
                                continue;
                        }
                }
            }
        }
    }
}
