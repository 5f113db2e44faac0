/*
 * Reduces a ulong key and runs it through a state machine entered at state 4. It ends by returning
 * a boolean from upnrho.qvqupb(3) or the result of upnpoj.rdkkum on the key. State 1 maps a masked
 * branch to states 4, 6, 7 or 0, and state 6 switches on route to test the key against a remainder
 * threshold or a bound. State 9 XORs the key on the way to state 10. States 10 and 11 hash a
 * remainder, set message and check a string length.
 */
namespace DrabeRelCode.Extensions
{
	static class upnpoi
	{
        internal static bool gjqbyf(ulong key, string primary, string secondary, System.Reflection.Assembly assembly, out string message)
        {
            // Still 0 if the length test in case -115 runs before case -113 hashes the remainder.
            int hash = default(int);
            ulong remainder = 0;
            int inner = 0, route = 0, branch = 0;
            message = null;
            // Bounds key below the divisor for all later tests and for the final call.
            key %= (ulong)upnrho.qvqupb(3280);

            for (int state = 4; state >= 0; )
            {
                switch (state)
                {
                    case 0:
                        route ^= upnrho.qvqupb(222);
                        state = 3;
                        continue;
                    case 1:
                        branch ^= upnrho.qvqupb(163);
                        // Adding 111 maps masked branch values -111 to -108 onto states 4, 6, 7
                        // and 0; for example, -110 gives state 6, the route switch.
                        switch (branch + 111)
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
                        branch = upnojs.icisvv(93);
                        state = 1;
                        continue;
                    case 4:
                        // Seeds route and sets branch to -23 before the first dispatch.
                        route = upnrho.qvqupb(20);
                        branch = -23;
                        state = 1;
                        continue;
                    case 6:
                        // Route values 111 to 114 are handled, and 114 goes to state 9 and the key
                        // XOR; unmatched values set branch and redispatch.
                        switch (route)
                        {
                            case 111:
                                if (key % (ulong)upnrho.qvqupb(99) >= (ulong)upnrho.qvqupb(56))
                                {
                                    state = 10;
                                    continue;
                                }
                                route = 1;
                                state = 0;
                                continue;
                            case 112:
                                // A key at or above this bound leaves the loop before hashing and
                                // reaches upnpoj.rdkkum as reduced.
                                if (key >= (ulong)upnrho.qvqupb(3281))
                                {
                                    state = -1;
                                    continue;
                                }
                                route = 28;
                                state = 0;
                                continue;
                            case 113:
                                route = 2;
                                state = 0;
                                continue;
                            case 114:
                                state = 9;
                                continue;
                        }
                        branch = upnojs.icisvv(89);
                        state = 1;
                        continue;
                    case 7:
                        branch = -18;
                        state = 1;
                        continue;
                    case 9:
                        key ^= (ulong)upnrho.qvqupb(3282);
                        state = 10;
                        continue;
                    case 10:
                        // Only states 10 and 11 remain from here; control never returns to the
                        // route or branch steps.
                        remainder = key % (ulong)upnrho.qvqupb(3283);
                        inner = upnojs.icisvv(91);
                        state = 11;
                        continue;
                    case 11:
                        // The same mask is XORed in on each pass while state stays 11, so a stored
                        // value is matched only after that XOR.
                        inner ^= upnrho.qvqupb(177);
                        switch (inner)
                        {
                            case -115:
                                // Int text is at most 11 characters, "-2147483648"; if the text
                                // plus the suffix reaches the bound, state -1 ends the loop.
                                if ((hash.ToString() + upnrhr.qvqupl("", 63543)).Length >= upnrho.qvqupb(20))
                                {
                                    state = -1;
                                    continue;
                                }
                                inner = upnoxw.ctosmp(80);
                                continue;
                            case -114:
                                inner = -5;
                                continue;
                            case -113:
                                hash = remainder.ToString(upnrhr.qvqupl("", 60174)).GetHashCode();
                                inner = -8;
                                continue;
                            case -112:
                                message = string.Format(upnrhr.qvqupl("", 58992), key);
                                inner = -28;
                                continue;
                            case -111:
                                // Returns early, so upnpoj.rdkkum is not called and message is
                                // what case -112 wrote, or null.
                                return upnrho.qvqupb(3) != 0;
                        }
                        inner = upnojs.icisvv(91);
                        continue;
                }
            }

            return upnpoj.rdkkum(key, primary, secondary, assembly, out message);
        }
    }
}
