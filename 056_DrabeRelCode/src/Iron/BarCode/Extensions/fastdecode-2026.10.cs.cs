/*
 * Runs a seed through chains of stages. Each stage either stops early or passes its reduced seed,
 * with key and context unchanged, to the next stage. CheckStage1 to CheckStage17 reduce the seed
 * by a modulus, may XOR it, hash its text and test a length. CheckStage18 then adds the clock's
 * milliseconds, keeps a shared flag, and otherwise lets orrbby.hgdryc decide. NotifyEntry starts a
 * second, void chain of seven stages that ends in orrazo.hmlnoo. Every number comes from
 * orrbkn.jcomog and every format string from orrbkm.jcomod, so the paths taken depend on those
 * tables.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Heads the check chain: no other stage calls it, and it forwards to CheckStage2.
    /// </summary>
    internal static class CheckStage1
    {
        /// <summary>
        /// Returns a bool and assigns message on every path, either here or through the out
        /// parameter of a later stage, until CheckStage18 or orrbby.hgdryc sets it.
        /// </summary>
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            // Bounds seed below the modulus from jcomog(763): with a modulus of 1000, a seed of
            // 123456 becomes 456. A zero modulus throws DivideByZeroException. The (ulong)(long)
            // cast sign-extends, so a negative entry such as -1 becomes 18446744073709551615 and
            // leaves seed unchanged.
            seed %= (ulong)(long)orrbkn.jcomog(763);
            // Only a reduced seed below jcomog(764) can end the chain here; any other seed goes
            // straight to CheckStage2.
            if (seed < (ulong)(long)orrbkn.jcomog(764))
            {
                // When seed's remainder by jcomog(765) is below jcomog(77), seed is XORed with
                // jcomog(766). The altered value is what the later steps, and the next stage,
                // receive, even when no early return follows.
                if (seed % (ulong)(long)orrbkn.jcomog(765) < (ulong)(long)orrbkn.jcomog(77)) seed ^= (ulong)orrbkn.jcomog(766);
                // On .NET Core, string.GetHashCode is randomized per process, so the same seed can
                // give a different hash from one run to the next. The hash's decimal text is 1 to
                // 11 characters long, with a sign for negative values.
                int hash = (seed % (ulong)(long)orrbkn.jcomog(767)).ToString(orrbkm.jcomod(55967)).GetHashCode();
                // ToArray().Count() is just the length of the joined string. The early exit needs
                // that length to be below jcomog(3), so it depends on the hash's digit count plus
                // the suffix from jcomod(55955).
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(55955)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    // The message embeds the seed as reduced, and possibly XORed, by this stage.
                    message = string.Format(orrbkm.jcomod(56173), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    // The result is whether table entry jcomog(1) is non-zero, so it does not
                    // depend on the seed.
                    return orrbkn.jcomog(1) != 0;
                }
            }
            // Key and context pass through untouched; only the seed changes from stage to stage,
            // so each stage starts from whatever the previous one left.
            return CheckStage2.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Second link, reached only from CheckStage1 when that stage does not exit early.
    /// </summary>
    internal static class CheckStage2
    {
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            // Reducing by jcomog(768) after CheckStage1's reduction leaves a seed below both
            // moduli.
            seed %= (ulong)(long)orrbkn.jcomog(768);
            if (seed < (ulong)(long)orrbkn.jcomog(769))
            {
                // Here the XOR test uses remainder jcomog(107), limit jcomog(80) and mask
                // jcomog(770).
                if (seed % (ulong)(long)orrbkn.jcomog(107) < (ulong)(long)orrbkn.jcomog(80)) seed ^= (ulong)orrbkn.jcomog(770);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(702)).ToString(orrbkm.jcomod(56179)).GetHashCode();
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(56136)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    message = string.Format(orrbkm.jcomod(56129), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            // A seed that fails the bound, or passes it but fails the length test, continues to
            // CheckStage3.
            return CheckStage3.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Third link, reached through CheckStage2.
    /// </summary>
    internal static class CheckStage3
    {
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            seed %= (ulong)(long)orrbkn.jcomog(771);
            if (seed < (ulong)(long)orrbkn.jcomog(772))
            {
                // The mask applied here, jcomog(774), is the same entry that CheckStage4 uses as
                // its bound, so a value XORed here can change how the next stage branches.
                if (seed % (ulong)(long)orrbkn.jcomog(773) < (ulong)(long)orrbkn.jcomog(77)) seed ^= (ulong)orrbkn.jcomog(774);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(775)).ToString(orrbkm.jcomod(56150)).GetHashCode();
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(56111)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    message = string.Format(orrbkm.jcomod(56100), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return CheckStage4.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Fourth link.
    /// </summary>
    internal static class CheckStage4
    {
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            seed %= (ulong)(long)orrbkn.jcomog(776);
            // The bound is jcomog(774), the entry CheckStage3 used as its XOR mask.
            if (seed < (ulong)(long)orrbkn.jcomog(774))
            {
                // The XOR limit here is jcomog(81), a limit that CheckStage8 and CheckStage11 also
                // use.
                if (seed % (ulong)(long)orrbkn.jcomog(777) < (ulong)(long)orrbkn.jcomog(81)) seed ^= (ulong)orrbkn.jcomog(778);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(779)).ToString(orrbkm.jcomod(56117)).GetHashCode();
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(56067)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    message = string.Format(orrbkm.jcomod(56091), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return CheckStage5.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Fifth link.
    /// </summary>
    internal static class CheckStage5
    {
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            seed %= (ulong)(long)orrbkn.jcomog(780);
            if (seed < (ulong)(long)orrbkn.jcomog(781))
            {
                // The XOR limit is jcomog(56) and the mask is jcomog(783).
                if (seed % (ulong)(long)orrbkn.jcomog(782) < (ulong)(long)orrbkn.jcomog(56)) seed ^= (ulong)orrbkn.jcomog(783);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(784)).ToString(orrbkm.jcomod(56296)).GetHashCode();
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(56289)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    message = string.Format(orrbkm.jcomod(56318), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return CheckStage6.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Sixth link.
    /// </summary>
    internal static class CheckStage6
    {
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            seed %= (ulong)(long)orrbkn.jcomog(785);
            if (seed < (ulong)(long)orrbkn.jcomog(786))
            {
                // The remainder divisor is jcomog(17); as in CheckStage1, the limit is jcomog(77).
                if (seed % (ulong)(long)orrbkn.jcomog(17) < (ulong)(long)orrbkn.jcomog(77)) seed ^= (ulong)orrbkn.jcomog(787);
                // Reduces by jcomog(682) before formatting the remainder with the format string
                // jcomod(56262).
                int hash = (seed % (ulong)(long)orrbkn.jcomog(682)).ToString(orrbkm.jcomod(56262)).GetHashCode();
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(56282)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    message = string.Format(orrbkm.jcomod(56276), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return CheckStage7.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Seventh link.
    /// </summary>
    internal static class CheckStage7
    {
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            seed %= (ulong)(long)orrbkn.jcomog(788);
            if (seed < (ulong)(long)orrbkn.jcomog(789))
            {
                // The XOR limit here is jcomog(34).
                if (seed % (ulong)(long)orrbkn.jcomog(790) < (ulong)(long)orrbkn.jcomog(34)) seed ^= (ulong)orrbkn.jcomog(791);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(792)).ToString(orrbkm.jcomod(56250)).GetHashCode();
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(56243)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    message = string.Format(orrbkm.jcomod(56200), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return CheckStage8.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Eighth link.
    /// </summary>
    internal static class CheckStage8
    {
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            seed %= (ulong)(long)orrbkn.jcomog(793);
            if (seed < (ulong)(long)orrbkn.jcomog(794))
            {
                // The mask is jcomog(552), an entry taken from outside the run of indices near 790
                // used by its neighbours.
                if (seed % (ulong)(long)orrbkn.jcomog(795) < (ulong)(long)orrbkn.jcomog(81)) seed ^= (ulong)orrbkn.jcomog(552);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(796)).ToString(orrbkm.jcomod(56211)).GetHashCode();
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(56215)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    message = string.Format(orrbkm.jcomod(54369), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return CheckStage9.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Ninth link.
    /// </summary>
    internal static class CheckStage9
    {
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            seed %= (ulong)(long)orrbkn.jcomog(797);
            if (seed < (ulong)(long)orrbkn.jcomog(798))
            {
                // The XOR limit is jcomog(20).
                if (seed % (ulong)(long)orrbkn.jcomog(799) < (ulong)(long)orrbkn.jcomog(20)) seed ^= (ulong)orrbkn.jcomog(800);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(801)).ToString(orrbkm.jcomod(54390)).GetHashCode();
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(54351)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    message = string.Format(orrbkm.jcomod(54340), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return CheckStage10.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Tenth link.
    /// </summary>
    internal static class CheckStage10
    {
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            seed %= (ulong)(long)orrbkn.jcomog(802);
            if (seed < (ulong)(long)orrbkn.jcomog(803))
            {
                // The XOR limit is jcomog(5).
                if (seed % (ulong)(long)orrbkn.jcomog(804) < (ulong)(long)orrbkn.jcomog(5)) seed ^= (ulong)orrbkn.jcomog(805);
                // The hash is of the remainder by jcomog(119).
                int hash = (seed % (ulong)(long)orrbkn.jcomog(119)).ToString(orrbkm.jcomod(54357)).GetHashCode();
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(54306)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    message = string.Format(orrbkm.jcomod(54309), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return CheckStage11.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Eleventh link.
    /// </summary>
    internal static class CheckStage11
    {
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            seed %= (ulong)(long)orrbkn.jcomog(806);
            if (seed < (ulong)(long)orrbkn.jcomog(807))
            {
                // The remainder divisor is jcomog(568) and the limit is jcomog(81).
                if (seed % (ulong)(long)orrbkn.jcomog(568) < (ulong)(long)orrbkn.jcomog(81)) seed ^= (ulong)orrbkn.jcomog(808);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(580)).ToString(orrbkm.jcomod(54280)).GetHashCode();
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(54272)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    message = string.Format(orrbkm.jcomod(54297), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return CheckStage12.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Twelfth link.
    /// </summary>
    internal static class CheckStage12
    {
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            seed %= (ulong)(long)orrbkn.jcomog(809);
            if (seed < (ulong)(long)orrbkn.jcomog(810))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(811) < (ulong)(long)orrbkn.jcomog(77)) seed ^= (ulong)orrbkn.jcomog(812);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(813)).ToString(orrbkm.jcomod(54497)).GetHashCode();
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(54501)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    message = string.Format(orrbkm.jcomod(54519), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return CheckStage13.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Thirteenth link.
    /// </summary>
    internal static class CheckStage13
    {
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            seed %= (ulong)(long)orrbkn.jcomog(814);
            if (seed < (ulong)(long)orrbkn.jcomog(815))
            {
                // The limit is jcomog(0). If that entry is zero, no unsigned remainder is below
                // it, so the XOR is never applied.
                if (seed % (ulong)(long)orrbkn.jcomog(816) < (ulong)(long)orrbkn.jcomog(0)) seed ^= (ulong)orrbkn.jcomog(817);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(818)).ToString(orrbkm.jcomod(54469)).GetHashCode();
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(54482)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    message = string.Format(orrbkm.jcomod(54443), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return CheckStage14.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Fourteenth link.
    /// </summary>
    internal static class CheckStage14
    {
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            seed %= (ulong)(long)orrbkn.jcomog(819);
            if (seed < (ulong)(long)orrbkn.jcomog(820))
            {
                // The XOR limit is jcomog(3), the same entry used as the length threshold just
                // below.
                if (seed % (ulong)(long)orrbkn.jcomog(821) < (ulong)(long)orrbkn.jcomog(3)) seed ^= (ulong)orrbkn.jcomog(822);
                // The hash is of the remainder by jcomog(31).
                int hash = (seed % (ulong)(long)orrbkn.jcomog(31)).ToString(orrbkm.jcomod(54451)).GetHashCode();
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(54455)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    message = string.Format(orrbkm.jcomod(54401), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return CheckStage15.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Fifteenth link.
    /// </summary>
    internal static class CheckStage15
    {
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            seed %= (ulong)(long)orrbkn.jcomog(823);
            if (seed < (ulong)(long)orrbkn.jcomog(824))
            {
                // The XOR limit is jcomog(4), a limit that CheckStage17 also uses.
                if (seed % (ulong)(long)orrbkn.jcomog(825) < (ulong)(long)orrbkn.jcomog(4)) seed ^= (ulong)orrbkn.jcomog(826);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(511)).ToString(orrbkm.jcomod(54422)).GetHashCode();
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(54638)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    message = string.Format(orrbkm.jcomod(54628), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return CheckStage16.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Sixteenth link.
    /// </summary>
    internal static class CheckStage16
    {
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            seed %= (ulong)(long)orrbkn.jcomog(827);
            if (seed < (ulong)(long)orrbkn.jcomog(828))
            {
                // Like CheckStage13, this stage compares against jcomog(0), so a zero entry would
                // make the XOR unreachable.
                if (seed % (ulong)(long)orrbkn.jcomog(388) < (ulong)(long)orrbkn.jcomog(0)) seed ^= (ulong)orrbkn.jcomog(829);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(393)).ToString(orrbkm.jcomod(54645)).GetHashCode();
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(54594)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    message = string.Format(orrbkm.jcomod(54616), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return CheckStage17.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Seventeenth and last of the uniform links; it forwards to CheckStage18.
    /// </summary>
    internal static class CheckStage17
    {
        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            seed %= (ulong)(long)orrbkn.jcomog(830);
            if (seed < (ulong)(long)orrbkn.jcomog(831))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(832) < (ulong)(long)orrbkn.jcomog(4)) seed ^= (ulong)orrbkn.jcomog(833);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(27)).ToString(orrbkm.jcomod(54560)).GetHashCode();
                if ((string.Concat(hash.ToString(), orrbkm.jcomod(54564)).ToArray()).Count() < orrbkn.jcomog(3))
                {
                    message = string.Format(orrbkm.jcomod(54582), seed);
                    message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                    return orrbkn.jcomog(1) != 0;
                }
            }
            return CheckStage18.Run(seed, key, context, out message);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    using System;

    /// <summary>
    /// Ends the check chain. It is the only check stage that reads the clock, keeps state between
    /// calls, or actually reads key and context.
    /// </summary>
    internal static class CheckStage18
    {
        /// <summary>
        /// Static, so it is shared by every call in the process. Nothing shown resets it to false,
        /// so once set it routes every later Run into the early-return branch.
        /// </summary>
        internal static bool matched;

        internal static bool Run(ulong seed, string key, orrash context, out string message)
        {
            // Adds 0 to 999 from DateTime.Now.Millisecond, so the same incoming seed yields
            // different values from call to call. At the top of the range, ulong addition wraps
            // silently in an unchecked context.
            seed += (ulong)DateTime.Now.Millisecond;
            // Builds text from the seed's digits followed by key and context, formatted through
            // template jcomod(54533); context is rendered by its own ToString.
            string text = string.Concat(seed.ToString(), string.Format(orrbkm.jcomod(54533), key, context));
            // The comparison runs only while matched is still false, so after one success the
            // clock and text are no longer consulted.
            if (!matched)
            {
                // Sets the flag only when text equals the seed formatted with jcomod(54755), so
                // the formatted key and context must produce exactly the characters that format
                // adds.
                matched = text == seed.ToString(orrbkm.jcomod(54755));
            }
            if (matched)
            {
                // Unlike CheckStages 1 to 17, this message is built from context rather than from
                // the seed.
                message = string.Format(orrbkm.jcomod(54759), context);
                message.Substring(orrbkn.jcomog(1), message.Length - orrbkn.jcomog(2));
                // The result comes from table entry jcomog(2), not the jcomog(1) used by
                // CheckStages 1 to 17.
                return orrbkn.jcomog(2) != 0;
            }
            // When not matched, orrbby.hgdryc supplies both the result and the message; the seed
            // goes no further.
            return orrbby.hgdryc(key, context, out message);
        }
    }
}

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Starts the notify chain. Unlike the check chain, it returns no result and sets no message.
    /// </summary>
    internal static class NotifyEntry
    {
        public static void Start(string key, orrash context)
        {
            // The seed is fixed by jcomog(834), so every Start call follows the same path through
            // NotifyStage1 to NotifyStage7.
            ulong seed = (ulong)orrbkn.jcomog(834);
            NotifyStage1.Run(seed, key, context);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Each notify stage follows the check-stage pattern, but an early return just ends the chain
    /// without telling the caller.
    /// </summary>
    internal static class NotifyStage1
    {
        internal static void Run(ulong seed, string key, orrash context)
        {
            seed %= (ulong)(long)orrbkn.jcomog(835);
            if (seed < (ulong)(long)orrbkn.jcomog(836))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(361) < (ulong)(long)orrbkn.jcomog(4)) seed ^= (ulong)orrbkn.jcomog(837);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(78)).ToString(orrbkm.jcomod(54772)).GetHashCode();
                // When the length test passes, the call stops here and none of NotifyStage2 to
                // NotifyStage7, nor orrazo.hmlnoo, runs.
                if ((hash.ToString() + orrbkm.jcomod(54728)).ToArray().Count() < orrbkn.jcomog(3)) return;
            }
            NotifyStage2.Run(seed, key, context);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Second notify link, reached only when NotifyStage1 does not stop.
    /// </summary>
    internal static class NotifyStage2
    {
        internal static void Run(ulong seed, string key, orrash context)
        {
            seed %= (ulong)(long)orrbkn.jcomog(838);
            if (seed < (ulong)(long)orrbkn.jcomog(839))
            {
                // The mask is jcomog(221).
                if (seed % (ulong)(long)orrbkn.jcomog(840) < (ulong)(long)orrbkn.jcomog(81)) seed ^= (ulong)orrbkn.jcomog(221);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(684)).ToString(orrbkm.jcomod(54747)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(54751)).ToArray().Count() < orrbkn.jcomog(3)) return;
            }
            NotifyStage3.Run(seed, key, context);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Third notify link.
    /// </summary>
    internal static class NotifyStage3
    {
        internal static void Run(ulong seed, string key, orrash context)
        {
            seed %= (ulong)(long)orrbkn.jcomog(841);
            if (seed < (ulong)(long)orrbkn.jcomog(842))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(691) < (ulong)(long)orrbkn.jcomog(4)) seed ^= (ulong)orrbkn.jcomog(843);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(141)).ToString(orrbkm.jcomod(54697)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(54701)).ToArray().Count() < orrbkn.jcomog(3)) return;
            }
            NotifyStage4.Run(seed, key, context);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Fourth notify link.
    /// </summary>
    internal static class NotifyStage4
    {
        internal static void Run(ulong seed, string key, orrash context)
        {
            seed %= (ulong)(long)orrbkn.jcomog(844);
            if (seed < (ulong)(long)orrbkn.jcomog(845))
            {
                // The XOR limit is jcomog(3), the same entry as the length threshold.
                if (seed % (ulong)(long)orrbkn.jcomog(846) < (ulong)(long)orrbkn.jcomog(3)) seed ^= (ulong)orrbkn.jcomog(847);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(309)).ToString(orrbkm.jcomod(54719)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(54707)).ToArray().Count() < orrbkn.jcomog(3)) return;
            }
            NotifyStage5.Run(seed, key, context);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Fifth notify link.
    /// </summary>
    internal static class NotifyStage5
    {
        internal static void Run(ulong seed, string key, orrash context)
        {
            seed %= (ulong)(long)orrbkn.jcomog(848);
            if (seed < (ulong)(long)orrbkn.jcomog(849))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(850) < (ulong)(long)orrbkn.jcomog(77)) seed ^= (ulong)orrbkn.jcomog(851);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(750)).ToString(orrbkm.jcomod(54669)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(54657)).ToArray().Count() < orrbkn.jcomog(3)) return;
            }
            NotifyStage6.Run(seed, key, context);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Sixth notify link.
    /// </summary>
    internal static class NotifyStage6
    {
        internal static void Run(ulong seed, string key, orrash context)
        {
            seed %= (ulong)(long)orrbkn.jcomog(852);
            if (seed < (ulong)(long)orrbkn.jcomog(853))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(272) < (ulong)(long)orrbkn.jcomog(4)) seed ^= (ulong)orrbkn.jcomog(854);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(855)).ToString(orrbkm.jcomod(54675)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(54679)).ToArray().Count() < orrbkn.jcomog(3)) return;
            }
            NotifyStage7.Run(seed, key, context);
        }
    }
}
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Last notify link.
    /// </summary>
    internal static class NotifyStage7
    {
        internal static void Run(ulong seed, string key, orrash context)
        {
            seed %= (ulong)(long)orrbkn.jcomog(856);
            if (seed < (ulong)(long)orrbkn.jcomog(857))
            {
                if (seed % (ulong)(long)orrbkn.jcomog(858) < (ulong)(long)orrbkn.jcomog(81)) seed ^= (ulong)orrbkn.jcomog(859);
                int hash = (seed % (ulong)(long)orrbkn.jcomog(860)).ToString(orrbkm.jcomod(54887)).GetHashCode();
                if ((hash.ToString() + orrbkm.jcomod(54907)).ToArray().Count() < orrbkn.jcomog(3)) return;
            }
            // Only a call that gets past all seven stages reaches orrazo.hmlnoo, which receives
            // the final seed with key and context unchanged.
            orrazo.hmlnoo(seed, key, context);
        }
    }
}
