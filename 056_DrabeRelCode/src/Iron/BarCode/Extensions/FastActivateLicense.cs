/*
 * Runs a license key through a fixed chain of stages before activation. cxckiv draws a seed from
 * the orrbkn.jcomog table and hands it to begmbc. Each stage reduces the seed modulo a table
 * value. If the reduced seed falls under a second bound, the stage may XOR it and then run a
 * length check on a hashed string. A failed check ends the chain with false and a formatted
 * message. Otherwise the stage forwards the seed, key, product and out message to the next class,
 * ending at orratl.qjnlbi.
 */
using System;
using System.Linq;
using IronSoftware.Exceptions;

namespace Iron.BarCode.Extensions;

/// <summary>
/// Entry point of the chain; the only member that turns failures into exceptions.
/// </summary>
internal static class orratc
{
    /// <summary>
    /// Returns the chain's verdict. Any exception thrown anywhere along the chain is rethrown as a
    /// LicensingException for the product.
    /// </summary>
    public static bool cxckiv(string key, orrash product, out string message)
    {
        // Assigned before the try so the catch block can concatenate it even when a stage throws
        // before writing its own message.
        message = "";
        try
        {
            var seed = (ulong)orrbkn.jcomog(152);
            return orratd.begmbc(seed, key, product, out message);
        }
        catch (Exception exception)
        {
            // Trim drops the leading whitespace left when message is still empty and the joining
            // text starts with whitespace.
            throw new LicensingException(product, (message + orrbkm.jcomod(51106) + exception.Message).Trim());
        }
    }
}

internal static class orratd
{
    /// <summary>
    /// First stage; the seed arrives unreduced from cxckiv.
    /// </summary>
    internal static bool begmbc(ulong seed, string key, orrash product, out string message)
    {
        // Reduces the seed; every later stage works on this reduced value, which it reduces again.
        seed %= (ulong)orrbkn.jcomog(153);
        if (seed < (ulong)orrbkn.jcomog(154))
        {
            // The XOR is applied only when the remainder of a second modulus is below 4.
            if (seed % (ulong)orrbkn.jcomog(155) < 4)
            {
                seed ^= (ulong)orrbkn.jcomog(156);
            }

            // string.GetHashCode is randomized per process on .NET Core, so this hash can differ
            // from run to run.
            var hash = (seed % (ulong)orrbkn.jcomog(95)).ToString(orrbkm.jcomod(51105)).GetHashCode();
            // An int's text has 1 to 11 characters, so this test holds only when the int text plus
            // the appended string is shorter than 3 characters.
            if ((hash.ToString() + orrbkm.jcomod(51111)).ToArray().Count() < 3)
            {
                // The failure message embeds the seed as it stands after the optional XOR.
                message = string.Format(orrbkm.jcomod(51134), seed);
                return false;
            }
        }

        return orrate.mwxvnj(seed, key, product, out message);
    }
}

internal static class orrate
{
    /// <summary>
    /// Second stage: the same pattern with its own table entries, and an XOR threshold of 9.
    /// </summary>
    internal static bool mwxvnj(ulong seed, string key, orrash product, out string message)
    {
        seed %= (ulong)orrbkn.jcomog(157);
        if (seed < (ulong)orrbkn.jcomog(158))
        {
            if (seed % (ulong)orrbkn.jcomog(159) < 9)
            {
                seed ^= (ulong)orrbkn.jcomog(160);
            }

            var hash = (seed % (ulong)orrbkn.jcomog(161)).ToString(orrbkm.jcomod(51087)).GetHashCode();
            if ((hash.ToString() + orrbkm.jcomod(51085)).ToArray().Count() < 3)
            {
                message = string.Format(orrbkm.jcomod(51076), seed);
                return false;
            }
        }

        return orratf.hcbuwo(seed, key, product, out message);
    }
}

internal static class orratf
{
    /// <summary>
    /// Third stage; its XOR threshold is 5.
    /// </summary>
    internal static bool hcbuwo(ulong seed, string key, orrash product, out string message)
    {
        seed %= (ulong)orrbkn.jcomog(162);
        if (seed < (ulong)orrbkn.jcomog(163))
        {
            if (seed % (ulong)orrbkn.jcomog(8) < 5)
            {
                seed ^= (ulong)orrbkn.jcomog(164);
            }

            var hash = (seed % (ulong)orrbkn.jcomog(165)).ToString(orrbkm.jcomod(51093)).GetHashCode();
            if ((hash.ToString() + orrbkm.jcomod(49259)).ToArray().Count() < 3)
            {
                message = string.Format(orrbkm.jcomod(49250), seed);
                return false;
            }
        }

        return orratg.pbmbio(seed, key, product, out message);
    }
}

