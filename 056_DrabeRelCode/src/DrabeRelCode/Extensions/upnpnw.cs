/*
 * Reduces a ulong key and walks it through a state machine of bound and remainder tests. It then
 * either returns a fixed boolean or passes the key, possibly XORed, to upnpnx.ndnvww and returns
 * that result. State 1 dispatches on a masked branch, and state 7 reads route to pick a test.
 * States 10 and 11 compute a remainder, hash it and build message in an inner loop. Which states
 * run depends on values returned by upnrho.qvqupb and its sibling calls.
 */
namespace DrabeRelCode.Extensions
{
	static class upnpnw
	{
        internal static bool pmyquy(ulong key, string primary, string secondary, System.Reflection.Assembly assembly, out string message)
        {
            // Stays 0 until the remainder is hashed, so a length test reached first measures the
            // one-character text "0".
            int hash = default(int);
            ulong remainder = 0;
            int inner = 0, route = 0, branch = 0;
            message = null;
            // Bounds every later comparison and modulo, and also changes the key handed on at the
            // end; a zero divisor would throw DivideByZeroException.
            key %= (ulong)upnrho.qvqupb(3229);

            // A negative state ends the loop and falls through to the delegated call; the return
            // in state 11 is the only exit that skips it.
            for (int state = 4; state >= 0; )
            {
                switch (state)
                {
                    case 0:
                        route ^= upnrho.qvqupb(221);
                        state = 3;
                        continue;
                    case 1:
                        branch ^= upnrho.qvqupb(173);
                        // Masked branch values 123 to 126 select states 4, 6, 7 and 0; any other
                        // value goes to state 3, which reloads branch and comes back here.
                        switch (branch - 123)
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
                        branch = upnrho.qvqupb(52);
                        state = 1;
                        continue;
                    case 4:
                        route = upnrho.qvqupb(105);
                        branch = 14;
                        state = 1;
                        continue;
                    case 6:
                        branch = 12;
                        state = 1;
                        continue;
                    case 7:
                        switch (route)
                        {
                            case 119:
                                // Leaving here skips the remainder, hash and message steps, so the
                                // next method gets the reduced key without the state 9 XOR.
                                if (key >= (ulong)upnrho.qvqupb(3230))
                                {
                                    state = -1;
                                    continue;
                                }
                                route = 20;
                                state = 0;
                                continue;
                            case 120:
                                route = upnrho.qvqupb(106);
                                state = 0;
                                continue;
                            case 121:
                                if (key % (ulong)upnrho.qvqupb(3231) >= (ulong)upnrho.qvqupb(73))
                                {
                                    state = 10;
                                    continue;
                                }
                                route = 23;
                                state = 0;
                                continue;
                            case 122:
                                state = 9;
                                continue;
                        }
                        branch = upnrho.qvqupb(56);
                        state = 1;
                        continue;
                    case 9:
                        key ^= (ulong)upnrho.qvqupb(3232);
                        state = 10;
                        continue;
                    case 10:
                        remainder = key % (ulong)upnrho.qvqupb(3214);
                        inner = upnour.omedsk(64);
                        state = 11;
                        continue;
                    case 11:
                        inner ^= upnrho.qvqupb(159);
                        // Each pass XORs inner with the same mask before matching, so a value
                        // assigned in a case becomes a label only after that XOR; state stays 11,
                        // so continue reruns this step and not the dispatcher.
                        switch (inner)
                        {
                            case -114:
                                // An int's text is 1 to 11 characters, "-2147483648" being the
                                // longest, so this length is the hash's digit count plus the
                                // suffix length.
                                if ((hash.ToString() + upnrhr.qvqupl("", 63107)).Length >= upnrho.qvqupb(20))
                                {
                                    state = -1;
                                    continue;
                                }
                                inner = -23;
                                continue;
                            case -113:
                                hash = remainder.ToString(upnrhr.qvqupl("", 60154)).GetHashCode();
                                inner = upnmvr.tpuqkp(60);
                                continue;
                            case -112:
                                inner = -24;
                                continue;
                            case -111:
                                // Formats key after the reduction and any XOR; if the loop later
                                // exits to the delegated call, that call's out value replaces this
                                // text.
                                message = string.Format(upnrhr.qvqupl("", 62426), key);
                                inner = -22;
                                continue;
                            case -110:
                                return upnrho.qvqupb(3) != 0;
                        }
                        inner = upnour.omedsk(64);
                        continue;
                }
            }

            // primary, secondary and assembly are not read here; they reach the next method
            // unchanged.
            return upnpnx.ndnvww(key, primary, secondary, assembly, out message);
        }
    }
}
