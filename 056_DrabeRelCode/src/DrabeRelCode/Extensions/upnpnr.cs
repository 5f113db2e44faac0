namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;

    internal static class upnpnr
    {
        internal static bool eeggvw(ulong seed, string first, string
            second, System.Reflection.Assembly assembly, out string result)
        {
            result = null;
            int hash = 0;
            seed %= (ulong)upnrho.qvqupb(3208);
            int state = upnrho.qvqupb(48);
            int step = -4;
            bool forward = false;
            bool check = false;
            while (!forward && !check)
            {
                step ^= upnrho.qvqupb(220);
                switch (step + 112)
                {
                    case 0:
                        switch (state - 125)
                        {
                            case 0:
                                if (seed >= (ulong)upnrho.qvqupb(3209))
                                {
                                    forward = true;
                                }
                                else
                                {
                                    state = 4 ^ upnrho.qvqupb(252);
                                    step = upnmvr.tpuqkp(56);
                                }
                                break;
                            case 1:
                                if (seed % (ulong)upnrho.qvqupb(3210) >= (ulong)upnrho.qvqupb(10))
                                {
                                    check = true;
                                }
                                else
                                {
                                    state = 250 ^ upnrho.qvqupb(252);
                                    step = upnmvr.tpuqkp(56);
                                }
                                break;
                            case 2:
                                state = upnrho.qvqupb(29) ^ upnrho.qvqupb(252);
                                step = upnmvr.tpuqkp(56);
                                break;
                            case 3:
                                seed ^= (ulong)upnrho.qvqupb(3211);
                                check = true;
                                break;
                            default:
                                step = upnmvr.tpuqkp(59);
                                break;
                        }
                        break;
                    case 1:
                        state = upnrho.qvqupb(48);
                        step = -4;
                        break;
                    case 2:
                        step = -3;
                        break;
                    case 3:
                        state ^= upnrho.qvqupb(252);
                        step = upnmvr.tpuqkp(56);
                        break;
                    default:
                        step = upnmvr.tpuqkp(56);
                        break;
                }
            }

            if (check)
            {
                ulong rest = seed % (ulong)upnrho.qvqupb(3212);
                int phase = upnoxw.ctosmp(81);
                while (!forward)
                {
                    phase ^= upnrho.qvqupb(221);
                    switch (phase)
                    {
                        case -113:
                            if ((hash.ToString() + upnrhr.qvqupl("ŏil߀Ú", 62560)).ToArray().Count() >= upnrho.qvqupb(20))
                            {
                                forward = true;
                            }
                            else
                            {
                                phase = -3;
                            }
                            break;
                        case -112:
                            result = string.Format(upnrhr.qvqupl("", 61882), seed);
                            phase = -2;
                            break;
                        case -111:
                            hash = rest.ToString(upnrhr.qvqupl("", 62517)).GetHashCode();
                            phase = upnour.omedsk(70);
                            break;
                        case -110:
                            phase = -1;
                            break;
                        case -109:
                            return upnrho.qvqupb(3) != 0;
                        default:
                            phase = upnoxw.ctosmp(81);
                            break;
                    }
                }
            }

            return upnpns.sjgqdx(seed, first, second, assembly, out
                result);
        }
    }
}
