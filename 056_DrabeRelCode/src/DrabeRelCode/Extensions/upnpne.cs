namespace DrabeRelCode.Extensions
{
    using System;
    using System.Linq;

    internal static class upnpne
    {
        internal static bool ftkxiv(ulong seed, string first, string
            second, System.Reflection.Assembly assembly, out string result)
        {
            result = null;
            int hash = 0;
            seed %= (ulong)upnrho.qvqupb(3153);
            int state = upnour.omedsk(64);
            int step = 9;
            bool forward = false;
            bool check = false;
            while (!forward && !check)
            {
                step ^= upnrho.qvqupb(160);
                switch (step - 109)
                {
                    case 0:
                        switch (state + 116)
                        {
                            case 0:
                                if (seed >= (ulong)upnrho.qvqupb(3154))
                                {
                                    forward = true;
                                }
                                else
                                {
                                    state = -11 ^ upnrho.qvqupb(253);
                                    step = upnrho.qvqupb(41);
                                }
                                break;
                            case 1:
                                state = -10 ^ upnrho.qvqupb(253);
                                step = upnrho.qvqupb(41);
                                break;
                            case 2:
                                if (seed % (ulong)upnrho.qvqupb(3155) >= (ulong)upnrho.qvqupb(15))
                                {
                                    check = true;
                                }
                                else
                                {
                                    state = -12 ^ upnrho.qvqupb(253);
                                    step = upnrho.qvqupb(41);
                                }
                                break;
                            case 3:
                                seed ^= (ulong)upnrho.qvqupb(3156);
                                check = true;
                                break;
                            default:
                                step = upnrho.qvqupb(110);
                                break;
                        }
                        break;
                    case 1:
                        state = upnour.omedsk(64);
                        step = 9;
                        break;
                    case 2:
                        step = 22;
                        break;
                    case 3:
                        state ^= upnrho.qvqupb(253);
                        step = upnrho.qvqupb(41);
                        break;
                    default:
                        step = upnrho.qvqupb(41);
                        break;
                }
            }

            if (check)
            {
                ulong rest = seed % (ulong)upnrho.qvqupb(3157);
                int phase = upnrho.qvqupb(56);
                while (!forward)
                {
                    phase ^= upnrho.qvqupb(252);
                    switch (phase)
                    {
                        case 112:
                            phase = 10;
                            break;
                        case 113:
                            hash = rest.ToString(upnrhr.qvqupl("Ǯƽ", 62396)).GetHashCode();
                            phase = 9;
                            break;
                        case 114:
                            result = string.Format(upnrhr.qvqupl("", 62473), seed);
                            phase = 14;
                            break;
                        case 115:
                            if ((hash.ToString() + upnrhr.qvqupl("", 57502)).ToArray().Count() < upnrho.qvqupb(20))
                            {
                                phase = 8;
                            }
                            else
                            {
                                forward = true;
                            }
                            break;
                        case 116:
                            return upnrho.qvqupb(3) != 0;
                        default:
                            phase = upnrho.qvqupb(56);
                            break;
                    }
                }
            }

            return upnpnf.bbobam(seed, first, second, assembly, out
                result);
        }
    }
}
