namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;

    internal static class upnpnh
    {
        internal static bool usdjcc(ulong seed, string first, string
            second, System.Reflection.Assembly assembly, out string result)
        {
            result = null;
            int hash = 0;
            seed %= (ulong)upnrho.qvqupb(3166);
            int state = upnrho.qvqupb(105);
            int step = 6;
            bool forward = false;
            bool check = false;
            bool mix = false;
            while (!forward && !check)
            {
                step ^= upnrho.qvqupb(253);
                switch (step - 122)
                {
                    case 0:
                        state = upnrho.qvqupb(105);
                        step = 6;
                        break;
                    case 1:
                        step = 0;
                        break;
                    case 2:
                        switch (state)
                        {
                            case 110:
                                if (seed >= (ulong)upnrho.qvqupb(3167))
                                {
                                    forward = true;
                                }
                                else
                                {
                                    state = upnrho.qvqupb(107) ^ upnrho.qvqupb(320);
                                    step = upnrho.qvqupb(48);
                                }
                                break;
                            case 111:
                                if (seed % (ulong)upnrho.qvqupb(3168) >= (ulong)upnrho.qvqupb(4))
                                {
                                    check = true;
                                }
                                else
                                {
                                    state = 5 ^ upnrho.qvqupb(320);
                                    step = upnrho.qvqupb(48);
                                }
                                break;
                            case 112:
                                state = 4 ^ upnrho.qvqupb(320);
                                step = upnrho.qvqupb(48);
                                break;
                            case 113:
                                mix = true;
                                check = true;
                                break;
                            default:
                                step = upnrho.qvqupb(2);
                                break;
                        }
                        break;
                    case 3:
                        state ^= upnrho.qvqupb(320);
                        step = upnrho.qvqupb(48);
                        break;
                    default:
                        step = upnrho.qvqupb(48);
                        break;
                }
            }

            if (check)
            {
                if (mix)
                {
                    seed ^= (ulong)upnrho.qvqupb(3169);
                }

                ulong rest = seed % (ulong)upnrho.qvqupb(3170);
                int phase = upnrho.qvqupb(115);
                while (!forward)
                {
                    phase ^= upnrho.qvqupb(219);
                    switch (phase)
                    {
                        case 113:
                            result = string.Format(upnrhr.qvqupl("", 57681), seed);
                            phase = 27;
                            break;
                        case 114:
                            phase = upnrho.qvqupb(100);
                            break;
                        case 115:
                            hash = rest.ToString(upnrhr.qvqupl("", 57715)).GetHashCode();
                            phase = 26;
                            break;
                        case 116:
                            if ((hash.ToString() + upnrhr.qvqupl("", 57864)).ToArray().Count() < upnrho.qvqupb(20))
                            {
                                phase = 31;
                            }
                            else
                            {
                                forward = true;
                            }
                            break;
                        case 117:
                            return upnrho.qvqupb(3) != 0;
                        default:
                            phase = upnrho.qvqupb(115);
                            break;
                    }
                }
            }

            return upnpni.lfjchj(seed, first, second, assembly, out
                result);
        }
    }
}
