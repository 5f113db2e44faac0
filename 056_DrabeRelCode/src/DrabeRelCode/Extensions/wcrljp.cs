namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;

    internal static class wcrljp
    {
        internal static bool ddnppu(ulong value, string first, string second, Assembly assembly, out string message)
        {
            Int32 hash = 0;
            UInt64 remainder = 0;
            Int32 inner = 0, outer = 0, selector = 0;
            message = null;
            value %= (ulong)(Int64)wcrmye.sqfrgc(2931);
            for (Int32 step = 4; ;)
            {
                switch (step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(2335);
                        step = 3;
                        continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(1827);
                        switch (selector + 214)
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
                        selector = wcrjnk.lfyylj(94);
                        step = 1;
                        continue;
                    case 4:
                        outer = wcrmye.sqfrgc(3);
                        step = 5;
                        continue;
                    case 5:
                        selector = -3;
                        step = 1;
                        continue;
                    case 6:
                        switch (outer)
                        {
                            case 214:
                                outer = wcrmye.sqfrgc(2);
                                step = 0;
                                continue;
                            case 215:
                                if (value >= (UInt64)(Int64)wcrmye.sqfrgc(2932))
                                    return wcrljq.aynnxg(value, first, second, assembly, out message);
                                outer = 15;
                                step = 0;
                                continue;
                            case 216:
                                if (value % (UInt64)(Int64)wcrmye.sqfrgc(2933) >= (UInt64)(Int64)wcrmye.sqfrgc(9))
                                {
                                    step = 10;
                                    continue;
                                }
                                outer = 14;
                                step = 0;
                                continue;
                            case 217:
                                step = 9;
                                continue;
                            default:
                                selector = -6;
                                step = 1;
                                continue;
                        }
                    case 7:
                        selector = wcrjnk.lfyylj(104);
                        step = 1;
                        continue;
                    case 9:
                        value ^= (UInt64)wcrmye.sqfrgc(2934);
                        step = 10;
                        continue;
                    case 10:
                        remainder = value % (UInt64)(Int64)wcrmye.sqfrgc(2703);
                        inner = wcrmgg.ysckcj.tehujm(136);
                        step = 11;
                        continue;
                    case 11:
                        inner ^= wcrmye.sqfrgc(2270);
                        switch (inner)
                        {
                            case -213:
                                inner = -26;
                                continue;
                            case -212:
                                if (string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 58913)).Length < wcrmye.sqfrgc(20))
                                {
                                    inner = -32;
                                    continue;
                                }
                                return wcrljq.aynnxg(value, first, second, assembly, out message);
                            case -211:
                                message = string.Format(wcrmyh.sqfrgm("", 60583), value);
                                inner = -30;
                                continue;
                            case -210:
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 60833)).GetHashCode();
                                inner = -31;
                                continue;
                            case -209:
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                inner = wcrmgg.ysckcj.tehujm(136);
                                continue;
                        }
                }
            }
        }
    }
}
