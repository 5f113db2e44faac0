/*
 * Maps alias strings to orrbjq values and each value back to one canonical string. The static
 * constructor runs once before first use: it fills the case-insensitive lookup rammbj, then the
 * Names array, which is indexed by the integer form of an orrbjq value. GetCanonicalName chains
 * both tables: alias to value through rammbj, then value to string through Names. ToCanonicalName
 * uses only the second step. Every string stored in Names is itself a key in rammbj that maps back
 * to the index it is stored at.
 */
using System;
using System.Collections.Generic;

namespace Iron.BarCode.Extensions;

internal static partial class EnumNameExtensions
{
    /// <summary>
    /// Set once, at the end of the static constructor. Only the indices assigned there hold a
    /// string. Any other slot within the array's length stays null, and ToCanonicalName returns
    /// that null rather than throwing.
    /// </summary>
    internal static string[] Names;

    /// <summary>
    /// Resolves an alias in two steps: rammbj gives the orrbjq value, whose integer form indexes
    /// Names. Because rammbj compares keys ordinally and ignores case, aliases that differ only in
    /// letter case give the same result. Many aliases share one value, so several inputs collapse
    /// to one returned string. A null alias makes TryGetValue throw ArgumentNullException.
    /// </summary>
    public static string GetCanonicalName(string alias)
    {
        if (rammbj.TryGetValue(alias, out orrbjq value))
        {
            return Names[(int)value];
        }

        // An unknown alias is not mapped to a default. The call throws orrask, with the alias
        // placed between two fixed message strings.
        throw new orrask(string.Concat(orrbkm.jcomod(7078), alias, orrbkm.jcomod(7054)));
    }

    /// <summary>
    /// Skips the alias table and indexes Names directly, so a value whose integer form lies outside
    /// the array throws IndexOutOfRangeException.
    /// </summary>
    public static string ToCanonicalName(this orrbjq value)
    {
        return Names[(int)value];
    }

