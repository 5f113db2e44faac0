/*
 * Continues the chain with the same two-level layout: outer and selector are decoded by XOR with
 * the key from wcrmye.sqfrgc(2276) and pick between seed tests, a seed XOR and a return to the
 * start. The inner token then leads to hashing, the length check, formatting the message or the
 * boolean return. Step 19, which has no case, sends the seed and the other arguments to
 * wcrlmh.ffkyfe.
 */
namespace DrabeRelCode.Extensions
{
    internal static class wcrlmg 
    {
        internal static bool cgufyc(ulong seed, string first, string second, System.Reflection.Assembly assembly, out string message)
        {
            // Cleared at entry so the out parameter is assigned on all paths.
            message = null;
            int hash = default; seed %= (ulong)(long)wcrmye.sqfrgc(3171);
            // State 4 is the entry and loads outer through wcrhxi.nyjgxp with selector -9.
            ulong remainder = 0; int inner = 0, outer = 0, selector = 0, step = 4;
            while(true)
            {
                switch(step)
                {
                    case 0:
                        // outer and selector are both decoded with the key from
                        // wcrmye.sqfrgc(2276) in this method.
                        outer ^= wcrmye.sqfrgc(2276); step = 3; continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(2276);
                        // Adding 212 maps decoded selectors -212 to -209 onto states 4, 6, 7 and
                        // 0.
                        switch(selector + 212)
                        {
                            case 0: step = 4; continue;
                            case 1: step = 6; continue;
                            case 2: step = 7; continue;
                            case 3: step = 0; continue;
                            default: step = 3; continue;
                        }
                    case 3:
                        selector = wcrjnk.lfyylj(106); step = 1; continue;
                    case 4:
                        outer = wcrhxi.nyjgxp(112); selector = -9; step = 1; continue;
                    case 6:
                        // Raw outer values -216 to -213 select the branches. Anything else sets
                        // selector to -12 and goes back through state 1.
                        switch(outer)
                        {
                            case -216:
                                outer = wcrlxp.wygyiu(147); step = 0; continue;
                            case -215:
                                // A residue at or above the bound goes straight to the remainder,
                                // skipping the XOR in state 9.
                                if(seed % (ulong)(long)wcrmye.sqfrgc(2528) >= (ulong)(long)wcrmye.sqfrgc(15)) { step = 10; continue; }
                                outer = -13; step = 0; continue;
                            case -214:
                                // A large seed jumps to the unlabelled step 19 and therefore to
                                // the default call.
                                if(seed >= (ulong)(long)wcrmye.sqfrgc(2865)) { step = 19; continue; }
                                outer = -15; step = 0; continue;
                            case -213:
                                step = 9; continue;
                            default:
                                selector = -12; step = 1; continue;
                        }
                    case 7:
                        selector = -10; step = 1; continue;
                    case 9:
                        // Changes the seed that is both reduced into the remainder and forwarded.
                        seed ^= (ulong)wcrmye.sqfrgc(3172); step = 10; continue;
                    case 10:
                        remainder = seed % (ulong)(long)wcrmye.sqfrgc(3173); step = 12; continue;
                    case 11:
                        inner ^= wcrmye.sqfrgc(2266);
                        switch(inner)
                        {
                            case -205:
                                // After the message, inner becomes -3 and continue reruns this
                                // case, so -3 XOR the key chooses what follows.
                                message = string.Format(wcrmyh.sqfrgm("", 57906), seed); inner = -3; continue;
                            case -204:
                                // The hash comes from the remainder string built with a
                                // wcrmyh.sqfrgm format.
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 61523)).GetHashCode(); step = 14; continue;
                            case -203:
                                // Leaves through step 19 when the hash text plus suffix is too
                                // long. Otherwise it continues to state 16.
                                if(string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 60905)).Length < wcrmye.sqfrgc(20)) { step = 16; continue; }
                                step = 19; continue;
                            case -202:
                                step = 18; continue;
                            case -201:
                                // The boolean depends only on wcrmye.sqfrgc(3).
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                step = 12; continue;
                        }
                    case 12:
                        inner = wcrhxi.nyjgxp(100); step = 11; continue;
                    case 14:
                        inner = -1; step = 11; continue;
                    case 16:
                        inner = -7; step = 11; continue;
                    case 18:
                        inner = -4; step = 11; continue;
                    default:
                        // Unlabelled steps forward all arguments, and the out message comes from
                        // the callee.
                        return wcrlmh.ffkyfe(seed, first, second, assembly, out message);
                }
            }
        }
    }
}
