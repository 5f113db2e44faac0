/*
 * Tests a reduced ulong key through a state machine entered at state 4. It ends either by
 * returning a fixed boolean or by passing the key to upnpob.xsejsb and returning its answer. The
 * dispatcher in state 1 chooses among states 4, 6, 7 and 0 from a masked branch. State 7 reads
 * route and can exit on a bound, jump ahead on a remainder threshold, or go through the XOR in
 * state 9. States 10 and 11 then hash the remainder and fill message.
 */
namespace DrabeRelCode.Extensions
{
	static class upnpoa
	{
        internal static bool kkopjq(ulong key, string primary, string secondary, System.Reflection.Assembly assembly, out string message)
        {
            // Read by the length test in case 118; if that test runs before case 117 assigns it,
            // it is still 0.
            int hash = default(int);
            ulong remainder = 0;
            int inner = 0, route = 0, branch = 0;
            message = null;
            key %= (ulong)upnrho.qvqupb(2220);

            // The for header has no step: each case sets state itself, and a negative value is the
            // only way to reach the delegated call below.
            for (int state = 4; state >= 0; )
            {
                switch (state)
                {
                    case 0:
                        route ^= upnrho.qvqupb(195);
                        state = 3;
                        continue;
                    case 1:
                        branch ^= upnrho.qvqupb(320);
                        // After the XOR, values 111 to 114 select states 4, 6, 7 and 0; for
                        // example, 113 leads to state 7, the route switch.
                        switch (branch - 111)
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
                        branch = upnrho.qvqupb(29);
                        state = 1;
                        continue;
                    case 4:
                        // Seeds route from upnmvr.tpuqkp and branch with 6; the state that follows
                        // depends on 6 XORed with the dispatcher's mask.
                        route = upnmvr.tpuqkp(53);
                        branch = 6;
                        state = 1;
                        continue;
                    case 6:
                        branch = upnrho.qvqupb(10);
                        state = 1;
                        continue;
                    case 7:
                        switch (route)
                        {
                            case -110:
                                route = upnour.omedsk(55);
                                state = 0;
                                continue;
                            case -109:
                                // Route is rewritten only when the key's remainder is below the
                                // threshold; otherwise state 10 runs on the key as reduced,
                                // without the state 9 XOR.
                                if (key % (ulong)upnrho.qvqupb(3248) >= (ulong)upnrho.qvqupb(15))
                                {
                                    state = 10;
                                    continue;
                                }
                                route = -25;
                                state = 0;
                                continue;
                            case -108:
                                if (key >= (ulong)upnrho.qvqupb(3247))
                                {
                                    state = -1;
                                    continue;
                                }
                                route = -31;
                                state = 0;
                                continue;
                            case -107:
                                state = 9;
                                continue;
                        }
                        // An unmatched route keeps cycling through the dispatcher with branch set
                        // to 27.
                        branch = 27;
                        state = 1;
                        continue;
                    case 9:
                        // The XORed key is what message formats and what the next method receives.
                        key ^= (ulong)upnrho.qvqupb(3249);
                        state = 10;
                        continue;
                    case 10:
                        remainder = key % (ulong)upnrho.qvqupb(3250);
                        inner = upnrho.qvqupb(52);
                        state = 11;
                        continue;
                    case 11:
                        inner ^= upnrho.qvqupb(159);
                        switch (inner)
                        {
                            case 117:
                                // The format string and the hash together decide how many digits
                                // the length test in case 118 sees.
                                hash = remainder.ToString(upnrhr.qvqupl("", 61510)).GetHashCode();
                                inner = 14;
                                continue;
                            case 118:
                                if ((hash.ToString() + upnrhr.qvqupl("", 61910)).Length < upnrho.qvqupb(20))
                                {
                                    inner = 0;
                                    continue;
                                }
                                state = -1;
                                continue;
                            case 119:
                                inner = 15;
                                continue;
                            case 120:
                                message = string.Format(upnrhr.qvqupl("", 62036), key);
                                inner = upnrho.qvqupb(2);
                                continue;
                            case 121:
                                // Leaves without calling the next method, so message holds
                                // whatever case 120 set, or null if it never ran.
                                return upnrho.qvqupb(3) != 0;
                        }
                        inner = upnrho.qvqupb(52);
                        continue;
                }
            }

            return upnpob.xsejsb(key, primary, secondary, assembly, out message);
        }
    }
}
