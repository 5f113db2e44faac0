/*
 * Reduces a ulong key and steps through a state machine that starts in state 6. It then either
 * returns a fixed boolean from upnrho.qvqupb(3) or hands the key, possibly XORed, to
 * upnpoa.kkopjq. State 1 turns a masked branch into the next state, and state 4 switches on route
 * to compare key with a bound or a remainder threshold. State 12 XORs key before state 13 takes a
 * remainder, and state 14 then loops on inner, hashing that remainder, formatting message and
 * testing a string length.
 */
namespace DrabeRelCode.Extensions
{
	static class upnpnz
	{
        internal static bool cgupbv(ulong key, string primary, string secondary, System.Reflection.Assembly assembly, out string message)
        {
            int hash = default(int);
            ulong remainder = 0;
            int inner = 0, route = 0, branch = 0;
            // Every path must assign the out parameter; the format case or the delegated call may
            // later replace this null.
            message = null;
            // Changes the key that every later test and the final call receive; if upnrho.qvqupb
            // returned zero here, DivideByZeroException would be thrown.
            key %= (ulong)upnrho.qvqupb(3243);

            for (int state = 6; state >= 0; )
            {
                switch (state)
                {
                    case 0:
                        route ^= upnrho.qvqupb(160);
                        state = 3;
                        continue;
                    case 1:
                        branch ^= upnrho.qvqupb(163);
                        // Adding 124 maps masked branch values -124 to -121 onto states 4, 6, 7
                        // and 0; any other value falls to state 3 for a new branch.
                        switch (branch + 124)
                        {
                            case 0:
                                state = 4;
                                continue;
                            case 1:
                                state = 6;
                                continue;
                            case 2:
                                state = 7;
                                continue;
                            case 3:
                                state = 0;
                                continue;
                        }
                        state = 3;
                        continue;
                    case 3:
                        branch = upnmvr.tpuqkp(52);
                        state = 1;
                        continue;
                    case 4:
                        // Handles route values 113 to 116; any other route sets branch to -8 and
                        // goes back through the dispatcher.
                        switch (route - 113)
                        {
                            case 0:
                                route = 8;
                                state = 0;
                                continue;
                            case 1:
                                // Meeting the threshold jumps to state 13 and skips the XOR in
                                // state 12, so the key passed on is only the reduced one.
                                if (key % (ulong)upnrho.qvqupb(3164) >= (ulong)upnrho.qvqupb(48))
                                {
                                    state = 13;
                                    continue;
                                }
                                route = 13;
                                state = 0;
                                continue;
                            case 2:
                                if (key >= (ulong)upnrho.qvqupb(3244))
                                {
                                    // Exits before the remainder and hash steps run, leaving
                                    // message null until the delegated call assigns it.
                                    state = -1;
                                    continue;
                                }
                                route = 11;
                                state = 0;
                                continue;
                            case 3:
                                state = 12;
                                continue;
                        }
                        branch = -8;
                        state = 1;
                        continue;
                    case 6:
                        route = upnrho.qvqupb(15);
                        branch = -6;
                        state = 1;
                        continue;
                    case 7:
                        branch = -5;
                        state = 1;
                        continue;
                    case 12:
                        key ^= (ulong)upnrho.qvqupb(3245);
                        state = 13;
                        continue;
                    case 13:
                        remainder = key % (ulong)upnrho.qvqupb(3246);
                        inner = upnrho.qvqupb(206);
                        state = 14;
                        continue;
                    case 14:
                        // The same mask is XORed in on every pass, so each value a case assigns is
                        // transformed before it is matched; state is unchanged, so the loop
                        // repeats this step.
                        inner ^= upnrho.qvqupb(160);
                        switch (inner)
                        {
                            case 116:
                                inner = 13;
                                continue;
                            case 117:
                                message = string.Format(upnrhr.qvqupl("", 62579), key);
                                inner = upnrho.qvqupb(2);
                                continue;
                            case 118:
                                hash = remainder.ToString(upnrhr.qvqupl("", 58032)).GetHashCode();
                                inner = 14;
                                continue;
                            case 119:
                                // The hash text is at most 11 characters, or "0" if hash is still
                                // unset; below the bound the inner loop continues, and at or above
                                // it state -1 ends the loop.
                                if ((hash.ToString() + upnrhr.qvqupl("", 63707)).Length < upnrho.qvqupb(20))
                                {
                                    inner = 12;
                                    continue;
                                }
                                state = -1;
                                continue;
                            case 120:
                                // Returning here skips upnpoa.kkopjq, so message keeps whatever
                                // this method last set.
                                return upnrho.qvqupb(3) != 0;
                        }
                        inner = upnrho.qvqupb(206);
                        continue;
                }
            }

            return upnpoa.kkopjq(key, primary, secondary, assembly, out message);
        }
    }
}
