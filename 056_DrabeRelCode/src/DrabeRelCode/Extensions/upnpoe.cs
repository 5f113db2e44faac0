/*
 * Takes a ulong key modulo a value from upnrho.qvqupb and steps through a state machine entered at
 * state 6. It returns either a fixed boolean or the result of upnpof.khkbvm on the key as it then
 * stands. The dispatcher in state 1 turns a masked branch into states 4, 6, 7 or 0. State 4
 * switches on route and can end the loop on a bound, skip ahead on a remainder threshold, or reach
 * the key XOR in state 12. State 14 hashes a remainder, formats message and tests a length.
 */
namespace DrabeRelCode.Extensions
{
	static class upnpoe
	{
        internal static bool tcnnjd(ulong key, string primary, string secondary, System.Reflection.Assembly assembly, out string message)
        {
            int hash = default(int);
            ulong remainder = 0;
            int inner = 0, route = 0, branch = 0;
            // Assigns the out parameter up front so every exit path has a value; the bound exit
            // leaves it null for the next method to fill.
            message = null;
            key %= (ulong)upnrho.qvqupb(3263);

            for (int state = 6; state >= 0; )
            {
                switch (state)
                {
                    case 0:
                        route ^= upnrho.qvqupb(219);
                        state = 3;
                        continue;
                    case 1:
                        branch ^= upnrho.qvqupb(160);
                        // Masked branch values 119 to 122 select states 4, 6, 7 and 0; any other
                        // result reloads branch in state 3.
                        switch (branch - 119)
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
                        branch = upnrho.qvqupb(133);
                        state = 1;
                        continue;
                    case 4:
                        // Route values -113 to -110 are handled; -110, for example, leads to state
                        // 12.
                        switch (route + 113)
                        {
                            case 0:
                                route = upnoxw.ctosmp(84);
                                state = 0;
                                continue;
                            case 1:
                                // Leaving here means no XOR and no hashing, so upnpof.khkbvm gets
                                // the reduced key.
                                if (key >= (ulong)upnrho.qvqupb(3264))
                                {
                                    state = -1;
                                    continue;
                                }
                                route = -1;
                                state = 0;
                                continue;
                            case 2:
                                if (key % (ulong)upnrho.qvqupb(3265) >= (ulong)upnrho.qvqupb(48))
                                {
                                    state = 13;
                                    continue;
                                }
                                route = -4;
                                state = 0;
                                continue;
                            case 3:
                                state = 12;
                                continue;
                        }
                        // An unmatched route sets branch to 1 and tries the dispatcher again.
                        branch = 1;
                        state = 1;
                        continue;
                    case 6:
                        route = upnmvr.tpuqkp(59);
                        branch = 3;
                        state = 1;
                        continue;
                    case 7:
                        branch = 0;
                        state = 1;
                        continue;
                    case 12:
                        key ^= (ulong)upnrho.qvqupb(3266);
                        state = 13;
                        continue;
                    case 13:
                        // The remainder is taken after any XOR, so the key's final value decides
                        // what gets hashed.
                        remainder = key % (ulong)upnrho.qvqupb(3200);
                        inner = upnrho.qvqupb(72);
                        state = 14;
                        continue;
                    case 14:
                        // state stays 14 while inner changes, so each continue re-enters this
                        // switch with inner XORed by the same mask again.
                        inner ^= upnrho.qvqupb(195);
                        switch (inner)
                        {
                            case 122:
                                message = string.Format(upnrhr.qvqupl("", 59729), key);
                                inner = 12;
                                continue;
                            case 123:
                                // hash depends on the remainder and the format string; the length
                                // test in case 125 reads it.
                                hash = remainder.ToString(upnrhr.qvqupl("", 58213)).GetHashCode();
                                inner = 15;
                                continue;
                            case 124:
                                inner = 14;
                                continue;
                            case 125:
                                // An int prints as 1 to 11 characters; at or above the bound the
                                // loop ends through state -1.
                                if ((hash.ToString() + upnrhr.qvqupl("", 58670)).Length < upnrho.qvqupb(20))
                                {
                                    inner = 8;
                                    continue;
                                }
                                state = -1;
                                continue;
                            case 126:
                                // Skips the call to upnpof.khkbvm; message is what case 122 wrote,
                                // or null.
                                return upnrho.qvqupb(3) != 0;
                        }
                        inner = upnrho.qvqupb(72);
                        continue;
                }
            }

            return upnpof.khkbvm(key, primary, secondary, assembly, out message);
        }
    }
}
