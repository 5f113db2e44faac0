/*
 * Reduces a ulong key and drives it through a state machine that opens at state 6. It finishes
 * with either a boolean from upnrho.qvqupb(3) or a call to upnpoh.skfdww. State 1 picks the next
 * state from a masked branch, and state 4 switches on route to compare key with a bound or test
 * its remainder. State 12 XORs the key. State 14 runs an inner loop on inner that hashes a
 * remainder, writes message and checks a string length.
 */
namespace DrabeRelCode.Extensions
{
	static class upnpog
	{
        internal static bool pciygt(ulong key, string primary, string secondary, System.Reflection.Assembly assembly, out string message)
        {
            int hash = default(int);
            ulong remainder = 0;
            int inner = 0, route = 0, branch = 0;
            message = null;
            // Every later test and the final call use this reduced key; a divisor of zero would
            // throw DivideByZeroException.
            key %= (ulong)upnrho.qvqupb(3272);

            // Each case assigns state itself; a negative state ends the loop and leads to
            // upnpoh.skfdww.
            for (int state = 6; state >= 0; )
            {
                switch (state)
                {
                    case 0:
                        route ^= upnrho.qvqupb(252);
                        state = 3;
                        continue;
                    case 1:
                        branch ^= upnrho.qvqupb(164);
                        // Adding 118 maps masked branch values -118 to -115 onto states 4, 6, 7
                        // and 0; other values pass through state 3.
                        switch (branch + 118)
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
                        branch = upnmvr.tpuqkp(60);
                        state = 1;
                        continue;
                    case 4:
                        // Route values 118 to 121 are handled; 121, for example, goes to the XOR
                        // in state 12.
                        switch (route - 118)
                        {
                            case 0:
                                route = 12;
                                state = 0;
                                continue;
                            case 1:
                                // A key at or above this bound exits before any XOR or hashing and
                                // is forwarded as reduced.
                                if (key >= (ulong)upnrho.qvqupb(3273))
                                {
                                    state = -1;
                                    continue;
                                }
                                route = 2;
                                state = 0;
                                continue;
                            case 2:
                                // Reaching the threshold jumps to state 13 and skips the XOR.
                                if (key % (ulong)upnrho.qvqupb(3274) >= (ulong)upnrho.qvqupb(10))
                                {
                                    state = 13;
                                    continue;
                                }
                                route = 3;
                                state = 0;
                                continue;
                            case 3:
                                state = 12;
                                continue;
                        }
                        // An unmatched route reloads branch from upnour.omedsk and dispatches
                        // again.
                        branch = upnour.omedsk(64);
                        state = 1;
                        continue;
                    case 6:
                        route = upnrho.qvqupb(52);
                        branch = -15;
                        state = 1;
                        continue;
                    case 7:
                        branch = -16;
                        state = 1;
                        continue;
                    case 12:
                        key ^= (ulong)upnrho.qvqupb(3275);
                        state = 13;
                        continue;
                    case 13:
                        remainder = key % (ulong)upnrho.qvqupb(3276);
                        inner = upnrho.qvqupb(2);
                        state = 14;
                        continue;
                    case 14:
                        // The mask is XORed in on every pass while state stays 14, so a value set
                        // in a case is matched only after that XOR.
                        inner ^= upnrho.qvqupb(163);
                        switch (inner)
                        {
                            case 124:
                                hash = remainder.ToString(upnrhr.qvqupl("", 62926)).GetHashCode();
                                inner = 3;
                                continue;
                            case 125:
                                message = string.Format(upnrhr.qvqupl("", 60760), key);
                                inner = 253;
                                continue;
                            case 126:
                                // If hash has not been set yet its text is "0"; under the bound
                                // the inner loop continues, otherwise state -1 ends it.
                                if ((hash.ToString() + upnrhr.qvqupl("", 58389)).Length < upnrho.qvqupb(20))
                                {
                                    inner = upnrho.qvqupb(3);
                                    continue;
                                }
                                state = -1;
                                continue;
                            case 127:
                                inner = 2;
                                continue;
                            case 128:
                                // Returns without calling upnpoh.skfdww, keeping message as case
                                // 125 left it, or null.
                                return upnrho.qvqupb(3) != 0;
                        }
                        inner = upnrho.qvqupb(2);
                        continue;
                }
            }

            return upnpoh.skfdww(key, primary, secondary, assembly, out message);
        }
    }
}
