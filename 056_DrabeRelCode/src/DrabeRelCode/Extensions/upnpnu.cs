namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;

    internal static class upnpnu
    {
        internal static bool gbgfoe(ulong seed, string first, string
            second, System.Reflection.Assembly assembly, out string result)
        {
            result = null;
            int hash = 0;
            seed %= (ulong)upnrho.qvqupb(3221);
            int state = upnrho.qvqupb(100);
            int step = -1;
            bool forward = false;
            bool check = false;
            while (!forward && !check)
            {
                step ^= upnrho.qvqupb(160);
                switch (step + 125)
                {
                    case 0:
                        switch (state - 114)
                        {
                            case 0:
                                if (seed % (ulong)upnrho.qvqupb(3223) >= (ulong)upnrho.qvqupb(9))
                                {
                                    check = true;
                                }
                                else
                                {
                                    state = 26 ^ upnrho.qvqupb(220);
                                    step = upnojs.icisvv(91);
                                }
                                break;
                            case 1:
                                if (seed >= (ulong)upnrho.qvqupb(3222))
                                {
                                    forward = true;
                                }
                                else
                                {
                                    state = 29 ^ upnrho.qvqupb(220);
                                    step = upnojs.icisvv(91);
                                }
                                break;
                            case 2:
                                state = upnrho.qvqupb(107) ^ upnrho.qvqupb(220);
                                step = upnojs.icisvv(91);
                                break;
                            case 3:
                                seed ^= (ulong)upnrho.qvqupb(3224);
                                check = true;
                                break;
                            default:
                                step = -3;
                                break;
                        }
                        break;
                    case 1:
                        state = upnrho.qvqupb(100);
                        step = -1;
                        break;
                    case 2:
                        step = upnoxw.ctosmp(81);
                        break;
                    case 3:
                        state ^= upnrho.qvqupb(220);
                        step = upnojs.icisvv(91);
                        break;
                    default:
                        step = upnojs.icisvv(91);
                        break;
                }
            }

            if (check)
            {
                ulong rest = seed % (ulong)upnrho.qvqupb(222);
                int phase = upnrho.qvqupb(4);
                while (!forward)
                {
                    phase ^= upnrho.qvqupb(222);
                    switch (phase)
                    {
                        case 123:
                            hash = rest.ToString(upnrhr.qvqupl("", 62488)).GetHashCode();
                            phase = 15;
                            break;
                        case 124:
                            if ((hash.ToString() + upnrhr.qvqupl("", 60468)).ToArray().Count() < upnrho.qvqupb(20))
                            {
                                phase = 14;
                            }
                            else
                            {
                                forward = true;
                            }
                            break;
                        case 125:
                            result = string.Format(upnrhr.qvqupl("ٯǻ", 61922), seed);
                            phase = 12;
                            break;
                        case 126:
                            phase = upnrho.qvqupb(52);
                            break;
                        case 127:
                            return upnrho.qvqupb(3) != 0;
                        default:
                            phase = upnrho.qvqupb(4);
                            break;
                    }
                }
            }

            return upnpnv.cofltd(seed, first, second, assembly, out
                result);
        }
    }
}
