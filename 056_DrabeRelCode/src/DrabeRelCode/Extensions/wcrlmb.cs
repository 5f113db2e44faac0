/*
 * Forms the next link of the chain and has the same shape as its caller: it reduces the seed by
 * its own modulus, then walks a state loop. Negative token offsets choose the branches, and
 * selector is loaded through wcrmgg.ysckcj.tehujm instead of wcrmye.sqfrgc. The inner token
 * decides between hashing the remainder, checking a string length, formatting the message and
 * returning a boolean from wcrmye.sqfrgc(3). Any step without a case label forwards the seed and
 * the untouched arguments to wcrlmc.ksbjah.
 */
namespace DrabeRelCode.Extensions
{
    internal static class wcrlmb 
    {
        internal static bool aclfdn(ulong seed, string first, string second, System.Reflection.Assembly assembly, out string message)
        {
            // Assigned up front because every return path must leave the out parameter set.
            message = null;
            // The seed arrives already reduced by the caller and is reduced again here, so its
            // value can only shrink or stay the same.
            int hash = default; seed %= (ulong)(long)wcrmye.sqfrgc(3153);
            // The walk begins at state 7, which loads outer and selector before the first
            // dispatch.
            ulong remainder = 0; int inner = 0, outer = 0, selector = 0, step = 7;
            while(true)
            {
                switch(step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(3836); step = 3; continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(43);
                        // Adding 210 means decoded selectors from -210 to -207 become cases 0 to
                        // 3. For example, -208 gives case 2, which is state 7 and reloads both
                        // tokens.
                        switch(selector + 210)
                        {
                            case 0: step = 4; continue;
                            case 1: step = 6; continue;
                            case 2: step = 7; continue;
                            case 3: step = 0; continue;
                            default: step = 3; continue;
                        }
                    case 3:
                        selector = wcrmgg.ysckcj.tehujm(121); step = 1; continue;
                    case 4:
                        // Decoded outer values -214 to -211 pick states 9 to 12. Anything else
                        // goes to state 5, which sets selector to -8 and goes around again.
                        switch(outer + 214)
                        {
                            case 0: step = 9; continue;
                            case 1: step = 10; continue;
                            case 2: step = 11; continue;
                            case 3: step = 12; continue;
                            default: step = 5; continue;
                        }
                    case 5:
                        selector = -8; step = 1; continue;
                    case 6:
                        selector = -25; step = 1; continue;
                    case 7:
                        outer = wcrjnk.lfyylj(102); selector = -7; step = 1; continue;
                    case 9:
                        // Step 22 has no case here, so a seed at or above this bound goes straight
                        // to the default call.
                        if(seed >= (ulong)(long)wcrmye.sqfrgc(3154)) { step = 22; continue; }
                        outer = -2; step = 0; continue;
                    case 10:
                        // A passing residue skips the XOR in state 12 and goes straight to the
                        // remainder. Otherwise outer is set to -8 and decoded again.
                        if(seed % (ulong)(long)wcrmye.sqfrgc(260) >= (ulong)(long)wcrmye.sqfrgc(47)) { step = 13; continue; }
                        outer = -8; step = 0; continue;
                    case 11:
                        outer = wcrjnk.lfyylj(91); step = 0; continue;
                    case 12:
                        // XORs the seed with a fixed value from wcrmye.sqfrgc, and the result
                        // flows into both the remainder and the forwarded seed.
                        seed ^= (ulong)wcrmye.sqfrgc(3155); step = 13; continue;
                    case 13:
                        remainder = seed % (ulong)(long)wcrmye.sqfrgc(2378); step = 15; continue;
                    case 14:
                        // States 15, 17, 19 and 21 each load inner and jump here, so this switch
                        // is the second dispatcher, driven only by the XORed inner value.
                        inner ^= wcrmye.sqfrgc(2276);
                        switch(inner)
                        {
                            case -213:
                                // The continue reruns this case with step still 14, so inner is
                                // XORed twice in a row before it picks a branch.
                                inner = -13; continue;
                            case -212:
                                // If this check runs before the hash state, hash still holds its
                                // default 0, so hash.ToString() is "0" and only the suffix length
                                // counts.
                                if(string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 61084)).Length < wcrmye.sqfrgc(20)) { step = 17; continue; }
                                step = 22; continue;
                            case -211:
                                // The remainder string's hash code feeds the length check above,
                                // not the return value.
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 58066)).GetHashCode(); step = 19; continue;
                            case -210:
                                // Any text placed here is discarded if the default call later
                                // runs, because that callee must assign message itself.
                                message = string.Format(wcrmyh.sqfrgm("", 60442), seed); step = 21; continue;
                            case -209:
                                // Returns a value fixed by wcrmye.sqfrgc(3), independent of the
                                // inputs.
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                step = 15; continue;
                        }
                    case 15:
                        inner = wcrjnk.lfyylj(106); step = 14; continue;
                    case 17:
                        inner = -10; step = 14; continue;
                    case 19:
                        inner = -12; step = 14; continue;
                    case 21:
                        inner = -9; step = 14; continue;
                    default:
                        // Every unmatched step, including 22, forwards the current seed, so seeds
                        // changed in state 12 travel on in their changed form.
                        return wcrlmc.ksbjah(seed, first, second, assembly, out message);
                }
            }
        }
    }
}