internal static class orratg
{
    /// <summary>
    /// Fourth stage; its XOR threshold is 9.
    /// </summary>
    internal static bool pbmbio(ulong seed, string key, orrash product, out string message)
    {
        seed %= (ulong)orrbkn.jcomog(166);
        if (seed < (ulong)orrbkn.jcomog(167))
        {
            if (seed % (ulong)orrbkn.jcomog(72) < 9)
            {
                seed ^= (ulong)orrbkn.jcomog(168);
            }

            var hash = (seed % (ulong)orrbkn.jcomog(169)).ToString(orrbkm.jcomod(49267)).GetHashCode();
            if ((hash.ToString() + orrbkm.jcomod(49229)).ToArray().Count() < 3)
            {
                message = string.Format(orrbkm.jcomod(49199), seed);
                return false;
            }
        }

        return orrath.foicaz(seed, key, product, out message);
    }
}

internal static class orrath
{
    /// <summary>
    /// Fifth stage; its XOR threshold is 8.
    /// </summary>
    internal static bool foicaz(ulong seed, string key, orrash product, out string message)
    {
        seed %= (ulong)orrbkn.jcomog(170);
        if (seed < (ulong)orrbkn.jcomog(171))
        {
            if (seed % (ulong)orrbkn.jcomog(172) < 8)
            {
                seed ^= (ulong)orrbkn.jcomog(173);
            }

            var hash = (seed % (ulong)orrbkn.jcomog(174)).ToString(orrbkm.jcomod(49166)).GetHashCode();
            if ((hash.ToString() + orrbkm.jcomod(49180)).ToArray().Count() < 3)
            {
                message = string.Format(orrbkm.jcomod(49175), seed);
                return false;
            }
        }

        return orrati.bxpxky(seed, key, product, out message);
    }
}

internal static class orrati
{
    /// <summary>
    /// Sixth stage; its XOR threshold is 5.
    /// </summary>
    internal static bool bxpxky(ulong seed, string key, orrash product, out string message)
    {
        seed %= (ulong)orrbkn.jcomog(175);
        if (seed < (ulong)orrbkn.jcomog(176))
        {
            if (seed % (ulong)orrbkn.jcomog(177) < 5)
            {
                seed ^= (ulong)orrbkn.jcomog(178);
            }

            var hash = (seed % (ulong)orrbkn.jcomog(179)).ToString(orrbkm.jcomod(49383)).GetHashCode();
            if ((hash.ToString() + orrbkm.jcomod(49381)).ToArray().Count() < 3)
            {
                message = string.Format(orrbkm.jcomod(49394), seed);
                return false;
            }
        }

        return orratj.eehygs(seed, key, product, out message);
    }
}

internal static class orratj
{
    /// <summary>
    /// Seventh stage; its bound reuses table entry 163, the same one used by the third stage, and
    /// its XOR threshold is 10.
    /// </summary>
    internal static bool eehygs(ulong seed, string key, orrash product, out string message)
    {
        seed %= (ulong)orrbkn.jcomog(180);
        if (seed < (ulong)orrbkn.jcomog(163))
        {
            if (seed % (ulong)orrbkn.jcomog(181) < 10)
            {
                seed ^= (ulong)orrbkn.jcomog(182);
            }

            var hash = (seed % (ulong)orrbkn.jcomog(183)).ToString(orrbkm.jcomod(49370)).GetHashCode();
            if ((hash.ToString() + orrbkm.jcomod(49327)).ToArray().Count() < 3)
            {
                message = string.Format(orrbkm.jcomod(49337), seed);
                return false;
            }
        }

        return orratk.qjulfk(seed, key, product, out message);
    }
}

internal static class orratk
{
    /// <summary>
    /// Eighth stage with an XOR threshold of 12. It passes its result to orratl.qjnlbi, whose
    /// verdict and message become the chain's result.
    /// </summary>
    internal static bool qjulfk(ulong seed, string key, orrash product, out string message)
    {
        seed %= (ulong)orrbkn.jcomog(184);
        if (seed < (ulong)orrbkn.jcomog(185))
        {
            if (seed % (ulong)orrbkn.jcomog(186) < 12)
            {
                seed ^= (ulong)orrbkn.jcomog(187);
            }

            var hash = (seed % (ulong)orrbkn.jcomog(188)).ToString(orrbkm.jcomod(49404)).GetHashCode();
            if ((hash.ToString() + orrbkm.jcomod(49347)).ToArray().Count() < 3)
            {
                message = string.Format(orrbkm.jcomod(49368), seed);
                return false;
            }
        }

        return orratl.qjnlbi(seed, key, product, out message);
    }
}
