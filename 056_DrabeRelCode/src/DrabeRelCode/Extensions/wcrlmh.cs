/*
 * Forms another link laid out like the first ones but starting at state 6: offsets of +209 for
 * selector and +208 for outer choose among the seed tests, an outer reload and a seed XOR. The
 * inner token, decoded with the key from wcrmye.sqfrgc(2272), chooses hashing, the length test,
 * the message or the boolean return. Step 22 and any other unlabelled step call wcrlmi.jbrrib with
 * the current seed and the arguments unchanged.
 */
namespace DrabeRelCode.Extensions
{
    internal static class wcrlmh 
    {
        internal static bool ffkyfe(ulong seed, string first, string second, System.Reflection.Assembly assembly, out string message)
        {
            // Starts null so every exit has the out parameter assigned.
            message = null;
            int hash = default; seed %= (ulong)(long)wcrmye.sqfrgc(3174);
            // Entry is state 6, which loads outer from wcrhxi.nyjgxp and selector from
            // wcrjnk.lfyylj.
            ulong remainder = 0; int inner = 0, outer = 0, selector = 0, step = 6;
            while(true)
            {
                switch(step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(118); step = 3; continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(2266);
                        // Decoded selectors -209 to -206 map to states 4, 6, 7 and 0. A decode of
                        // -208 therefore reloads both tokens from the start.
                        switch(selector + 209)
                        {
                            case 0: step = 4; continue;
                            case 1: step = 6; continue;
                            case 2: step = 7; continue;
                            case 3: step = 0; continue;
                            default: step = 3; continue;
                        }
                    case 3:
                        selector = wcrhxi.nyjgxp(113); step = 1; continue;
                    case 4:
                        // Decoded outer values -208 to -205 pick states 9 to 12, and others reach
                        // state 5.
                        switch(outer + 208)
                        {
                            case 0: step = 9; continue;
                            case 1: step = 10; continue;
                            case 2: step = 11; continue;
                            case 3: step = 12; continue;
                            default: step = 5; continue;
                        }
                    case 5:
                        selector = -6; step = 1; continue;
                    case 6:
                        outer = wcrhxi.nyjgxp(100); selector = wcrjnk.lfyylj(90); step = 1; continue;
                    case 7:
                        selector = -5; step = 1; continue;
                    case 9:
                        // Step 22 has no case, so a seed at or above this bound goes to the
                        // default call.
                        if(seed >= (ulong)(long)wcrmye.sqfrgc(3175)) { step = 22; continue; }
                        outer = -1; step = 0; continue;
                    case 10:
                        // A passing residue skips the XOR in state 12.
                        if(seed % (ulong)(long)wcrmye.sqfrgc(177) >= (ulong)(long)wcrmye.sqfrgc(4)) { step = 13; continue; }
                        outer = -3; step = 0; continue;
                    case 11:
                        outer = wcrjnk.lfyylj(104); step = 0; continue;
                    case 12:
                        seed ^= (ulong)wcrmye.sqfrgc(3176); step = 13; continue;
                    case 13:
                        // The remainder modulus here uses the same wcrmye.sqfrgc argument as the
                        // residue modulus in wcrlmf.
                        remainder = seed % (ulong)(long)wcrmye.sqfrgc(3169); step = 15; continue;
                    case 14:
                        inner ^= wcrmye.sqfrgc(2272);
                        switch(inner)
                        {
                            case -201:
                                // Reloads inner through wcrmgg.ysckcj.tehujm, and continue reruns
                                // this case with step still 14.
                                inner = wcrmgg.ysckcj.tehujm(121); continue;
                            case -200:
                                // The hash feeds only the length comparison that follows.
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 58588)).GetHashCode(); step = 17; continue;
                            case -199:
                                // A short hash text continues to state 19, and a long one leaves
                                // by step 22.
                                if(string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 58755)).Length < wcrmye.sqfrgc(20)) { step = 19; continue; }
                                step = 22; continue;
                            case -198:
                                // Puts the reduced seed into the message, which the callee
                                // overwrites if the default call runs later.
                                message = string.Format(wcrmyh.sqfrgm("", 60656), seed); step = 21; continue;
                            case -197:
                                // Returns whether wcrmye.sqfrgc(3) is nonzero.
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                step = 15; continue;
                        }
                    case 15:
                        inner = wcrlxp.wygyiu(143); step = 14; continue;
                    case 17:
                        inner = -24; step = 14; continue;
                    case 19:
                        inner = -21; step = 14; continue;
                    case 21:
                        inner = -22; step = 14; continue;
                    default:
                        // Every unmatched step ends here, passing on the seed as it stands.
                        return wcrlmi.jbrrib(seed, first, second, assembly, out message);
                }
            }
        }
    }
}
