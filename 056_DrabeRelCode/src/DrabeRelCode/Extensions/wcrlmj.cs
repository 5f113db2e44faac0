/*
 * Carries out another link of the chain: it reduces the seed, then starts at state 7 and decodes
 * selector with a +201 offset and outer with a -214 offset to choose branches. One branch forces
 * outer to zero, so its next decode equals the key itself. The inner token chooses hashing,
 * formatting, the length check or the boolean return. Unlabelled steps such as 22 forward
 * everything to wcrlmk.phrbjo.
 */
namespace DrabeRelCode.Extensions
{
    internal static class wcrlmj 
    {
        internal static bool aqifju(ulong seed, string first, string second, System.Reflection.Assembly assembly, out string message)
        {
            // Assigned at once for the out-parameter rule.
            message = null;
            int hash = default; seed %= (ulong)(long)wcrmye.sqfrgc(3181);
            // State 7 is the entry, setting outer from wcrmye.sqfrgc(93) and selector to -30.
            ulong remainder = 0; int inner = 0, outer = 0, selector = 0, step = 7;
            while(true)
            {
                switch(step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(2335); step = 3; continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(2276);
                        // Decoded selectors -201 to -198 pick states 4, 6, 7 and 0. Any other
                        // value reloads selector in state 3.
                        switch(selector + 201)
                        {
                            case 0: step = 4; continue;
                            case 1: step = 6; continue;
                            case 2: step = 7; continue;
                            case 3: step = 0; continue;
                            default: step = 3; continue;
                        }
                    case 3:
                        selector = wcrlxp.wygyiu(151); step = 1; continue;
                    case 4:
                        // Decoded outer values 214 to 217 select states 9 to 12, and others go to
                        // state 5.
                        switch(outer - 214)
                        {
                            case 0: step = 9; continue;
                            case 1: step = 10; continue;
                            case 2: step = 11; continue;
                            case 3: step = 12; continue;
                            default: step = 5; continue;
                        }
                    case 5:
                        selector = -31; step = 1; continue;
                    case 6:
                        selector = wcrlfq.lhpauk(107); step = 1; continue;
                    case 7:
                        outer = wcrmye.sqfrgc(93); selector = -30; step = 1; continue;
                    case 9:
                        // A passing residue goes straight to the remainder, skipping the seed XOR.
                        if(seed % (ulong)(long)wcrmye.sqfrgc(249) >= (ulong)(long)wcrmye.sqfrgc(71)) { step = 13; continue; }
                        outer = 14; step = 0; continue;
                    case 10:
                        // Because 0 XOR k equals k, state 0 will leave outer exactly equal to
                        // wcrmye.sqfrgc(2335).
                        outer = 0; step = 0; continue;
                    case 11:
                        // Unlabelled step 22 makes large seeds leave through the default call.
                        if(seed >= (ulong)(long)wcrmye.sqfrgc(3182)) { step = 22; continue; }
                        outer = wcrmye.sqfrgc(2); step = 0; continue;
                    case 12:
                        // The XORed seed is used both for the remainder and for the value passed
                        // on.
                        seed ^= (ulong)wcrmye.sqfrgc(3183); step = 13; continue;
                    case 13:
                        remainder = seed % (ulong)(long)wcrmye.sqfrgc(55); step = 15; continue;
                    case 14:
                        inner ^= wcrmye.sqfrgc(43);
                        switch(inner)
                        {
                            case -207:
                                // Hashes the remainder, then sets inner to -5 and reruns this
                                // case, so -5 XOR the key picks the next step.
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 63130)).GetHashCode(); inner = -5; continue;
                            case -206:
                                // Formats the current seed into the message.
                                message = string.Format(wcrmyh.sqfrgm("", 58420), seed); step = 17; continue;
                            case -205:
                                // hash.ToString() is 1 to 11 characters, and with the suffix added
                                // this length chooses state 19 or step 22.
                                if(string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 60954)).Length < wcrmye.sqfrgc(20)) { step = 19; continue; }
                                step = 22; continue;
                            case -204:
                                step = 21; continue;
                            case -203:
                                // The boolean depends on wcrmye.sqfrgc(3) alone.
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                step = 15; continue;
                        }
                    case 15:
                        inner = wcrjnk.lfyylj(91); step = 14; continue;
                    case 17:
                        inner = -3; step = 14; continue;
                    case 19:
                        inner = -6; step = 14; continue;
                    case 21:
                        inner = -4; step = 14; continue;
                    default:
                        // Steps with no case forward the current seed and the unchanged first,
                        // second and assembly.
                        return wcrlmk.phrbjo(seed, first, second, assembly, out message);
                }
            }
        }
    }
}
