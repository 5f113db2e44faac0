namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;
    using System.Reflection;

    internal static class wcrljr
    {
        internal static bool ypbqes(ulong value, string first, string second, Assembly assembly, out string message)
        {
            Int32 hash = 0;
            UInt64 remainder = 0;
            Int32 inner = 0, outer = 0, selector = 0;
            message = null;
            value %= (ulong)(Int64)wcrmye.sqfrgc(2938);
            for (Int32 step = 6; ;)
            {
                switch (step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(2269);
                        step = 3;
                        continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(2272);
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
                        selector = wcrjnk.lfyylj(96);
                        step = 1;
                        continue;
                    case 4:
                        switch (outer + 208)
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
                        selector = wcrjnk.lfyylj(104);
                        step = 1;
                        continue;
                    case 6:
                        outer = wcrhxi.nyjgxp(100);
                        selector = -2;
                        step = 1;
                        continue;
                    case 7:
                        selector = -1;
                        step = 1;
                        continue;
                    case 9:
                        if (value % (UInt64)(Int64)wcrmye.sqfrgc(2883) >= (UInt64)(Int64)wcrmye.sqfrgc(29))
                        {
                            step = 13;
                            continue;
                        }
                        outer = -1;
                        step = 0;
                        continue;
                    case 10:
                        outer = wcrjnk.lfyylj(96);
                        step = 0;
                        continue;
                    case 11:
                        if (value >= (UInt64)(Int64)wcrmye.sqfrgc(2939))
                            return wcrljs.kdmypp(value, first, second, assembly, out message);
                        outer = -4;
                        step = 0;
                        continue;
                    case 12:
                        value ^= (UInt64)wcrmye.sqfrgc(2940);
                        step = 13;
                        continue;
                    case 13:
                        remainder = value % (UInt64)(Int64)wcrmye.sqfrgc(2941);
                        inner = wcrhxi.nyjgxp(100);
                        step = 14;
                        continue;
                    case 14:
                        inner ^= wcrmye.sqfrgc(2915);
                        switch (inner)
                        {
                            case -216:
                                inner = wcrjnk.lfyylj(104);
                                continue;
                            case -215:
                                message = string.Format(wcrmyh.sqfrgm("", 59875), value);
                                inner = -8;
                                continue;
                            case -214:
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 60988)).GetHashCode();
                                inner = -1;
                                continue;
                            case -213:
                                if (string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 61646)).Length < wcrmye.sqfrgc(20))
                                {
                                    inner = -3;
                                    continue;
                                }
                                return wcrljs.kdmypp(value, first, second, assembly, out message);
                            case -212:
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                inner = wcrhxi.nyjgxp(100);
                                continue;
                        }
                }
            }
        }
    }
}
