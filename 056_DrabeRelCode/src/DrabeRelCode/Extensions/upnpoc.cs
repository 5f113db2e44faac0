/*
 * Runs a reduced ulong key through a state machine that begins in state 6. It ends in a fixed
 * boolean return or a call to upnpod.dpkhmj with the key as it then stands. State 1 decides the
 * next state from a masked branch, and state 4 switches on route to test the key against a bound
 * or a remainder threshold. State 12 XORs the key, and state 14 hashes a remainder, formats
 * message and checks a string length.
 */
namespace DrabeRelCode.Extensions
{
	static class upnpoc
	{
        internal static bool xliiqx(ulong key, string primary, string secondary, System.Reflection.Assembly assembly, out string message)
        {
            int hash = default(int);
            ulong remainder = 0;
            int inner = 0, route = 0, branch = 0;
            message = null;
            // From here on key is below the divisor, unless the divisor is zero, in which case
            // DivideByZeroException is thrown.
            key %= (ulong)upnrho.qvqupb(3254);

            // Starting at 6 seeds route and branch first; the loop condition lets only a negative
            // state reach the delegated call.
            for (int state = 6; state >= 0; )
            {
                switch (state)
                {
                    case 0:
                        route ^= upnrho.qvqupb(173);
                        state = 3;
                        continue;
                    case 1:
                        branch ^= upnrho.qvqupb(163);
                        // Adding 121 maps masked branch values -121 to -118 onto states 4, 6, 7
                        // and 0; any other value detours through state 3.
                        switch (branch + 121)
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
                        branch = upnojs.icisvv(91);
                        state = 1;
                        continue;
                    case 4:
                        // Adding 122 means route values -122 to -119 are handled; for instance,
                        // -119 leads to state 12 and the key XOR.
                        switch (route + 122)
                        {
                            case 0:
                                // A key at or above this bound ends the loop at once and is passed
                                // on as reduced.
                                if (key >= (ulong)upnrho.qvqupb(3255))
                                {
                                    state = -1;
                                    continue;
                                }
                                route = -9;
                                state = 0;
                                continue;
                            case 1:
                                // A remainder at or above the threshold skips the XOR and goes
                                // straight to state 13.
                                if (key % (ulong)upnrho.qvqupb(3256) >= (ulong)upnrho.qvqupb(73))
                                {
                                    state = 13;
                                    continue;
                                }
                                route = upnmvr.tpuqkp(52);
                                state = 0;
                                continue;
                            case 2:
                                route = -8;
                                state = 0;
                                continue;
                            case 3:
                                state = 12;
                                continue;
                        }
                        branch = -11;
                        state = 1;
                        continue;
                    case 6:
                        route = upnmvr.tpuqkp(60);
                        branch = -9;
                        state = 1;
                        continue;
                    case 7:
                        branch = upnour.omedsk(72);
                        state = 1;
                        continue;
                    case 12:
                        key ^= (ulong)upnrho.qvqupb(3257);
                        state = 13;
                        continue;
                    case 13:
                        // After state 13 control stays in state 14; no path leads back to the
                        // route or branch steps.
                        remainder = key % (ulong)upnrho.qvqupb(3258);
                        inner = upnrho.qvqupb(107);
                        state = 14;
                        continue;
                    case 14:
                        // The same mask is applied on every pass, so a value stored in a case
                        // reaches its label only after being XORed again.
                        inner ^= upnrho.qvqupb(221);
                        switch (inner)
                        {
                            case 118:
                                hash = remainder.ToString(upnrhr.qvqupl("", 58904)).GetHashCode();
                                inner = 26;
                                continue;
                            case 119:
                                // The hash text is 1 to 11 characters, so whether the loop
                                // continues depends on its digit count plus the suffix length.
                                if ((hash.ToString() + upnrhr.qvqupl("", 59964)).Length < upnrho.qvqupb(20))
                                {
                                    inner = 21;
                                    continue;
                                }
                                state = -1;
                                continue;
                            case 120:
                                message = string.Format(upnrhr.qvqupl("", 62964), key);
                                inner = upnrho.qvqupb(110);
                                continue;
                            case 121:
                                inner = 20;
                                continue;
                            case 122:
                                // Returns early without calling upnpod.dpkhmj; the out value is
                                // whatever case 120 wrote, or null.
                                return upnrho.qvqupb(3) != 0;
                        }
                        inner = upnrho.qvqupb(107);
                        continue;
                }
            }

            return upnpod.dpkhmj(key, primary, secondary, assembly, out message);
        }
    }
}
