/*
 * Performs one more link of the chain: the seed is reduced, then a loop starting at state 4
 * decodes selector with a +213 offset and sends control to state 6. State 6 switches on the raw
 * outer value to test the seed or to XOR it. The inner token then chooses formatting, the length
 * check, hashing or the boolean return. Step 19 and other unlabelled steps call wcrlmg.cgufyc with
 * the current seed and the unchanged strings and assembly.
 */
namespace DrabeRelCode.Extensions
{
    internal static class wcrlmf 
    {
        internal static bool ucahtw(ulong seed, string first, string second, System.Reflection.Assembly assembly, out string message)
        {
            // Set at once to meet the out-parameter rule on every path.
            message = null;
            int hash = default; seed %= (ulong)(long)wcrmye.sqfrgc(3167);
            // Starting at state 4 loads outer from wcrmye.sqfrgc(35) and selector from
            // wcrhxi.nyjgxp.
            ulong remainder = 0; int inner = 0, outer = 0, selector = 0, step = 4;
            while(true)
            {
                switch(step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(1827); step = 3; continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(2268);
                        // Decoded selectors -213 to -210 map to states 4, 6, 7 and 0. Anything
                        // else reloads selector from wcrlfq.lhpauk in state 3.
                        switch(selector + 213)
                        {
                            case 0: step = 4; continue;
                            case 1: step = 6; continue;
                            case 2: step = 7; continue;
                            case 3: step = 0; continue;
                            default: step = 3; continue;
                        }
                    case 3:
                        selector = wcrlfq.lhpauk(120); step = 1; continue;
                    case 4:
                        outer = wcrmye.sqfrgc(35); selector = wcrhxi.nyjgxp(113); step = 1; continue;
                    case 6:
                        // Raw outer values 206 to 209 pick a branch. Other values set selector to
                        // -32 and decode again.
                        switch(outer)
                        {
                            case 206:
                                // Because step 19 has no case here, a seed past this bound goes
                                // straight to the default call.
                                if(seed >= (ulong)(long)wcrmye.sqfrgc(3168)) { step = 19; continue; }
                                outer = wcrmye.sqfrgc(3); step = 0; continue;
                            case 207:
                                outer = 31; step = 0; continue;
                            case 208:
                                // A passing residue skips the seed XOR and computes the remainder
                                // at once.
                                if(seed % (ulong)(long)wcrmye.sqfrgc(3169) >= (ulong)(long)wcrmye.sqfrgc(29)) { step = 10; continue; }
                                outer = 1; step = 0; continue;
                            case 209:
                                step = 9; continue;
                            default:
                                selector = -32; step = 1; continue;
                        }
                    case 7:
                        selector = -26; step = 1; continue;
                    case 9:
                        // After this XOR, the changed seed is also what reaches the next link.
                        seed ^= (ulong)wcrmye.sqfrgc(3170); step = 10; continue;
                    case 10:
                        remainder = seed % (ulong)(long)wcrmye.sqfrgc(2861); step = 12; continue;
                    case 11:
                        // Every token loaded by states 12, 14, 16 and 18 is decoded here with the
                        // same key.
                        inner ^= wcrmye.sqfrgc(2276);
                        switch(inner)
                        {
                            case -205:
                                // The next token comes from wcrlxp.wygyiu, and continue reruns
                                // this case with step still 11.
                                message = string.Format(wcrmyh.sqfrgm("", 60600), seed); inner = wcrlxp.wygyiu(151); continue;
                            case -204:
                                // hash keeps its default 0 until the hash case runs. In that case
                                // the text is just "0" plus the suffix.
                                if(string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 58729)).Length < wcrmye.sqfrgc(20)) { step = 14; continue; }
                                step = 19; continue;
                            case -203:
                                step = 16; continue;
                            case -202:
                                // The hash of the formatted remainder is used only in the length
                                // comparison.
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 58591)).GetHashCode(); step = 18; continue;
                            case -201:
                                // The boolean is set by wcrmye.sqfrgc(3) alone.
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                step = 12; continue;
                        }
                    case 12:
                        inner = wcrlxp.wygyiu(150); step = 11; continue;
                    case 14:
                        inner = -21; step = 11; continue;
                    case 16:
                        inner = -19; step = 11; continue;
                    case 18:
                        inner = -20; step = 11; continue;
                    default:
                        // Unmatched steps, 19 among them, hand over the current seed and take
                        // their result and message from the callee.
                        return wcrlmg.cgufyc(seed, first, second, assembly, out message);
                }
            }
        }
    }
}
