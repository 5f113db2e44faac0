namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;

    internal static class upnpnq
    {
        internal static bool mhgbfo(ulong seed, string first, string
            second, System.Reflection.Assembly assembly, out string result)
        {
            result = null;
            int hash = 0;
            seed %= (ulong)upnrho.qvqupb(3205);
            int state = upnoxw.ctosmp(82);
            int step = 1;
            bool forward = false;
            bool check = false;
            while (!forward && !check)
            {
                step ^= upnrho.qvqupb(176);
                switch (step - 115)
                {
                    case 0:
                        switch (state + 123)
                        {
                            case 0:
                                if (seed % (ulong)upnrho.qvqupb(281) >= (ulong)upnrho.qvqupb(48))
                                {
                                    check = true;
                                }
                                else
                                {
                                    state = upnojs.icisvv(90) ^ upnrho.qvqupb(220);
                                    step = upnrho.qvqupb(10);
                                }
                                break;
                            case 1:
                                state = -23 ^ upnrho.qvqupb(220);
                                step = upnrho.qvqupb(10);
                                break;
                            case 2:
                                if (seed >= (ulong)upnrho.qvqupb(3206))
                                {
                                    forward = true;
                                }
                                else
                                {
                                    state = -22 ^ upnrho.qvqupb(220);
                                    step = upnrho.qvqupb(10);
                                }
                                break;
                            case 3:
                                seed ^= (ulong)upnrho.qvqupb(3147);
                                check = true;
                                break;
                            default:
                                step = 3;
                                break;
                        }
                        break;
                    case 1:
                        state = upnoxw.ctosmp(82);
                        step = 1;
                        break;
                    case 2:
                        step = 2;
                        break;
                    case 3:
                        state ^= upnrho.qvqupb(220);
                        step = upnrho.qvqupb(10);
                        break;
                    default:
                        step = upnrho.qvqupb(10);
                        break;
                }
            }

            if (check)
            {
                ulong rest = seed % (ulong)upnrho.qvqupb(3207);
                int phase = upnour.omedsk(55);
                while (!forward)
                {
                    phase ^= upnrho.qvqupb(221);
                    switch (phase)
                    {
                        case -118:
                            phase = -25;
                            break;
                        case -117:
                            if ((hash.ToString() + upnrhr.qvqupl("", 59692)).ToArray().Count() < upnrho.qvqupb(20))
                            {
                                phase = -31;
                            }
                            else
                            {
                                forward = true;
                            }
                            break;
                        case -116:
                            result = string.Format(upnrhr.qvqupl("ŧĩźǶŽݙ", 62077), seed);
                            phase = -29;
                            break;
                        case -115:
                            hash = rest.ToString(upnrhr.qvqupl("", 59682)).GetHashCode();
                            phase = upnmvr.tpuqkp(53);
                            break;
                        case -114:
                            return upnrho.qvqupb(3) != 0;
                        default:
                            phase = upnour.omedsk(55);
                            break;
                    }
                }
            }

            return upnpnr.eeggvw(seed, first, second, assembly, out
                result);
        }
    }
}
