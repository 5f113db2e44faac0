namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;

    internal static class upnpng
    {
        internal static bool ybafkt(ulong seed, string first, string
           second, System.Reflection.Assembly assembly, out string result)
        {
            result = null;
            int hash = 0;
            seed %= (ulong)upnrho.qvqupb(3162);
            int state = upnrho.qvqupb(206);
            int step = upnour.omedsk(72);
            bool forward = false;
            bool check = false;
            bool mix = false;
            while (!forward && !check)
            {
                step ^= upnrho.qvqupb(163);
                switch (step + 122)
                {
                    case 0:
                        state = upnrho.qvqupb(206);
                        step = upnour.omedsk(72);
                        break;
                    case 1:
                        switch (state)
                        {
                            case 125:
                                state = 13 ^ upnrho.qvqupb(173);
                                step = upnojs.icisvv(91);
                                break;
                            case 126:
                                if (seed % (ulong)upnrho.qvqupb(3164) >= (ulong)upnrho.qvqupb(56))
                                {
                                    check = true;
                                }
                                else
                                {
                                    state = 240 ^ upnrho.qvqupb(173);
                                    step = upnojs.icisvv(91);
                                }
                                break;
                            case 127:
                                if (seed >= (ulong)upnrho.qvqupb(3163))
                                {
                                    forward = true;
                                }
                                else
                                {
                                    state = upnrho.qvqupb(133) ^ upnrho.qvqupb(173);
                                    step = upnojs.icisvv(91);
                                }
                                break;
                            case 128:
                                mix = true;
                                check = true;
                                break;
                            default:
                                step = -5;
                                break;
                        }
                        break;
                    case 2:
                        step = -11;
                        break;
                    case 3:
                        state ^= upnrho.qvqupb(173);
                        step = upnojs.icisvv(91);
                        break;
                    default:
                        step = upnojs.icisvv(91);
                        break;
                }
            }

            if (check)
            {
                if (mix)
                {
                    seed ^= (ulong)upnrho.qvqupb(3067);
                }

                ulong rest = seed % (ulong)upnrho.qvqupb(3165);
                int phase = upnmvr.tpuqkp(53);
                while (!forward)
                {
                    phase ^= upnrho.qvqupb(222);
                    switch (phase)
                    {
                        case -109:
                            phase = -32;
                            break;
                        case -108:
                            if ((hash.ToString() + upnrhr.qvqupl("", 60067)).ToArray().Count() < upnrho.qvqupb(20))
                            {
                                phase = -27;
                            }
                            else
                            {
                                forward = true;
                            }
                            break;
                        case -107:
                            hash = rest.ToString(upnrhr.qvqupl("", 59498)).GetHashCode();
                            phase = -25;
                            break;
                        case -106:
                            result = string.Format(upnrhr.qvqupl("ƀ", 63369), seed);
                            phase = upnoxw.ctosmp(78);
                            break;
                        case -105:
                            return upnrho.qvqupb(3) != 0;
                        default:
                            phase = upnmvr.tpuqkp(53);
                            break;
                    }
                }
            }

            return upnpnh.usdjcc(seed, first, second, assembly, out
                result);
        }
    }
}
