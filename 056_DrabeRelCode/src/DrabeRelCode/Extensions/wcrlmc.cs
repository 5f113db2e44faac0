/*
 * Acts as the third link of the chain: the seed is reduced by its own modulus, and then a state
 * loop decodes outer, selector and inner by XOR to pick branches. Here the plain seed bound is
 * tested on outer 213 and the residue test on outer 214, the reverse of the previous link. The
 * inner switch formats the message, hashes the remainder, checks a length or returns the boolean
 * from wcrmye.sqfrgc(3). Unmatched steps fall through to wcrlmd.yckaqi with the same arguments.
 */
namespace DrabeRelCode.Extensions
{
    internal static class wcrlmc 
    {
        internal static bool ksbjah(ulong seed, string first, string second, System.Reflection.Assembly assembly, out string message)
        {
            // Cleared first so the out parameter is set on every exit.
            message = null;
            // This reduction keeps later comparisons within the range set by this link's modulus.
            int hash = default; seed %= (ulong)(long)wcrmye.sqfrgc(3156);
            // Starting at state 7 loads outer from wcrmye.sqfrgc(39) and sets selector to 6 before
            // the first decode.
            ulong remainder = 0; int inner = 0, outer = 0, selector = 0, step = 7;
            while(true)
            {
                switch(step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(2269); step = 3; continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(1827);
                        // Subtracting 211 maps decoded selectors 211 to 214 onto states 4, 6, 7
                        // and 0. Other values send control to state 3 for a new selector.
                        switch(selector - 211)
                        {
                            case 0: step = 4; continue;
                            case 1: step = 6; continue;
                            case 2: step = 7; continue;
                            case 3: step = 0; continue;
                            default: step = 3; continue;
                        }
                    case 3:
                        selector = wcrmye.sqfrgc(20); step = 1; continue;
                    case 4:
                        // Decoded outer values 212 to 215 pick states 9 to 12, and anything else
                        // reaches state 5.
                        switch(outer - 212)
                        {
                            case 0: step = 9; continue;
                            case 1: step = 10; continue;
                            case 2: step = 11; continue;
                            case 3: step = 12; continue;
                            default: step = 5; continue;
                        }
                    case 5:
                        selector = wcrmye.sqfrgc(29); step = 1; continue;
                    case 6:
                        selector = 4; step = 1; continue;
                    case 7:
                        outer = wcrmye.sqfrgc(39); selector = 6; step = 1; continue;
                    case 9:
                        // This branch sets no bound on the seed; it only reloads outer as 24 and
                        // goes back through state 0.
                        outer = 24; step = 0; continue;
                    case 10:
                        // A seed at or above this bound jumps to 22, which has no label and so
                        // triggers the default call.
                        if(seed >= (ulong)(long)wcrmye.sqfrgc(3157)) { step = 22; continue; }
                        outer = wcrmye.sqfrgc(104); step = 0; continue;
                    case 11:
                        // Passing the residue check goes straight to the remainder, skipping the
                        // XOR in state 12.
                        if(seed % (ulong)(long)wcrmye.sqfrgc(2399) >= (ulong)(long)wcrmye.sqfrgc(10)) { step = 13; continue; }
                        outer = 27; step = 0; continue;
                    case 12:
                        // After this XOR, the seed passed on by the default branch is no longer
                        // the reduced input.
                        seed ^= (ulong)wcrmye.sqfrgc(3158); step = 13; continue;
                    case 13:
                        remainder = seed % (ulong)(long)wcrmye.sqfrgc(2255); step = 15; continue;
                    case 14:
                        // The inner switch is reached only from states 15, 17, 19 and 21, and each
                        // of them loads a new token.
                        inner ^= wcrmye.sqfrgc(2265);
                        switch(inner)
                        {
                            case 200:
                                // After the message is set, inner is set to 5 and continue reruns
                                // this case, so 5 XOR the key picks the next case without changing
                                // step.
                                message = string.Format(wcrmyh.sqfrgm("", 61276), seed); inner = 5; continue;
                            case 201:
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 58132)).GetHashCode(); step = 17; continue;
                            case 202:
                                // This case only hands control to state 19, which loads a fresh
                                // token from wcrmye.sqfrgc(20).
                                step = 19; continue;
                            case 203:
                                // With int.MinValue the hash text is 11 characters, and the suffix
                                // adds to that before the comparison.
                                if(string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 62448)).Length < wcrmye.sqfrgc(20)) { step = 21; continue; }
                                step = 22; continue;
                            case 204:
                                // Returns whether wcrmye.sqfrgc(3) is nonzero, so every return
                                // from this switch gives the same answer in a given run.
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                step = 15; continue;
                        }
                    case 15:
                        inner = wcrmye.sqfrgc(3); step = 14; continue;
                    case 17:
                        inner = 2; step = 14; continue;
                    case 19:
                        inner = wcrmye.sqfrgc(20); step = 14; continue;
                    case 21:
                        inner = 1; step = 14; continue;
                    default:
                        // Unlabelled steps such as 22 reach this call, and the callee's out value
                        // becomes this method's message.
                        return wcrlmd.yckaqi(seed, first, second, assembly, out message);
                }
            }
        }
    }
}
