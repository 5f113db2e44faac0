namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;

    internal static class upnpno
    {
        internal static bool jfmjly(ulong seed, string first, string
            second, System.Reflection.Assembly assembly, out string result)
        {
            result = null;
            int hash = 0;
            seed %= (ulong)upnrho.qvqupb(3196);
            int state = upnour.omedsk(70);
            int step = -25;
            bool forward = false;
            bool check = false;
            bool mix = false;
            while (!forward && !check)
            {
                step ^= upnrho.qvqupb(320);
                switch (step + 112)
                {
                    case 0:
                        state = upnour.omedsk(70);
                        step = -25;
                        break;
                    case 1:
                        switch (state)
                        {
                            case -113:
                                state = upnmvr.tpuqkp(51) ^ upnrho.qvqupb(195);
                                step = upnoxw.ctosmp(80);
                                break;
                            case -112:
                                if (seed >= (ulong)upnrho.qvqupb(3197))
                                {
                                    forward = true;
                                }
                                else
                                {
                                    state = -29 ^ upnrho.qvqupb(195);
                                    step = upnoxw.ctosmp(80);
                                }
                                break;
                            case -111:
                                if (seed % (ulong)upnrho.qvqupb(3198) >= (ulong)upnrho.qvqupb(73))
                                {
                                    check = true;
                                }
                                else
                                {
                                    state = -32 ^ upnrho.qvqupb(195);
                                    step = upnoxw.ctosmp(80);
                                }
                                break;
                            case -110:
                                mix = true;
                                check = true;
                                break;
                            default:
                                step = -28;
                                break;
                        }
                        break;
                    case 2:
                        step = upnmvr.tpuqkp(53);
                        break;
                    case 3:
                        state ^= upnrho.qvqupb(195);
                        step = upnoxw.ctosmp(80);
                        break;
                    default:
                        step = upnoxw.ctosmp(80);
                        break;
                }
            }

            if (check)
            {
                if (mix)
                {
                    seed ^= (ulong)upnrho.qvqupb(3199);
                }

                ulong rest = seed % (ulong)upnrho.qvqupb(3200);
                int phase = upnrho.qvqupb(48);
                while (!forward)
                {
                    phase ^= upnrho.qvqupb(222);
                    switch (phase)
                    {
                        case 116:
                            hash = rest.ToString(upnrhr.qvqupl("", 58390)).GetHashCode();
                            phase = 5;
                            break;
                        case 117:
                            result = string.Format(upnrhr.qvqupl("", 58588), seed);
                            phase = 11;
                            break;
                        case 118:
                            if ((hash.ToString() + upnrhr.qvqupl("", 57870)).ToArray().Count() < upnrho.qvqupb(20))
                            {
                                phase = upnrho.qvqupb(73);
                            }
                            else
                            {
                                forward = true;
                            }
                            break;
                        case 119:
                            phase = 4;
                            break;
                        case 120:
                            return upnrho.qvqupb(3) != 0;
                        default:
                            phase = upnrho.qvqupb(48);
                            break;
                    }
                }
            }

            return upnpnp.wghbac(seed, first, second, assembly, out
                result);
        }
    }
}