    /// <summary>
    /// Runs once, before the first access to any member. If either table fails to build, every
    /// later use of the class fails with TypeInitializationException.
    /// </summary>
    static EnumNameExtensions()
    {
        // The collection initializer calls Add for each entry, so two keys equal under
        // OrdinalIgnoreCase would throw at startup. Each alias must therefore differ from every
        // other one ignoring case. Values may repeat: for example, the keys from jcomod(5129),
        // jcomod(5360) and jcomod(5307) all map to jcomog(5).
        rammbj = new Dictionary<string, orrbjq>(StringComparer.OrdinalIgnoreCase)
        {
            { orrbkm.jcomod(5171), (orrbjq)orrbkn.jcomog(4) },
            { orrbkm.jcomod(5129), (orrbjq)orrbkn.jcomog(5) },
            { orrbkm.jcomod(5145), (orrbjq)orrbkn.jcomog(81) },
            { orrbkm.jcomod(5346), (orrbjq)orrbkn.jcomog(55) },
            { orrbkm.jcomod(5360), (orrbjq)orrbkn.jcomog(5) },
            { orrbkm.jcomod(5313), (orrbjq)orrbkn.jcomog(81) },
            { orrbkm.jcomod(5332), (orrbjq)orrbkn.jcomog(81) },
            { orrbkm.jcomod(5307), (orrbjq)orrbkn.jcomog(5) },
            { orrbkm.jcomod(5258), (orrbjq)orrbkn.jcomog(55) },
            { orrbkm.jcomod(5253), (orrbjq)orrbkn.jcomog(55) },
            { orrbkm.jcomod(5481), (orrbjq)orrbkn.jcomog(5) },
            { orrbkm.jcomod(5499), (orrbjq)orrbkn.jcomog(81) },
            { orrbkm.jcomod(5451), (orrbjq)orrbkn.jcomog(55) },
            { orrbkm.jcomod(5431), (orrbjq)orrbkn.jcomog(4) },
            { orrbkm.jcomod(5379), (orrbjq)orrbkn.jcomog(5) },
            { orrbkm.jcomod(5404), (orrbjq)orrbkn.jcomog(81) },
            { orrbkm.jcomod(5606), (orrbjq)orrbkn.jcomog(55) },
            { orrbkm.jcomod(5623), (orrbjq)orrbkn.jcomog(5) },
            { orrbkm.jcomod(5597), (orrbjq)orrbkn.jcomog(1) },
            { orrbkm.jcomod(5545), (orrbjq)orrbkn.jcomog(2) },
            { orrbkm.jcomod(5567), (orrbjq)orrbkn.jcomog(0) },
            { orrbkm.jcomod(5506), (orrbjq)orrbkn.jcomog(3) },
            { orrbkm.jcomod(5729), (orrbjq)orrbkn.jcomog(2) },
            { orrbkm.jcomod(5702), (orrbjq)orrbkn.jcomog(0) },
            { orrbkm.jcomod(5674), (orrbjq)orrbkn.jcomog(3) },
            { orrbkm.jcomod(5690), (orrbjq)orrbkn.jcomog(2) },
            { orrbkm.jcomod(5686), (orrbjq)orrbkn.jcomog(0) },
            { orrbkm.jcomod(5636), (orrbjq)orrbkn.jcomog(3) },
            { orrbkm.jcomod(5866), (orrbjq)orrbkn.jcomog(1) },
            { orrbkm.jcomod(5882), (orrbjq)orrbkn.jcomog(2) },
            { orrbkm.jcomod(5811), (orrbjq)orrbkn.jcomog(0) },
            { orrbkm.jcomod(5765), (orrbjq)orrbkn.jcomog(3) },
            { orrbkm.jcomod(5995), (orrbjq)orrbkn.jcomog(2) },
            { orrbkm.jcomod(6011), (orrbjq)orrbkn.jcomog(0) },
            { orrbkm.jcomod(5969), (orrbjq)orrbkn.jcomog(3) },
            { orrbkm.jcomod(5899), (orrbjq)orrbkn.jcomog(2) },
            { orrbkm.jcomod(6139), (orrbjq)orrbkn.jcomog(0) },
            { orrbkm.jcomod(6080), (orrbjq)orrbkn.jcomog(3) },
            { orrbkm.jcomod(6058), (orrbjq)orrbkn.jcomog(0) },
            { orrbkm.jcomod(6068), (orrbjq)orrbkn.jcomog(2) },
            { orrbkm.jcomod(6045), (orrbjq)orrbkn.jcomog(3) },
            { orrbkm.jcomod(4215), (orrbjq)orrbkn.jcomog(1) },
            { orrbkm.jcomod(4111), (orrbjq)orrbkn.jcomog(1) },
            { orrbkm.jcomod(4120), (orrbjq)orrbkn.jcomog(2) },
            { orrbkm.jcomod(4328), (orrbjq)orrbkn.jcomog(0) },
            { orrbkm.jcomod(4339), (orrbjq)orrbkn.jcomog(3) },
            { orrbkm.jcomod(4292), (orrbjq)orrbkn.jcomog(4) },
            { orrbkm.jcomod(4304), (orrbjq)orrbkn.jcomog(5) },
            { orrbkm.jcomod(4260), (orrbjq)orrbkn.jcomog(81) },
            { orrbkm.jcomod(4237), (orrbjq)orrbkn.jcomog(55) },
            { orrbkm.jcomod(4431), (orrbjq)orrbkn.jcomog(5) },
            { orrbkm.jcomod(4590), (orrbjq)orrbkn.jcomog(81) },
            { orrbkm.jcomod(4575), (orrbjq)orrbkn.jcomog(81) },
            { orrbkm.jcomod(4533), (orrbjq)orrbkn.jcomog(55) },
            { orrbkm.jcomod(4506), (orrbjq)orrbkn.jcomog(55) },
            { orrbkm.jcomod(4717), (orrbjq)orrbkn.jcomog(5) },
            { orrbkm.jcomod(4723), (orrbjq)orrbkn.jcomog(81) },
            { orrbkm.jcomod(4677), (orrbjq)orrbkn.jcomog(55) },
            { orrbkm.jcomod(4649), (orrbjq)orrbkn.jcomog(56) },
            { orrbkm.jcomod(4645), (orrbjq)orrbkn.jcomog(56) },
            { orrbkm.jcomod(4658), (orrbjq)orrbkn.jcomog(77) },
            { orrbkm.jcomod(4810), (orrbjq)orrbkn.jcomog(80) },
            { orrbkm.jcomod(4827), (orrbjq)orrbkn.jcomog(34) },
            { orrbkm.jcomod(4779), (orrbjq)orrbkn.jcomog(20) },
            { orrbkm.jcomod(4792), (orrbjq)orrbkn.jcomog(77) },
            { orrbkm.jcomod(4790), (orrbjq)orrbkn.jcomog(80) },
            { orrbkm.jcomod(4740), (orrbjq)orrbkn.jcomog(34) },
            { orrbkm.jcomod(4758), (orrbjq)orrbkn.jcomog(20) },
            { orrbkm.jcomod(4965), (orrbjq)orrbkn.jcomog(77) },
            { orrbkm.jcomod(4940), (orrbjq)orrbkn.jcomog(80) },
            { orrbkm.jcomod(4921), (orrbjq)orrbkn.jcomog(34) },
            { orrbkm.jcomod(4886), (orrbjq)orrbkn.jcomog(77) },
            { orrbkm.jcomod(5093), (orrbjq)orrbkn.jcomog(80) },
            { orrbkm.jcomod(5058), (orrbjq)orrbkn.jcomog(34) },
            { orrbkm.jcomod(5079), (orrbjq)orrbkn.jcomog(77) },
            { orrbkm.jcomod(5029), (orrbjq)orrbkn.jcomog(80) },
            { orrbkm.jcomod(5005), (orrbjq)orrbkn.jcomog(34) },
            { orrbkm.jcomod(11360), (orrbjq)orrbkn.jcomog(20) },
            { orrbkm.jcomod(11382), (orrbjq)orrbkn.jcomog(77) },
            { orrbkm.jcomod(11353), (orrbjq)orrbkn.jcomog(80) },
            { orrbkm.jcomod(11322), (orrbjq)orrbkn.jcomog(80) },
            { orrbkm.jcomod(11290), (orrbjq)orrbkn.jcomog(77) },
            { orrbkm.jcomod(11491), (orrbjq)orrbkn.jcomog(34) },
            { orrbkm.jcomod(11465), (orrbjq)orrbkn.jcomog(34) },
            { orrbkm.jcomod(11478), (orrbjq)orrbkn.jcomog(20) },
            { orrbkm.jcomod(11428), (orrbjq)orrbkn.jcomog(77) },
            { orrbkm.jcomod(11771), (orrbjq)orrbkn.jcomog(80) },
            { orrbkm.jcomod(11704), (orrbjq)orrbkn.jcomog(34) },
            { orrbkm.jcomod(11667), (orrbjq)orrbkn.jcomog(53) }
        };

        // The array length comes from orrbkn.jcomog(123). Each index assigned below must be
        // smaller than it, or the assignment throws.
        string[] names = new string[orrbkn.jcomog(123)];
        // Each of the fourteen assignments picks one rammbj key per value as its canonical string.
        // Traced: the alias jcomod(5360) maps to jcomog(5). The slot for jcomog(5) holds
        // jcomod(4431), which is itself a key mapping to jcomog(5).
        names[orrbkn.jcomog(1)] = orrbkm.jcomod(5597);
        names[orrbkn.jcomog(2)] = orrbkm.jcomod(5729);
        names[orrbkn.jcomog(0)] = orrbkm.jcomod(5702);
        names[orrbkn.jcomog(3)] = orrbkm.jcomod(5674);
        names[orrbkn.jcomog(4)] = orrbkm.jcomod(4292);
        names[orrbkn.jcomog(5)] = orrbkm.jcomod(4431);
        names[orrbkn.jcomog(81)] = orrbkm.jcomod(4575);
        names[orrbkn.jcomog(55)] = orrbkm.jcomod(4506);
        names[orrbkn.jcomog(20)] = orrbkm.jcomod(4779);
        names[orrbkn.jcomog(77)] = orrbkm.jcomod(4658);
        names[orrbkn.jcomog(80)] = orrbkm.jcomod(4810);
        names[orrbkn.jcomog(34)] = orrbkm.jcomod(4827);
        names[orrbkn.jcomog(56)] = orrbkm.jcomod(4649);
        names[orrbkn.jcomog(53)] = orrbkm.jcomod(11667);
        Names = names;
    }
}
