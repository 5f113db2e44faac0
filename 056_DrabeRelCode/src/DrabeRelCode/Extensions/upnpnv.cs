namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;

    internal static class upnpnv
    {
        internal static bool cofltd(ulong seed, string first, string
            second, System.Reflection.Assembly assembly, out string result)
        {
            result = null;
            int hash = 0;
            seed %= (ulong)upnrho.qvqupb(3225);
            int state = upnmvr.tpuqkp(56);
            int step = -23;
            bool forward = false;
            bool check = false;
            bool mix = false;
            while (!forward && !check)
            {
                step ^= upnrho.qvqupb(163);
                switch (step + 111)
                {
                    case 0:
                        state = upnmvr.tpuqkp(56);
                        step = -23;
                        break;
                    case 1:
                        switch (state)
                        {
                            case -117:
                                if (seed % (ulong)upnrho.qvqupb(3227) >= (ulong)upnrho.qvqupb(9))
                                {
                                    check = true;
                                }
                                else
                                {
                                    state = -4 ^ upnrho.qvqupb(195);
                                    step = upnojs.icisvv(93);
                                }
                                break;
                            case -116:
                                state = -2 ^ upnrho.qvqupb(195);
                                step = upnojs.icisvv(93);
                                break;
                            case -115:
                                if (seed >= (ulong)upnrho.qvqupb(3226))
                                {
                                    forward = true;
                                }
                                else
                                {
                                    state = upnmvr.tpuqkp(52) ^ upnrho.qvqupb(195);
                                    step = upnojs.icisvv(93);
                                }
                                break;
                            case -114:
                                mix = true;
                                check = true;
                                break;
                            default:
                                step = -20;
                                break;
                        }
                        break;
                    case 2:
                        step = -18;
                        break;
                    case 3:
                        state ^= upnrho.qvqupb(195);
                        step = upnojs.icisvv(93);
                        break;
                    default:
                        step = upnojs.icisvv(93);
                        break;
                }
            }

            if (check)
            {
                if (mix)
                {
                    seed ^= (ulong)upnrho.qvqupb(3228);
                }

                ulong rest = seed % (ulong)upnrho.qvqupb(2615);
                int phase = upnmvr.tpuqkp(61);
                while (!forward)
                {
                    phase ^= upnrho.qvqupb(320);
                    switch (phase)
                    {
                        case -114:
                            if ((hash.ToString() + upnrhr.qvqupl("", 59175)).ToArray().Count() >= upnrho.qvqupb(20))
                            {
                                forward = true;
                            }
                            else
                            {
                                phase = -28;
                            }
                            break;
                        case -113:
                            hash = rest.ToString(upnrhr.qvqupl("", 59351)).GetHashCode();
                            phase = -6;
                            break;
                        case -112:
                            result = string.Format(upnrhr.qvqupl("Ę", 61836), seed);
                            phase = upnmvr.tpuqkp(53);
                            break;
                        case -111:
                            phase = -27;
                            break;
                        case -110:
                            return upnrho.qvqupb(3) != 0;
                        default:
                            phase = upnmvr.tpuqkp(61);
                            break;
                    }
                }
            }

            return upnpnw.pmyquy(seed, first, second, assembly, out
                result);
        }
    }
}
