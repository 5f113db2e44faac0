/*
 * Runs the last link shown in this chain: after its own modulus reduction, a loop starting at
 * state 6 decodes selector with +206 and outer with +201 to pick seed tests or a seed XOR. It then
 * uses the inner token to format, hash, test a length or return a boolean. One state sets inner to
 * zero, so its next decode equals the key. Unlabelled steps hand the current seed and other
 * arguments to wcrlmm.tpxfce.
 */
namespace DrabeRelCode.Extensions
{
    internal static class wcrlml 
    {
        internal static bool pliosg(ulong seed, string first, string second, System.Reflection.Assembly assembly, out string message)
        {
            // Starts null so that every return leaves the out parameter assigned.
            message = null;
            int hash = default; seed %= (ulong)(long)wcrmye.sqfrgc(3188);
            // Entry is state 6, loading outer from wcrjnk.lfyylj and selector through
            // wcrmgg.ysckcj.tehujm.
            ulong remainder = 0; int inner = 0, outer = 0, selector = 0, step = 6;
            while(true)
            {
                switch(step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(2269); step = 3; continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(2661);
                        // Decoded selectors -206 to -203 choose states 4, 6, 7 and 0. A decode of
                        // -205 sends control back to the entry state.
                        switch(selector + 206)
                        {
                            case 0: step = 4; continue;
                            case 1: step = 6; continue;
                            case 2: step = 7; continue;
                            case 3: step = 0; continue;
                            default: step = 3; continue;
                        }
                    case 3:
                        selector = wcrlfq.lhpauk(126); step = 1; continue;
                    case 4:
                        // Decoded outer values -201 to -198 pick states 9 to 12, and other values
                        // reach state 5.
                        switch(outer + 201)
                        {
                            case 0: step = 9; continue;
                            case 1: step = 10; continue;
                            case 2: step = 11; continue;
                            case 3: step = 12; continue;
                            default: step = 5; continue;
                        }
                    case 5:
                        selector = -32; step = 1; continue;
                    case 6:
                        outer = wcrjnk.lfyylj(106); selector = wcrmgg.ysckcj.tehujm(121); step = 1; continue;
                    case 7:
                        selector = -25; step = 1; continue;
                    case 9:
                        // A passing residue skips the XOR in state 12 and computes the remainder
                        // directly.
                        if(seed % (ulong)(long)wcrmye.sqfrgc(3190) >= (ulong)(long)wcrmye.sqfrgc(15)) { step = 13; continue; }
                        outer = -10; step = 0; continue;
                    case 10:
                        outer = wcrhxi.nyjgxp(111); step = 0; continue;
                    case 11:
                        // State 22 has no case, so a seed at or above this bound goes to the
                        // default call.
                        if(seed >= (ulong)(long)wcrmye.sqfrgc(3189)) { step = 22; continue; }
                        outer = -5; step = 0; continue;
                    case 12:
                        // XORs the seed, changing what reaches both the remainder and the next
                        // link.
                        seed ^= (ulong)wcrmye.sqfrgc(3191); step = 13; continue;
                    case 13:
                        remainder = seed % (ulong)(long)wcrmye.sqfrgc(3192); step = 15; continue;
                    case 14:
                        inner ^= wcrmye.sqfrgc(2271);
                        switch(inner)
                        {
                            case 210:
                                // After formatting, inner is set to 4 and this case reruns, so 4
                                // XOR the key picks the next branch.
                                message = string.Format(wcrmyh.sqfrgm("", 59339), seed); inner = 4; continue;
                            case 211:
                                step = 17; continue;
                            case 212:
                                // Hashes the remainder's formatted text for the length test that
                                // follows.
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 59317)).GetHashCode(); step = 19; continue;
                            case 213:
                                // Longer text leaves by step 22, and shorter text continues to
                                // state 21.
                                if(string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 60978)).Length < wcrmye.sqfrgc(20)) { step = 21; continue; }
                                step = 22; continue;
                            case 214:
                                // Returns whether wcrmye.sqfrgc(3) is nonzero.
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                step = 15; continue;
                        }
                    case 15:
                        inner = wcrmye.sqfrgc(72); step = 14; continue;
                    case 17:
                        inner = 1; step = 14; continue;
                    case 19:
                        inner = wcrmye.sqfrgc(47); step = 14; continue;
                    case 21:
                        // With inner at 0, the next decode yields exactly wcrmye.sqfrgc(2271).
                        inner = 0; step = 14; continue;
                    default:
                        // Step 22 and any other unmatched step forward the seed and arguments and
                        // return the callee's result.
                        return wcrlmm.tpxfce(seed, first, second, assembly, out message);
                }
            }
        }
    }
}
