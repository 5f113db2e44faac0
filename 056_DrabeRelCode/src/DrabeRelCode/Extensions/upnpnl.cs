namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;

    internal static class upnpnl
    {
        internal static bool ycakjm(ulong seed, string first, string
            second, System.Reflection.Assembly assembly, out string result)
        {
            result = null;
            int hash = 0;
            seed %= (ulong)upnrho.qvqupb(3181);
            int state = upnrho.qvqupb(55);
            int step = -29;
            bool forward = false;
            bool check = false;
            bool mix = false;
            while (!forward && !check)
            {
                step ^= upnrho.qvqupb(221);
                switch (step + 117)
                {
                    case 0:
                        state = upnrho.qvqupb(55);
                        step = -29;
                        break;
                    case 1:
                        switch (state)
                        {
                            case 125:
                                if (seed >= (ulong)upnrho.qvqupb(3182))
                                {
                                    forward = true;
                                }
                                else
                                {
                                    state = 14 ^ upnrho.qvqupb(172);
                                    step = upnoxw.ctosmp(84);
                                }
                                break;
                            case 126:
                                state = 15 ^ upnrho.qvqupb(172);
                                step = upnoxw.ctosmp(84);
                                break;
                            case 127:
                                if (seed % (ulong)upnrho.qvqupb(3183) >= (ulong)upnrho.qvqupb(20))
                                {
                                    check = true;
                                }
                                else
                                {
                                    state = 241 ^ upnrho.qvqupb(172);
                                    step = upnoxw.ctosmp(84);
                                }
                                break;
                            case 128:
                                mix = true;
                                check = true;
                                break;
                            default:
                                step = -26;
                                break;
                        }
                        break;
                    case 2:
                        step = upnour.omedsk(55);
                        break;
                    case 3:
                        state ^= upnrho.qvqupb(172);
                        step = upnoxw.ctosmp(84);
                        break;
                    default:
                        step = upnoxw.ctosmp(84);
                        break;
                }
            }

            if (check)
            {
                if (mix)
                {
                    seed ^= (ulong)upnrho.qvqupb(3184);
                }

                ulong rest = seed % (ulong)upnrho.qvqupb(3185);
                int phase = upnojs.icisvv(90);
                while (!forward)
                {
                    phase ^= upnrho.qvqupb(221);
                    switch (phase)
                    {
                        case -121:
                            phase = -22;
                            break;
                        case -120:
                            result = string.Format(upnrhr.qvqupl("", 59380), seed);
                            phase = -26;
                            break;
                        case -119:
                            if ((hash.ToString() + upnrhr.qvqupl("", 61844)).ToArray().Count() < upnrho.qvqupb(20))
                            {
                                phase = -27;
                            }
                            else
                            {
                                forward = true;
                            }
                            break;
                        case -118:
                            hash = rest.ToString(upnrhr.qvqupl("", 60137)).GetHashCode();
                            phase = -28;
                            break;
                        case -117:
                            return upnrho.qvqupb(3) != 0;
                        default:
                            phase = upnojs.icisvv(90);
                            break;
                    }
                }
            }

            return upnpnm.ryxexz(seed, first, second, assembly, out
                result);
        }
    }
}
