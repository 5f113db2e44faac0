/*
 * Runs another link in the same chain with a shorter layout: it starts at state 4, and state 7
 * switches on the decoded outer value itself, without an offset. Steps 9 to 18 reduce, XOR and
 * hash the seed, and the inner token picks the hash, the length check, the message or a boolean
 * return. Step 19 has no case label, so whenever control lands there the method forwards the seed
 * and untouched arguments to wcrlme.dlnibx.
 */
namespace DrabeRelCode.Extensions
{
    internal static class wcrlmd 
    {
        internal static bool yckaqi(ulong seed, string first, string second, System.Reflection.Assembly assembly, out string message)
        {
            // The out value starts as null, and the formatting state or the callee in the default
            // branch may overwrite it.
            message = null;
            // Reduces the incoming seed with this link's own modulus before any test.
            int hash = default; seed %= (ulong)(long)wcrmye.sqfrgc(3159);
            // Unlike the first links, the walk starts at state 4, which loads outer through
            // wcrmgg.ysckcj.tehujm.
            ulong remainder = 0; int inner = 0, outer = 0, selector = 0, step = 4;
            while(true)
            {
                switch(step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(2335); step = 3; continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(2268);
                        // A decoded selector of 207 maps to case 0 and returns to state 4, which
                        // reloads both tokens. Values 208 to 210 pick states 6, 7 and 0.
                        switch(selector - 207)
                        {
                            case 0: step = 4; continue;
                            case 1: step = 6; continue;
                            case 2: step = 7; continue;
                            case 3: step = 0; continue;
                            default: step = 3; continue;
                        }
                    case 3:
                        selector = wcrmye.sqfrgc(104); step = 1; continue;
                    case 4:
                        outer = wcrmgg.ysckcj.tehujm(121); selector = 25; step = 1; continue;
                    case 6:
                        selector = 27; step = 1; continue;
                    case 7:
                        // outer is matched directly here. Values -208 to -205 pick the four
                        // branches, and anything else sets selector again and returns to state 1.
                        switch(outer)
                        {
                            case -208:
                                outer = -25; step = 0; continue;
                            case -207:
                                // Step 19 has no label in this method, so this bound sends large
                                // seeds to the default call.
                                if(seed >= (ulong)(long)wcrmye.sqfrgc(3160)) { step = 19; continue; }
                                outer = -27; step = 0; continue;
                            case -206:
                                // A residue at or above the bound skips the seed XOR in state 9
                                // and goes directly to the remainder.
                                if(seed % (ulong)(long)wcrmye.sqfrgc(3161) >= (ulong)(long)wcrmye.sqfrgc(4)) { step = 10; continue; }
                                outer = wcrhxi.nyjgxp(116); step = 0; continue;
                            case -205:
                                step = 9; continue;
                            default:
                                selector = wcrmye.sqfrgc(10); step = 1; continue;
                        }
                    case 9:
                        // The only change to the seed after the first reduction.
                        seed ^= (ulong)wcrmye.sqfrgc(3162); step = 10; continue;
                    case 10:
                        remainder = seed % (ulong)(long)wcrmye.sqfrgc(2980); step = 12; continue;
                    case 11:
                        inner ^= wcrmye.sqfrgc(2661);
                        switch(inner)
                        {
                            case 201:
                                // Here the test is inverted compared with the earlier links: a
                                // long string leaves through step 19, and a short one reruns this
                                // case with inner 31.
                                if(string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 58474)).Length >= wcrmye.sqfrgc(20)) { step = 19; continue; }
                                inner = 31; continue;
                            case 202:
                                // Uses a format string from wcrmyh.sqfrgm. The hash of the
                                // resulting string is what the length check above measures.
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 62378)).GetHashCode(); step = 14; continue;
                            case 203:
                                step = 16; continue;
                            case 204:
                                // Holds the seed in its reduced, possibly XORed form.
                                message = string.Format(wcrmyh.sqfrgm("", 62692), seed); step = 18; continue;
                            case 205:
                                // Gives a fixed boolean based on wcrmye.sqfrgc(3) alone.
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                step = 12; continue;
                        }
                    case 12:
                        inner = wcrmye.sqfrgc(39); step = 11; continue;
                    case 14:
                        inner = 26; step = 11; continue;
                    case 16:
                        inner = 24; step = 11; continue;
                    case 18:
                        inner = 30; step = 11; continue;
                    default:
                        // Any step number without a case, such as 19, forwards the seed and
                        // arguments to the next link.
                        return wcrlme.dlnibx(seed, first, second, assembly, out message);
                }
            }
        }
    }
}
