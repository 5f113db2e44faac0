/*
 * Reduces a ulong key and runs a state machine that starts in state 4. It either returns a boolean
 * from upnrho.qvqupb(3) or forwards the key, possibly XORed, to upnpoc.xliiqx. State 1 maps a
 * masked branch to states 4, 6, 7 or 0, and state 6 is the route switch that checks key against a
 * bound or a remainder threshold. State 9 XORs key on the way to state 10. States 10 and 11 hash a
 * remainder and may set message before the loop ends or returns.
 */
namespace DrabeRelCode.Extensions
{
	static class upnpob
	{
        internal static bool xsejsb(ulong key, string primary, string secondary, System.Reflection.Assembly assembly, out string message)
        {
            int hash = default(int);
            ulong remainder = 0;
            int inner = 0, route = 0, branch = 0;
            // message starts null, so the early bound exit reaches the delegated call with the out
            // parameter already assigned.
            message = null;
            // Every test below works on this reduced key, including the bound test in case -123.
            key %= (ulong)upnrho.qvqupb(3251);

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
                        // Subtracting 114 accepts masked branch values 114 to 117; for example,
                        // 116 selects state 7, which sets branch to 4 and dispatches again.
                        switch (branch - 114)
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
                        branch = upnrho.qvqupb(20);
                        state = 1;
                        continue;
                    case 4:
                        // route comes from upnoxw.ctosmp here; the route switch in state 6
                        // recognizes only -124 to -121.
                        route = upnoxw.ctosmp(82);
                        branch = 5;
                        state = 1;
                        continue;
                    case 6:
                        switch (route)
                        {
                            case -124:
                                route = -23;
                                state = 0;
                                continue;
                            case -123:
                                // At or above the bound the loop ends with no XOR and no remainder
                                // step, so the next method gets the reduced key.
                                if (key >= (ulong)upnrho.qvqupb(3252))
                                {
                                    state = -1;
                                    continue;
                                }
                                route = -21;
                                state = 0;
                                continue;
                            case -122:
                                // Meeting the threshold goes straight to state 10; the state 9 XOR
                                // is reached only through route -121.
                                if (key % (ulong)upnrho.qvqupb(1389) >= (ulong)upnrho.qvqupb(15))
                                {
                                    state = 10;
                                    continue;
                                }
                                route = upnoxw.ctosmp(79);
                                state = 0;
                                continue;
                            case -121:
                                state = 9;
                                continue;
                        }
                        // Unmatched route values set branch to 2 and keep looping until a handled
                        // value turns up.
                        branch = 2;
                        state = 1;
                        continue;
                    case 7:
                        branch = 4;
                        state = 1;
                        continue;
                    case 9:
                        key ^= (ulong)upnrho.qvqupb(3253);
                        state = 10;
                        continue;
                    case 10:
                        remainder = key % (ulong)upnrho.qvqupb(2894);
                        inner = upnojs.icisvv(91);
                        state = 11;
                        continue;
                    case 11:
                        inner ^= upnrho.qvqupb(177);
                        // inner is XORed with the same mask on every pass and state stays 11, so
                        // the inner switch repeats until a case exits or returns.
                        switch (inner)
                        {
                            case -114:
                                inner = -5;
                                continue;
                            case -113:
                                hash = remainder.ToString(upnrhr.qvqupl("", 60919)).GetHashCode();
                                inner = -27;
                                continue;
                            case -112:
                                // A hash whose text plus the suffix stays under the bound lets the
                                // inner loop go on; otherwise state -1 leaves for upnpoc.xliiqx.
                                if ((hash.ToString() + upnrhr.qvqupl("", 59119)).Length < upnrho.qvqupb(20))
                                {
                                    inner = -28;
                                    continue;
                                }
                                state = -1;
                                continue;
                            case -111:
                                // Holds the key after the reduction and any XOR; the delegated
                                // call replaces this text if the loop exits afterwards.
                                message = string.Format(upnrhr.qvqupl("", 60356), key);
                                inner = upnojs.icisvv(90);
                                continue;
                            case -110:
                                return upnrho.qvqupb(3) != 0;
                        }
                        inner = upnojs.icisvv(91);
                        continue;
                }
            }

            return upnpoc.xliiqx(key, primary, secondary, assembly, out message);
        }
    }
}
