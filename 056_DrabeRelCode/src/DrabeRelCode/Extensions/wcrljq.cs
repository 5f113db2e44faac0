namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;

    internal static class wcrljq
    {
        internal static bool aynnxg(ulong value, string first, string second, Assembly assembly, out string message)
        {
            Int32 hash = 0;
            UInt64 remainder = 0;
            Int32 inner = 0, outer = 0, selector = 0;
            message = null;
            value %= (ulong)(Int64)wcrmye.sqfrgc(2935);
            for (Int32 step = 4; ;)
            {
                switch (step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(3032);
                        step = 3;
                        continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(1827);
                        switch (selector - 211)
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
                        selector = wcrmye.sqfrgc(29);
                        step = 1;
                        continue;
                    case 4:
                        outer = wcrlfq.lhpauk(117);
                        step = 5;
                        continue;
                    case 5:
                        selector = 6;
                        step = 1;
                        continue;
                    case 6:
                        selector = 4;
                        step = 1;
                        continue;
                    case 7:
                        switch (outer)
                        {
                            case -206:
                                outer = -28;
                                step = 0;
                                continue;
                            case -205:
                                if (value % (UInt64)(Int64)wcrmye.sqfrgc(76) >= (UInt64)(Int64)wcrmye.sqfrgc(71))
                                {
                                    step = 10;
                                    continue;
                                }
                                outer = -29;
                                step = 0;
                                continue;
                            case -204:
                                if (value >= (UInt64)(Int64)wcrmye.sqfrgc(2936))
                                    return wcrljr.ypbqes(value, first, second, assembly, out message);
                                outer = wcrhxi.nyjgxp(113);
                                step = 0;
                                continue;
                            case -203:
                                step = 9;
                                continue;
                            default:
                                selector = 3;
                                step = 1;
                                continue;
                        }
                    case 9:
                        value ^= (UInt64)wcrmye.sqfrgc(2937);
                        step = 10;
                        continue;
                    case 10:
                        remainder = value % (UInt64)(Int64)wcrmye.sqfrgc(71);
                        inner = wcrmgg.ysckcj.tehujm(121);
                        step = 11;
                        continue;
                    case 11:
                        inner ^= wcrmye.sqfrgc(2271);
                        switch (inner)
                        {
                            case -207:
                                message = string.Format(wcrmyh.sqfrgm("", 59075), value);
                                inner = -25;
                                continue;
                            case -206:
                                inner = wcrlfq.lhpauk(107);
                                continue;
                            case -205:
                                if (string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 63224)).Length < wcrmye.sqfrgc(20))
                                {
                                    inner = -29;
                                    continue;
                                }
                                return wcrljr.ypbqes(value, first, second, assembly, out message);
                            case -204:
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 58667)).GetHashCode();
                                inner = -31;
                                continue;
                            case -203:
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                inner = wcrmgg.ysckcj.tehujm(121);
                                continue;
                        }
                }
            }
        }
    }
}
