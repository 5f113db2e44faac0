/*
 * Runs one link of a chain of methods that all share this signature. The seed is first reduced by
 * a modulus, and then a loop driven by step moves through numbered states. Two decoded tokens,
 * outer and selector, choose among the branch states, and a third token, inner, chooses among the
 * states that hash, format the message or return. A step with no matching case reaches the default
 * label, which passes the current seed and the other arguments to wcrlmb.aclfdn and returns its
 * result.
 */
namespace DrabeRelCode.Extensions
{
    internal static class wcrlma
    {
        internal static bool rwtcne(ulong seed, string first, string second, System.Reflection.Assembly assembly, out string message)
        {
            // The out parameter must be assigned before any return, so it starts as null and stays
            // null unless the message state runs or a called method assigns it.
            message = null;
            // Every later modulus and comparison uses this reduced seed. The int from
            // wcrmye.sqfrgc goes through long to ulong, so a negative value would sign-extend into
            // a very large divisor.
            int hash = default; seed %= (ulong)(long)wcrmye.sqfrgc(3149);
            // outer, selector and inner are XORed with a wcrmye.sqfrgc value before they are
            // switched on, so the raw numbers assigned below are not the case values themselves.
            ulong remainder = 0; int inner = 0, outer = 0, selector = 0, step = 7;
            // The loop ends only by a return: either the boolean in the inner switch or the call
            // in the default label.
            while(true)
            {
                switch(step)
                {
                    case 0:
                        outer ^= wcrmye.sqfrgc(118); step = 3; continue;
                    case 1:
                        selector ^= wcrmye.sqfrgc(118);
                        // After XOR, selector values 206 to 209 map to cases 0 to 3 and pick
                        // states 4, 6, 7 and 0. Any other value goes to state 3, which loads a
                        // fresh selector and decodes again.
                        switch(selector - 206)
                        {
                            case 0: step = 4; continue;
                            case 1: step = 6; continue;
                            case 2: step = 7; continue;
                            case 3: step = 0; continue;
                            default: step = 3; continue;
                        }
                    case 3:
                        selector = wcrmye.sqfrgc(3); step = 1; continue;
                    case 4:
                        // Decoded outer values 210 to 213 pick the test states 9 to 12, and any
                        // other value falls back to state 5.
                        switch(outer - 210)
                        {
                            case 0: step = 9; continue;
                            case 1: step = 10; continue;
                            case 2: step = 11; continue;
                            case 3: step = 12; continue;
                            default: step = 5; continue;
                        }
                    case 5:
                        selector = 30; step = 1; continue;
                    case 6:
                        selector = 1; step = 1; continue;
                    case 7:
                        outer = wcrmye.sqfrgc(104); selector = wcrmye.sqfrgc(108); step = 1; continue;
                    case 9:
                        // If the seed's residue passes this bound, the seed goes straight to the
                        // remainder step. Otherwise outer gets a new token and is XORed again in
                        // state 0.
                        if(seed % (ulong)(long)wcrmye.sqfrgc(2456) >= (ulong)(long)wcrmye.sqfrgc(15)) { step = 13; continue; }
                        outer = 27; step = 0; continue;
                    case 10:
                        outer = 29; step = 0; continue;
                    case 11:
                        // State 22 has no case label, so a seed at or above this bound lands in
                        // the default branch and the call moves to the next method.
                        if(seed >= (ulong)(long)wcrmye.sqfrgc(3150)) { step = 22; continue; }
                        outer = wcrmye.sqfrgc(106); step = 0; continue;
                    case 12:
                        // Only this state changes the seed after the first reduction. Casting a
                        // negative int to ulong sign-extends it, so the XOR would also flip the
                        // high bits.
                        seed ^= (ulong)wcrmye.sqfrgc(3151); step = 13; continue;
                    case 13:
                        remainder = seed % (ulong)(long)wcrmye.sqfrgc(3152); step = 15; continue;
                    case 14:
                        inner ^= wcrmye.sqfrgc(2268);
                        switch(inner)
                        {
                            case 207:
                                // continue restarts the while loop with step still 14, so inner is
                                // XORed once more and the re-decoded value picks the next case.
                                inner = 4; continue;
                            case 208:
                                // The remainder is formatted and hashed. Where string hashing is
                                // randomized per process, as on .NET Core, this hash can differ
                                // from run to run.
                                hash = remainder.ToString(wcrmyh.sqfrgm("", 62139)).GetHashCode(); step = 17; continue;
                            case 209:
                                // hash.ToString() is 1 to 11 characters long (-2147483648 has 11),
                                // and the total length decides between state 19 and leaving
                                // through state 22.
                                if(string.Concat(hash.ToString(), wcrmyh.sqfrgm("", 62046)).Length < wcrmye.sqfrgc(20)) { step = 19; continue; }
                                step = 22; continue;
                            case 210:
                                // The message holds the reduced seed. If control still reaches the
                                // default branch, the callee's out assignment replaces this text.
                                message = string.Format(wcrmyh.sqfrgm("", 62434), seed); step = 21; continue;
                            case 211:
                                // The result depends only on whether wcrmye.sqfrgc(3) is nonzero,
                                // not on the seed or the strings.
                                return wcrmye.sqfrgc(3) != 0;
                            default:
                                step = 15; continue;
                        }
                    case 15:
                        inner = wcrmye.sqfrgc(105); step = 14; continue;
                    case 17:
                        inner = wcrmye.sqfrgc(104); step = 14; continue;
                    case 19:
                        inner = 25; step = 14; continue;
                    case 21:
                        inner = 24; step = 14; continue;
                    default:
                        // Step 22, and any other number without a case, ends here. first, second
                        // and assembly reach this call unchanged because nothing above reads them.
                        return wcrlmb.aclfdn(seed, first, second, assembly, out message);
                }
            }
        }
    }
}
