/*
 * Ten generic classes form a chain in which each Loop reduces a ulong by a modulus, runs two
 * switch-driven loops, and then either hands every argument to the next class's Loop or returns
 * its own bool. The chain runs from kytbtk through kytbtl, kytbtm and onward to kytbtt, which
 * hands on to kytbtu<T>. Every hand-off keeps T and passes Key, Product and the assembly
 * unchanged, and inside these classes those three are not read anywhere else. All state is local:
 * a state or step value that each pass XORs with a fixed int before matching cases, the reduced
 * number, and an out Message that any hand-off replaces.
 */
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// First link in the chain. The incoming number is reduced and may be altered by XOR, and then
    /// either control moves on to kytbtl&lt;T&gt; or this class returns its own answer.
    /// </summary>
    internal static class kytbtk<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            // Holds a string hash once the hashing case has run. Until then it is 0, so a length
            // test that runs first measures the one-character text "0".
            int _int = 0;
            // An out parameter must be assigned on every path, so it starts as null. A hand-off
            // call replaces it with the callee's own value.
            Message = null;
            // Keeps the number below the divisor so the later thresholds work on a bounded range.
            // A divisor of 0 would throw DivideByZeroException, and a negative int cast unchecked
            // to ulong becomes a very large divisor.
            pointless_number %= (ulong)kytdkl.bpqynq(3505);
            // This is the starting state. Every pass XORs it with the same value, so resetting to
            // this start replays the same first case.
            int state = kytckt.ykfdbi(109);
            bool reached = false;
            // The loop ends only when a case sets reached, or when case 2 returns early through
            // the hand-off.
            while (!reached)
            {
                state ^= kytdkl.bpqynq(2521);
                // With the +220 offset, case k matches a post-XOR state of k - 220. For example,
                // case 0 needs -220 and case 3 needs -217.
                switch (state + 220)
                {
                    case 0:
                        // This is a literal next state. The next pass XORs it before matching, so
                        // -1 does not choose a case by itself.
                        state = -1;
                        break;
                    case 1:
                        // Exits with the number unchanged when its remainder reaches the bound.
                        // Otherwise it picks another state and keeps looping.
                        if (pointless_number % (ulong)kytdkl.bpqynq(3473) >= (ulong)kytdkl.bpqynq(81))
                            reached = true;
                        else
                            state = -4;
                        break;
                    case 2:
                        // A number at or above the threshold leaves here. kytbtl<T> receives every
                        // argument, and its result and Message become this call's own.
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3506))
                            return kytbtl<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = kytcwz.xvitcx.keuqjc(139);
                        break;
                    case 3:
                        // Alters the number by XOR and exits, so amount below is taken from the
                        // altered value.
                        pointless_number ^= (ulong)kytdkl.bpqynq(3507);
                        reached = true;
                        break;
                    default:
                        // Any state with no matching case restarts from the initial value, and the
                        // next XOR turns that back into the first case tried.
                        state = kytckt.ykfdbi(109);
                        break;
                }
            }
            // This is the value the hashing case formats. It comes from whichever number left the
            // first loop.
            ulong amount = pointless_number % (ulong)kytdkl.bpqynq(3508);
            int step = kytdkl.bpqynq(9);
            // This loop has no exit flag; it ends only through one of its returns.
            while (true)
            {
                step ^= kytdkl.bpqynq(3890);
                // Cases here match absolute values. Each case assigns a literal, and the next pass
                // XORs that literal with the same constant to select the following case.
                switch (step)
                {
                    case 231:
                        // Formats amount with the returned format string and keeps the string's
                        // hash code. String hash codes are not stable across runtimes, or across
                        // processes on .NET Core, so the later length test can vary between runs.
                        _int = amount.ToString(kytdko.bpqyoa("0000019284678232238674536262716921842147664847258731122", 58840)).GetHashCode();
                        step = 15;
                        break;
                    case 232:
                        // Moves to another step and does nothing else.
                        step = 13;
                        break;
                    case 233:
                        // Fills the template's {0} with the current number in decimal. This
                        // Message survives only if the call then returns through case 235; a
                        // hand-off replaces it.
                        Message = string.Format(kytdko.bpqyoa("2xKa8m8IxoJCHYPJ9aVHzozh1wT8Hr6YST3pl0sNKWGNaK0CreZK6b7apCcXY{0}oUAhJ8FzcDupSW6cC9wgi6blZPhUvl1veIc3awu2sgogNJ8PsQhP7BfcsUNDv5W7jaNDpHKg6BiaoMJJuySIj", 62460), pointless_number);
                        step = 14;
                        break;
                    case 234:
                        // The length is the digits of _int, plus one for a minus sign, plus the
                        // length of the returned suffix. For _int = -123456 that is 7 plus the
                        // suffix. Below the bound the loop continues; otherwise control passes to
                        // kytbtl<T>.
                        if (string.Concat(_int.ToString(), kytdko.bpqyoa("0000046213123754100536304298176421446434433751752281857071715008340049126987", 60955)).ToArray().Count<char>() < kytdkl.bpqynq(20))
                        {
                            step = 12;
                            break;
                        }
                        return kytbtl<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    case 235:
                        // This class's own answer depends only on kytdkl.bpqynq(3), not on Key,
                        // Product or the assembly.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        // An unmatched step resets to its start, so the next XOR repeats the first
                        // case.
                        step = kytdkl.bpqynq(9);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Second link in the chain. It has its own divisors, offsets and XOR constants, and it hands
    /// on to kytbtm&lt;T&gt;.
    /// </summary>
    internal static class kytbtl<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _int = 0;
            Message = null;
            // A value passed on from kytbtk is cut down again here, by this class's own divisor,
            // before any test.
            pointless_number %= (ulong)kytdkl.bpqynq(3509);
            // The start comes from kyszfk.jngjvp(105). After the XOR with bpqynq(3877), the +218
            // offset picks the case.
            int state = kyszfk.jngjvp(105);
            bool reached = false;
            while (!reached)
            {
                state ^= kytdkl.bpqynq(3877);
                // Case k matches a post-XOR state of k - 218; for example, case 2 needs -216.
                switch (state + 218)
                {
                    case 0:
                        // Passes everything to kytbtm<T> when the bounded number reaches the
                        // threshold. Otherwise it continues with state -63.
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3510))
                            return kytbtm<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = -63;
                        break;
                    case 1:
                        // Ends the first loop with the number unchanged if the remainder is at
                        // least the bound. Otherwise it continues with state -49.
                        if (pointless_number % (ulong)kytdkl.bpqynq(3511) >= (ulong)kytdkl.bpqynq(99))
                            reached = true;
                        else
                            state = -49;
                        break;
                    case 2:
                        // Applies no test; it only jumps to the state returned by
                        // kytark.pivhhg(174).
                        state = kytark.pivhhg(174);
                        break;
                    case 3:
                        // XORs the number before leaving, so the remainder below uses the altered
                        // value.
                        pointless_number ^= (ulong)kytdkl.bpqynq(3512);
                        reached = true;
                        break;
                    default:
                        state = kyszfk.jngjvp(105);
                        break;
                }
            }
            // The modulus keeps amount small before it is formatted and hashed.
            ulong amount = pointless_number % (ulong)kytdkl.bpqynq(105);
            // The step starts from kytark.pivhhg(170) and is XORed with bpqynq(4158) on each pass.
            // The cases here are the negative values -221 to -217.
            int step = kytark.pivhhg(170);
            while (true)
            {
                step ^= kytdkl.bpqynq(4158);
                switch (step)
                {
                    case -221:
                        // Hashes the formatted amount into _int. The length test below depends on
                        // how many digits this hash has.
                        _int = amount.ToString(kytdko.bpqyoa("0000062002652602940620145531914413487965861263400419676", 62975)).GetHashCode();
                        step = -49;
                        break;
                    case -220:
                        step = -50;
                        break;
                    case -219:
                        // A short concatenation keeps the loop going from kyszfk.jngjvp(96). A
                        // long enough one hands off to kytbtm<T>.
                        if (string.Concat(_int.ToString(), kytdko.bpqyoa("0000276827175764130959527487715142556370095623465628009166691583174411103", 57966)).ToArray().Count<char>() < kytdkl.bpqynq(20))
                        {
                            step = kyszfk.jngjvp(96);
                            break;
                        }
                        return kytbtm<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    case -218:
                        // Builds Message around the current number. A later hand-off would
                        // overwrite it through the callee's out parameter.
                        Message = string.Format(kytdko.bpqyoa("8jnjj3qwwfhtxzd6YzQWKITh81EeVsCAIbqwmgkuWvnPJpc9BAqaIA4BktGrj5199fPA02WkQLCJVzMqHiDIN1Mwdl4ySsjAEa6L94aACMBVqGDSE8dSwJbfUORLoCthrKytv29VvTz5sULZ{0}IKtRLzGfFRMZIJU8HfqMFNdi6Xh5w11Kd38CP3Gf3jcXwoJ21KPbexxs42OEZSyN2yO397B5uvupuMtoZMuh3yAfO0RNpC5RziEmAHOzuHFYLJU36", 61057), pointless_number);
                        step = -51;
                        break;
                    case -217:
                        // Returns this class's own answer, which is fixed by kytdkl.bpqynq(3)
                        // alone.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        // Any step without a matching case is reset, which replays the loop from
                        // its first case.
                        step = kytark.pivhhg(170);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Third link in the chain. Its first switch subtracts its offset, and its length test hands
    /// off on the &gt;= branch directly.
    /// </summary>
    internal static class kytbtm<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _int = 0;
            Message = null;
            // Reduces the number by this link's own divisor before any comparison.
            pointless_number %= (ulong)kytdkl.bpqynq(3513);
            int state = kytdkl.bpqynq(20);
            bool reached = false;
            while (!reached)
            {
                state ^= kytdkl.bpqynq(1760);
                // Subtracting 226 means case k needs a post-XOR state of 226 + k; for example,
                // case 3 needs 229.
                switch (state - 226)
                {
                    case 0:
                        // A remainder at or above the bound ends the loop with the number intact.
                        // Otherwise the state comes from bpqynq(29).
                        if (pointless_number % (ulong)kytdkl.bpqynq(3514) >= (ulong)kytdkl.bpqynq(48))
                            reached = true;
                        else
                            state = kytdkl.bpqynq(29);
                        break;
                    case 1:
                        // Hands off to kytbtn<T> at or above the threshold. Otherwise it continues
                        // with literal state 2.
                        if (pointless_number >= (ulong)kytdkl.bpqynq(1149))
                            return kytbtn<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = 2;
                        break;
                    case 2:
                        // Only redirects, to literal state 4.
                        state = 4;
                        break;
                    case 3:
                        // Alters the number by XOR and leaves the first loop.
                        pointless_number ^= (ulong)kytdkl.bpqynq(3515);
                        reached = true;
                        break;
                    default:
                        state = kytdkl.bpqynq(20);
                        break;
                }
            }
            // amount is the remainder of the number left after the first loop, by the divisor from
            // bpqynq(3516).
            ulong amount = pointless_number % (ulong)kytdkl.bpqynq(3516);
            int step = kytdkl.bpqynq(118);
            while (true)
            {
                // Uses the same XOR constant, bpqynq(3890), as kytbtk's second loop, but its cases
                // are 217 to 221.
                step ^= kytdkl.bpqynq(3890);
                switch (step)
                {
                    case 217:
                        // A concatenation of at least the bound passes control to kytbtn<T>. A
                        // shorter one continues with step 62.
                        if (string.Concat(_int.ToString(), kytdko.bpqyoa("0000033309141875320429504832894615335586325994169662224214407699423526557", 57782)).ToArray().Count<char>() >= kytdkl.bpqynq(20))
                            return kytbtn<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = 62;
                        break;
                    case 218:
                        step = 63;
                        break;
                    case 219:
                        // Puts the current number into the template's {0}. Only a later return
                        // through case 221 keeps this text.
                        Message = string.Format(kytdko.bpqyoa("QByvNS1Pvj1lYxGEyJdwfAxm4IyhL1417IbTbddZlPdDxRlVdQDsCGUtstU8bsMiDOiuzyJEp2V6FHwB6j0HdrcCT4VxQ5JJ34HMo19yftAO0JBhAWJ5yrb{0}JCu6UpkC29uhn6xiHAHEV5XOpCZvE96mNFvSJp2kvrVusVfkfJJkqlppxddAq27rbiFZaOBQsDdRdmpI1d1RXffPyTaLO88mrDUAsRTSfNiI9oi28dm0nXlJWa1R747BZEkdwCQ9CYlHaoxNN0lAbCJds38cOjiUegJrsZn", 62230), pointless_number);
                        step = 56;
                        break;
                    case 220:
                        // Stores the hash of the formatted amount. Before this runs, the length
                        // test sees _int as 0.
                        _int = amount.ToString(kytdko.bpqyoa("0000008242328250778381500865214962676745323037115127607", 60895)).GetHashCode();
                        step = kytdkl.bpqynq(108);
                        break;
                    case 221:
                        // The result depends on kytdkl.bpqynq(3) being non-zero and on nothing
                        // passed in.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        step = kytdkl.bpqynq(118);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Fourth link in the chain. It repeats the reduce, test and hash pattern with its own
    /// constants and hands on to kytbto&lt;T&gt;.
    /// </summary>
    internal static class kytbtn<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _int = 0;
            Message = null;
            // Bounds the number by the divisor from bpqynq(3300) before the threshold tests.
            pointless_number %= (ulong)kytdkl.bpqynq(3300);
            int state = kytckt.ykfdbi(109);
            bool reached = false;
            while (!reached)
            {
                state ^= kytdkl.bpqynq(4155);
                // The +224 offset means case 1, the hand-off case, matches a post-XOR state of
                // -223.
                switch (state + 224)
                {
                    case 0:
                        // Sets a literal state that is XORed again on the next pass.
                        state = -4;
                        break;
                    case 1:
                        // At or above the threshold, every argument goes to kytbto<T> and its
                        // result is returned as is. Otherwise the state becomes -2.
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3517))
                            return kytbto<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = -2;
                        break;
                    case 2:
                        // Leaves the first loop if the remainder reaches the bound. Otherwise it
                        // takes the state from kyszfk.jngjvp(100).
                        if (pointless_number % (ulong)kytdkl.bpqynq(3450) >= (ulong)kytdkl.bpqynq(98))
                            reached = true;
                        else
                            state = kyszfk.jngjvp(100);
                        break;
                    case 3:
                        // XOR changes the number that the modulus below will see.
                        pointless_number ^= (ulong)kytdkl.bpqynq(3518);
                        reached = true;
                        break;
                    default:
                        state = kytckt.ykfdbi(109);
                        break;
                }
            }
            // amount is bounded by bpqynq(2507) before formatting.
            ulong amount = pointless_number % (ulong)kytdkl.bpqynq(2507);
            int step = kytdkl.bpqynq(20);
            while (true)
            {
                // Each pass XORs the step with bpqynq(2892). The cases run from 223 to 227.
                step ^= kytdkl.bpqynq(2892);
                switch (step)
                {
                    case 223:
                        step = 62;
                        break;
                    case 224:
                        // Here a long enough concatenation hands off to kytbto<T>, and a short one
                        // resets the step to 0.
                        if (string.Concat(_int.ToString(), kytdko.bpqyoa("0000063601548330377583388060841787369419744189101437588", 63346)).ToArray().Count<char>() >= kytdkl.bpqynq(20))
                            return kytbto<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = 0;
                        break;
                    case 225:
                        // Message embeds the current number. A hand-off after this point discards
                        // it.
                        Message = string.Format(kytdko.bpqyoa("xFrx0XyPQVxLv9fvND7kgp2scqWgplZG2NZw8fDwnLaIo8KV7Mz6Q6n0aaNtwuJZfCtvuNN7BBtdJrJEbDBLBPllJt4VqGing0SPLI7mjB10048jNDlbOCoMdpBmXhAdoOTINi4sawyfnT{0}VvPRuvUhDDZbG8oPDLrj7GgRixJUig9gLfvJP9MuohM5Jl1SJZOumWm5wq5eXXKihJynEraiZCknTVu9ovZPU4RIGo2v86sT2R1cZOo1cxC", 58251), pointless_number);
                        step = 2;
                        break;
                    case 226:
                        // Hashes the formatted amount; the digit count of that hash drives the
                        // length test.
                        _int = amount.ToString(kytdko.bpqyoa("000001208993526744468421176203292083003021101036803775", 58531)).GetHashCode();
                        step = kytdkl.bpqynq(2);
                        break;
                    case 227:
                        // This class's own answer: true exactly when kytdkl.bpqynq(3) is non-zero.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        step = kytdkl.bpqynq(20);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Fifth link in the chain. It reduces the number, tests it, and either returns or forwards to
    /// kytbtp&lt;T&gt;.
    /// </summary>
    internal static class kytbto<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _int = 0;
            Message = null;
            // Reduces the number again by the divisor from bpqynq(3519), whatever the earlier
            // links produced.
            pointless_number %= (ulong)kytdkl.bpqynq(3519);
            int state = kytark.pivhhg(156);
            bool reached = false;
            while (!reached)
            {
                state ^= kytdkl.bpqynq(2956);
                // With +233, case 0 needs a post-XOR state of -233 and case 3 needs -230.
                switch (state + 233)
                {
                    case 0:
                        // Keeps the number and exits when the remainder by bpqynq(2623) reaches
                        // the bound. Otherwise it moves to state -59.
                        if (pointless_number % (ulong)kytdkl.bpqynq(2623) >= (ulong)kytdkl.bpqynq(98))
                            reached = true;
                        else
                            state = -59;
                        break;
                    case 1:
                        // A number at or above the threshold goes to kytbtp<T>. Below it, the loop
                        // continues with state -56.
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3520))
                            return kytbtp<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = -56;
                        break;
                    case 2:
                        // Only sets the next literal state.
                        state = -58;
                        break;
                    case 3:
                        // Changes the number by XOR before leaving the loop.
                        pointless_number ^= (ulong)kytdkl.bpqynq(3521);
                        reached = true;
                        break;
                    default:
                        state = kytark.pivhhg(156);
                        break;
                }
            }
            // amount is the remainder by bpqynq(16), so its decimal form stays short.
            ulong amount = pointless_number % (ulong)kytdkl.bpqynq(16);
            int step = kytdkl.bpqynq(99);
            while (true)
            {
                // Each pass XORs the step with bpqynq(2512) before matching cases 220 to 224.
                step ^= kytdkl.bpqynq(2512);
                switch (step)
                {
                    case 220:
                        // Formats Message from the current number. Only a return at case 224 keeps
                        // it.
                        Message = string.Format(kytdko.bpqyoa("bGfW5hPtV4dXRlv8aBSESPvHSWBCOf11cr4ZmmFkP83vSaCauqQ74D7vPr9pqK{0}lihVDSamgShYNtffGOCDD8WSrkwcHzva6ALe8cAFOLgQbcOK5n3q843JXtEDeIHMzfU0VwDcXlbIpB3i0s", 59439), pointless_number);
                        step = kytdkl.bpqynq(179);
                        break;
                    case 221:
                        step = 5;
                        break;
                    case 222:
                        // Hashes amount formatted with its format string. If this case runs after
                        // the length test, that test used 0.
                        _int = amount.ToString(kytdko.bpqyoa("000002675984715648582065058970585776668735", 63739)).GetHashCode();
                        step = 7;
                        break;
                    case 223:
                        // A length below the bound continues from step 4. Otherwise the call
                        // becomes a hand-off to kytbtp<T>.
                        if (string.Concat(_int.ToString(), kytdko.bpqyoa("0000069221315844518889540714749473961543240149943420831652536673414524292", 59372)).ToArray().Count<char>() < kytdkl.bpqynq(20))
                        {
                            step = 4;
                            break;
                        }
                        return kytbtp<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    case 224:
                        // Returns the bool from kytdkl.bpqynq(3) != 0.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        step = kytdkl.bpqynq(99);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Sixth link in the chain. It forwards to kytbtq&lt;T&gt; or returns its own answer.
    /// </summary>
    internal static class kytbtp<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _int = 0;
            Message = null;
            // Bounds the incoming number by the divisor from bpqynq(3522).
            pointless_number %= (ulong)kytdkl.bpqynq(3522);
            int state = kytark.pivhhg(160);
            bool reached = false;
            while (!reached)
            {
                state ^= kytdkl.bpqynq(2512);
                // Uses a +234 offset, so case 0 matches a post-XOR state of -234.
                switch (state + 234)
                {
                    case 0:
                        // The remainder test ends the loop with the number unchanged, or it moves
                        // to state -63.
                        if (pointless_number % (ulong)kytdkl.bpqynq(3524) >= (ulong)kytdkl.bpqynq(48))
                            reached = true;
                        else
                            state = -63;
                        break;
                    case 1:
                        // Hands off to kytbtq<T> at or above the threshold. Otherwise it sets
                        // state -50.
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3523))
                            return kytbtq<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = -50;
                        break;
                    case 2:
                        // Jumps to the state from kyszfk.jngjvp(105) with no test.
                        state = kyszfk.jngjvp(105);
                        break;
                    case 3:
                        // XORs the number and leaves, so amount comes from the altered value.
                        pointless_number ^= (ulong)kytdkl.bpqynq(3525);
                        reached = true;
                        break;
                    default:
                        state = kytark.pivhhg(160);
                        break;
                }
            }
            // amount is the number modulo bpqynq(108).
            ulong amount = pointless_number % (ulong)kytdkl.bpqynq(108);
            int step = kytdkl.bpqynq(117);
            while (true)
            {
                // The step starts from bpqynq(117) and is XORed with bpqynq(2521); the cases are
                // 232 to 236.
                step ^= kytdkl.bpqynq(2521);
                switch (step)
                {
                    case 232:
                        // Takes the hash of the formatted amount for the length test.
                        _int = amount.ToString(kytdko.bpqyoa("000009024774353854122250491147227480664019", 62639)).GetHashCode();
                        step = kytdkl.bpqynq(175);
                        break;
                    case 233:
                        step = 50;
                        break;
                    case 234:
                        // A short result continues at step 48. A long one passes everything to
                        // kytbtq<T>.
                        if (string.Concat(_int.ToString(), kytdko.bpqyoa("0000095112496083119729312698036554551345484406106108438221", 58634)).ToArray().Count<char>() < kytdkl.bpqynq(20))
                        {
                            step = 48;
                            break;
                        }
                        return kytbtq<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    case 235:
                        // Fills {0} with the current number. A later hand-off replaces this
                        // Message.
                        Message = string.Format(kytdko.bpqyoa("jcpwvaMrXv05qor8RnFnXsRqTvRQPYYSKTqQvlNPZHhB0FhhsFmz8Z6TWJQVmeIktzYUbl2jmgYz3OzEJWVfGh7o19EnSSoSKtPE6eQJb3Z9nGVsOYxn2AOLC0kgIYg1PBkhHAW51qOcWi{0}n5rwLelrKPN0TPh350V0pKSqgSHVzW8YGag6Ze3vDqR66v0xaGl4HW3ofLY37kuJ73rZyjBf9KRK8jNZ92LBPC2wuj5vKOe3VlVC18j", 61238), pointless_number);
                        step = 55;
                        break;
                    case 236:
                        // This is the own result; it does not depend on the arguments.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        step = kytdkl.bpqynq(117);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Seventh link in the chain. It forwards to kytbtr&lt;T&gt; when either hand-off test passes.
    /// </summary>
    internal static class kytbtq<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _int = 0;
            Message = null;
            // Reduces the number by this link's divisor, bpqynq(3526).
            pointless_number %= (ulong)kytdkl.bpqynq(3526);
            int state = kytark.pivhhg(163);
            bool reached = false;
            while (!reached)
            {
                state ^= kytdkl.bpqynq(2892);
                // Case k needs a post-XOR state of k - 226; for example, case 2 needs -224.
                switch (state + 226)
                {
                    case 0:
                        // Sets a literal state that the next XOR changes before matching.
                        state = -1;
                        break;
                    case 1:
                        // Exits if the remainder reaches the bound. Otherwise it takes the state
                        // from kyszfk.jngjvp(105).
                        if (pointless_number % (ulong)kytdkl.bpqynq(3421) >= (ulong)kytdkl.bpqynq(63))
                            reached = true;
                        else
                            state = kyszfk.jngjvp(105);
                        break;
                    case 2:
                        // At or above the threshold, the result of kytbtr<T> is returned directly.
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3527))
                            return kytbtr<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = -2;
                        break;
                    case 3:
                        // Alters the number by XOR and ends the first loop.
                        pointless_number ^= (ulong)kytdkl.bpqynq(3528);
                        reached = true;
                        break;
                    default:
                        state = kytark.pivhhg(163);
                        break;
                }
            }
            // amount is the remainder by bpqynq(3529).
            ulong amount = pointless_number % (ulong)kytdkl.bpqynq(3529);
            int step = kytdkl.bpqynq(20);
            while (true)
            {
                // Each pass XORs the step with bpqynq(4154); the cases are 221 to 225.
                step ^= kytdkl.bpqynq(4154);
                switch (step)
                {
                    case 221:
                        // Hashes the formatted amount into _int.
                        _int = amount.ToString(kytdko.bpqyoa("0000088322356174374606450593477546859871699658886075524178", 59096)).GetHashCode();
                        step = 62;
                        break;
                    case 222:
                        // Only redirects, to the step from bpqynq(3).
                        step = kytdkl.bpqynq(3);
                        break;
                    case 223:
                        // Message embeds the current number. It is kept only if the call returns
                        // at case 225.
                        Message = string.Format(kytdko.bpqyoa("pprWpCXafDzSPmrYhqMGWxSrHD9c9FovI7vYiHkk3Q9d3aKv3Fz5t1pdUOUR0Z0vLOspwEcGEUTIiqd5miPLR{0}f6jGHVfIXO5P1jG7GDLf5dZNecDqiREXSXQPFSbmapmj1CqUhFdzgNE4I2AXcb7LmgxPQy2QKSFD66bwoUS6WiBhgjt2Z111ik7GPUq3YE1YH22v6tggXXkslRrDnXk6Ex5I5KYDpIWFIcFbbpwoIOkmIhMKHGGEYhBADDHdhfaEHBYojDZbYvBYRFkE9", 60689), pointless_number);
                        step = 63;
                        break;
                    case 224:
                        // A length below the bound continues at step 1. Otherwise control goes to
                        // kytbtr<T>.
                        if (string.Concat(_int.ToString(), kytdko.bpqyoa("0000085602608885097124081443705848449962783183356512237153", 59649)).ToArray().Count<char>() < kytdkl.bpqynq(20))
                        {
                            step = 1;
                            break;
                        }
                        return kytbtr<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                    case 225:
                        // This class's own return, driven by kytdkl.bpqynq(3) alone.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        step = kytdkl.bpqynq(20);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Eighth link in the chain. It forwards to kytbts&lt;T&gt;.
    /// </summary>
    internal static class kytbtr<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _int = 0;
            Message = null;
            // Reduces the number below bpqynq(3530) before the tests.
            pointless_number %= (ulong)kytdkl.bpqynq(3530);
            int state = kytdkl.bpqynq(119);
            bool reached = false;
            while (!reached)
            {
                state ^= kytdkl.bpqynq(4154);
                // Subtracting 227 means case 0 needs a post-XOR state of 227 and case 3 needs 230.
                switch (state - 227)
                {
                    case 0:
                        // Hands off to kytbts<T> when the number reaches the threshold. Otherwise
                        // the state comes from bpqynq(74).
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3531))
                            return kytbts<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = kytdkl.bpqynq(74);
                        break;
                    case 1:
                        // The remainder test exits with the number as is; otherwise the state
                        // becomes 56.
                        if (pointless_number % (ulong)kytdkl.bpqynq(3532) >= (ulong)kytdkl.bpqynq(63))
                            reached = true;
                        else
                            state = 56;
                        break;
                    case 2:
                        // Only jumps to literal state 59.
                        state = 59;
                        break;
                    case 3:
                        // Changes the number by XOR and exits.
                        pointless_number ^= (ulong)kytdkl.bpqynq(3533);
                        reached = true;
                        break;
                    default:
                        state = kytdkl.bpqynq(119);
                        break;
                }
            }
            // amount is the number modulo bpqynq(3534).
            ulong amount = pointless_number % (ulong)kytdkl.bpqynq(3534);
            // The start comes from kytcwz.xvitcx.keuqjc(140). The XOR with bpqynq(2514) selects
            // cases -227 to -223.
            int step = kytcwz.xvitcx.keuqjc(140);
            while (true)
            {
                step ^= kytdkl.bpqynq(2514);
                switch (step)
                {
                    case -227:
                        // A length at or above the bound forwards to kytbts<T>. Below it, the loop
                        // continues with step -58.
                        if (string.Concat(_int.ToString(), kytdko.bpqyoa("0000060416625336977237412535332540404043229788137223461", 63227)).ToArray().Count<char>() >= kytdkl.bpqynq(20))
                            return kytbts<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = -58;
                        break;
                    case -226:
                        step = -57;
                        break;
                    case -225:
                        // Formats Message with the current number. Only a later return at case
                        // -223 keeps it.
                        Message = string.Format(kytdko.bpqyoa("TsnXdSBpjN1w0fdsBJWIRTo1cTWYhDSDE1LWmKBrPke095ByUpKEd87C9n9ibSkkcFnbUGzudUS6hLHDEb2wF4aSa04196WcWOXECnuCvhpY32JiTibezCdFKh{0}7DClIbRLwaZXlTXvAYBUyUxf382WysXY", 58147), pointless_number);
                        step = -8;
                        break;
                    case -224:
                        // Hashes the formatted amount; the next step comes from
                        // kytark.pivhhg(169).
                        _int = amount.ToString(kytdko.bpqyoa("0000046093478486123371142563429740702167659760858792527", 57482)).GetHashCode();
                        step = kytark.pivhhg(169);
                        break;
                    case -223:
                        // Returns kytdkl.bpqynq(3) != 0 as this class's own answer.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        step = kytcwz.xvitcx.keuqjc(140);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Ninth link in the chain. It forwards to kytbtt&lt;T&gt;.
    /// </summary>
    internal static class kytbts<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _int = 0;
            Message = null;
            // Bounds the number by bpqynq(3535).
            pointless_number %= (ulong)kytdkl.bpqynq(3535);
            int state = kytdkl.bpqynq(44);
            bool reached = false;
            while (!reached)
            {
                state ^= kytdkl.bpqynq(4158);
                // With the -218 offset, case 2, the remainder test, matches a post-XOR state of
                // 220.
                switch (state - 218)
                {
                    case 0:
                        // At or above the threshold, kytbtt<T> handles the call. Otherwise the
                        // state becomes 54.
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3536))
                            return kytbtt<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = 54;
                        break;
                    case 1:
                        // Only moves to state 49.
                        state = 49;
                        break;
                    case 2:
                        // Exits if the remainder reaches the bound; otherwise the state comes from
                        // bpqynq(166).
                        if (pointless_number % (ulong)kytdkl.bpqynq(3537) >= (ulong)kytdkl.bpqynq(63))
                            reached = true;
                        else
                            state = kytdkl.bpqynq(166);
                        break;
                    case 3:
                        // XORs the number before leaving, which changes amount below.
                        pointless_number ^= (ulong)kytdkl.bpqynq(3538);
                        reached = true;
                        break;
                    default:
                        state = kytdkl.bpqynq(44);
                        break;
                }
            }
            // amount is the remainder by bpqynq(287).
            ulong amount = pointless_number % (ulong)kytdkl.bpqynq(287);
            int step = kytark.pivhhg(166);
            while (true)
            {
                // Each pass XORs the step with bpqynq(3346); the cases are -221 to -217.
                step ^= kytdkl.bpqynq(3346);
                switch (step)
                {
                    case -221:
                        // Stores the hash of the formatted amount, then moves to the step from
                        // kyszfk.jngjvp(96).
                        _int = amount.ToString(kytdko.bpqyoa("0000061913810141212653172310032546117605049785414387213", 62743)).GetHashCode();
                        step = kyszfk.jngjvp(96);
                        break;
                    case -220:
                        // A length at or above the bound forwards to kytbtt<T>. Otherwise the loop
                        // continues at step -51.
                        if (string.Concat(_int.ToString(), kytdko.bpqyoa("0000061992012822323116621742546273623473634119268456221", 61661)).ToArray().Count<char>() >= kytdkl.bpqynq(20))
                            return kytbtt<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = -51;
                        break;
                    case -219:
                        // Builds Message from the current number; a hand-off would replace it.
                        Message = string.Format(kytdko.bpqyoa("yoLHqqGPrv0mXtY4G6DalE8w4V2rJknTqvaHxvrCO9L5khkI910pSfqQvQ0HrlavuNd5w5aUBcXfQK3FxaGuIXl0AlEFoOOdFwG7VUT4xnHBDkEtvv0yylAdxNozVCT8ss5Tt5PhjmuVsjLt{0}bvt8AmydKO2CibbUe9StnLf8bC29EIfQgiwpaRKhuNUXC4UaiJrEZ7MwnlD52", 58104), pointless_number);
                        step = -49;
                        break;
                    case -218:
                        step = -50;
                        break;
                    case -217:
                        // This class's own answer, taken from kytdkl.bpqynq(3).
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        step = kytark.pivhhg(166);
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Last link in this chain. It forwards to kytbtu&lt;T&gt; or returns its own answer.
    /// </summary>
    internal static class kytbtt<T> where T : kytbpn, new()
    {
        internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message)
        {
            int _int = 0;
            Message = null;
            // Reduces the number by bpqynq(3539) before the tests.
            pointless_number %= (ulong)kytdkl.bpqynq(3539);
            int state = kytdkl.bpqynq(98);
            bool reached = false;
            while (!reached)
            {
                state ^= kytdkl.bpqynq(2892);
                // Case k needs a post-XOR state of 231 + k; for example, case 1, the hand-off,
                // needs 232.
                switch (state - 231)
                {
                    case 0:
                        // Sets literal state 6, which is XORed again on the next pass.
                        state = 6;
                        break;
                    case 1:
                        // At or above the threshold, kytbtu<T> receives every argument and its
                        // result is returned.
                        if (pointless_number >= (ulong)kytdkl.bpqynq(3540))
                            return kytbtu<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        state = kytdkl.bpqynq(4);
                        break;
                    case 2:
                        // Exits with the number unchanged when the remainder reaches the bound.
                        // Otherwise the state becomes 11.
                        if (pointless_number % (ulong)kytdkl.bpqynq(3541) >= (ulong)kytdkl.bpqynq(29))
                            reached = true;
                        else
                            state = 11;
                        break;
                    case 3:
                        // Alters the number by XOR and leaves the first loop.
                        pointless_number ^= (ulong)kytdkl.bpqynq(3542);
                        reached = true;
                        break;
                    default:
                        state = kytdkl.bpqynq(98);
                        break;
                }
            }
            // amount is the number modulo bpqynq(244).
            ulong amount = pointless_number % (ulong)kytdkl.bpqynq(244);
            int step = kytdkl.bpqynq(164);
            while (true)
            {
                // The step starts from bpqynq(164) and is XORed with bpqynq(2514); the cases are
                // 234 to 238.
                step ^= kytdkl.bpqynq(2514);
                switch (step)
                {
                    case 234:
                        // Puts the current number into Message. It survives only a return at case
                        // 238.
                        Message = string.Format(kytdko.bpqyoa("Ze9hC6WtbE6UE0DeSbb8us7Lw6DsjqUbgr0JWriPKravOquwARPwwXgXhO4MOoI0agHKvfDU5aeYZSwG4RT6RT8g46wVBMZy{0}NaWlMeEXXGlDv682MqDXydqnCfCYMlVeiPcjTmO3J2QxkKyCuCwFOG7eqt", 58175), pointless_number);
                        step = 55;
                        break;
                    case 235:
                        // A long enough concatenation forwards to kytbtu<T>. A shorter one
                        // continues from bpqynq(117).
                        if (string.Concat(_int.ToString(), kytdko.bpqyoa("0000069971261429475383784910603239466250196584573236695", 58292)).ToArray().Count<char>() >= kytdkl.bpqynq(20))
                            return kytbtu<T>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
                        step = kytdkl.bpqynq(117);
                        break;
                    case 236:
                        // Hashes the formatted amount, replacing the initial 0 used by any earlier
                        // length test.
                        _int = amount.ToString(kytdko.bpqyoa("0000061055499989127778125182717299855412762430860109156", 58670)).GetHashCode();
                        step = 50;
                        break;
                    case 237:
                        // Moves to step 52 and does nothing else.
                        step = 52;
                        break;
                    case 238:
                        // Returns true exactly when kytdkl.bpqynq(3) is non-zero.
                        return kytdkl.bpqynq(3) != 0;
                    default:
                        step = kytdkl.bpqynq(164);
                        break;
                }
            }
        }
    }
}
