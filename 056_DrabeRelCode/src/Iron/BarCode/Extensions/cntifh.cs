/*
 * Converts between names and cntiho values in both directions. The static constructor fills two
 * tables: a case-insensitive dictionary in which many spellings point to the same value, and an
 * array indexed by the value that holds one preferred spelling per value. nosytg goes from any
 * accepted spelling to the preferred spelling through both tables, and nosyth goes straight from a
 * value to its spelling. Both tables are built once, before the first member of the class is used,
 * and nothing in this class changes them afterwards.
 */
using System;
using System.Collections.Generic;

namespace Iron.BarCode.Extensions
{
    internal static class cntifh
    {
        /// <summary>
        /// Alias table. Keys compare with StringComparer.OrdinalIgnoreCase, so spellings that
        /// differ only in letter case find the same entry, and several keys share one value.
        /// </summary>
        internal static Dictionary<string, cntiho> pwuttj;

        /// <summary>
        /// Preferred spelling per value, indexed by the value cast to an integer. Only the slots
        /// assigned in the static constructor hold a string, and every other slot stays null.
        /// </summary>
        internal static string[] pwuttk;

        /// <summary>
        /// Normalises a name: the case-insensitive lookup yields a value, and that value's slot in
        /// pwuttk gives the preferred spelling. Every value stored in pwuttj has its slot filled in
        /// the static constructor, so a name that is found never yields null. A null name throws
        /// ArgumentNullException from the dictionary lookup.
        /// </summary>
        public static string nosytg(string name)
        {
            if (pwuttj.TryGetValue(name, out var value))
            {
                return pwuttk[(byte)value];
            }
            // Unknown names get no default value. The call fails with cnthri, and its message
            // places the name between two fixed texts.
            throw new cnthri(cntiij.hvdwhf(1877) + name + cntiij.hvdwhf(1837));
        }

        /// <summary>
        /// Reverse lookup that does not use the alias table. A value whose slot was never assigned
        /// returns null, and a value outside the array's bounds throws IndexOutOfRangeException.
        /// </summary>
        public static string nosyth(this cntiho format)
        {
            return pwuttk[(int)format];
        }

        /// <summary>
        /// Runs once, before the first access to any member, so both tables are complete when
        /// nosytg or nosyth run. If it throws, every later use of the class throws
        /// TypeInitializationException.
        /// </summary>
        static cntifh()
        {
            // The collection initializer calls Add, so two keys that are equal when case is
            // ignored would throw ArgumentException here and make the whole type unusable. Each
            // value cast here also needs a slot in the array below, or nosytg would return null
            // for its names.
            pwuttj = new Dictionary<string, cntiho>(StringComparer.OrdinalIgnoreCase)
            {
                { cntiij.hvdwhf(1954), (cntiho)cntiik.hvdwhi(3) },
                { cntiij.hvdwhf(1964), (cntiho)cntiik.hvdwhi(10) },
                { cntiij.hvdwhf(1980), (cntiho)cntiik.hvdwhi(72) },
                { cntiij.hvdwhf(1951), (cntiho)cntiik.hvdwhi(55) },
                { cntiij.hvdwhf(1573), (cntiho)cntiik.hvdwhi(10) },
                { cntiij.hvdwhf(1584), (cntiho)cntiik.hvdwhi(72) },
                { cntiij.hvdwhf(1539), (cntiho)cntiik.hvdwhi(72) },
                { cntiij.hvdwhf(1556), (cntiho)cntiik.hvdwhi(10) },
                { cntiij.hvdwhf(1788), (cntiho)cntiik.hvdwhi(55) },
                { cntiij.hvdwhf(1718), (cntiho)cntiik.hvdwhi(55) },
                { cntiij.hvdwhf(6487), (cntiho)cntiik.hvdwhi(10) },
                { cntiij.hvdwhf(6419), (cntiho)cntiik.hvdwhi(72) },
                { cntiij.hvdwhf(6630), (cntiho)cntiik.hvdwhi(55) },
                { cntiij.hvdwhf(6646), (cntiho)cntiik.hvdwhi(3) },
                { cntiij.hvdwhf(6592), (cntiho)cntiik.hvdwhi(10) },
                { cntiij.hvdwhf(6607), (cntiho)cntiik.hvdwhi(72) },
                { cntiij.hvdwhf(6560), (cntiho)cntiik.hvdwhi(55) },
                { cntiij.hvdwhf(6577), (cntiho)cntiik.hvdwhi(10) },
                { cntiij.hvdwhf(6530), (cntiho)cntiik.hvdwhi(1) },
                { cntiij.hvdwhf(6552), (cntiho)cntiik.hvdwhi(0) },
                { cntiij.hvdwhf(6251), (cntiho)cntiik.hvdwhi(2) },
                { cntiij.hvdwhf(6213), (cntiho)cntiik.hvdwhi(4) },
                { cntiij.hvdwhf(6238), (cntiho)cntiik.hvdwhi(0) },
                { cntiij.hvdwhf(6200), (cntiho)cntiik.hvdwhi(2) },
                { cntiij.hvdwhf(6162), (cntiho)cntiik.hvdwhi(4) },
                { cntiij.hvdwhf(6379), (cntiho)cntiik.hvdwhi(0) },
                { cntiij.hvdwhf(6396), (cntiho)cntiik.hvdwhi(2) },
                { cntiij.hvdwhf(6350), (cntiho)cntiik.hvdwhi(4) },
                { cntiij.hvdwhf(6313), (cntiho)cntiik.hvdwhi(1) },
                { cntiij.hvdwhf(6329), (cntiho)cntiik.hvdwhi(0) },
                { cntiij.hvdwhf(4712), (cntiho)cntiik.hvdwhi(2) },
                { cntiij.hvdwhf(4734), (cntiho)cntiik.hvdwhi(4) },
                { cntiij.hvdwhf(4699), (cntiho)cntiik.hvdwhi(0) },
                { cntiij.hvdwhf(4658), (cntiho)cntiik.hvdwhi(2) },
                { cntiij.hvdwhf(4624), (cntiho)cntiik.hvdwhi(4) },
                { cntiij.hvdwhf(4850), (cntiho)cntiik.hvdwhi(0) },
                { cntiij.hvdwhf(4819), (cntiho)cntiik.hvdwhi(2) },
                { cntiij.hvdwhf(4793), (cntiho)cntiik.hvdwhi(4) },
                { cntiij.hvdwhf(4763), (cntiho)cntiik.hvdwhi(2) },
                { cntiij.hvdwhf(5493), (cntiho)cntiik.hvdwhi(0) },
                { cntiij.hvdwhf(5449), (cntiho)cntiik.hvdwhi(4) },
                { cntiij.hvdwhf(5471), (cntiho)cntiik.hvdwhi(1) },
                { cntiij.hvdwhf(5420), (cntiho)cntiik.hvdwhi(1) },
                { cntiij.hvdwhf(5433), (cntiho)cntiik.hvdwhi(0) },
                { cntiij.hvdwhf(5385), (cntiho)cntiik.hvdwhi(2) },
                { cntiij.hvdwhf(5406), (cntiho)cntiik.hvdwhi(4) },
                { cntiij.hvdwhf(5619), (cntiho)cntiik.hvdwhi(3) },
                { cntiij.hvdwhf(5629), (cntiho)cntiik.hvdwhi(10) },
                { cntiij.hvdwhf(5578), (cntiho)cntiik.hvdwhi(72) },
                { cntiij.hvdwhf(5537), (cntiho)cntiik.hvdwhi(55) },
                { cntiij.hvdwhf(5552), (cntiho)cntiik.hvdwhi(10) },
                { cntiij.hvdwhf(5505), (cntiho)cntiik.hvdwhi(72) },
                { cntiij.hvdwhf(5524), (cntiho)cntiik.hvdwhi(72) },
                { cntiij.hvdwhf(5226), (cntiho)cntiik.hvdwhi(55) },
                { cntiij.hvdwhf(5245), (cntiho)cntiik.hvdwhi(55) },
                { cntiij.hvdwhf(5199), (cntiho)cntiik.hvdwhi(10) },
                { cntiij.hvdwhf(5213), (cntiho)cntiik.hvdwhi(72) },
                { cntiij.hvdwhf(5169), (cntiho)cntiik.hvdwhi(55) },
                { cntiij.hvdwhf(5121), (cntiho)cntiik.hvdwhi(56) },
                { cntiij.hvdwhf(5126), (cntiho)cntiik.hvdwhi(56) },
                { cntiij.hvdwhf(5137), (cntiho)cntiik.hvdwhi(71) },
                { cntiij.hvdwhf(5146), (cntiho)cntiik.hvdwhi(74) },
                { cntiij.hvdwhf(5357), (cntiho)cntiik.hvdwhi(34) },
                { cntiij.hvdwhf(5368), (cntiho)cntiik.hvdwhi(20) },
                { cntiij.hvdwhf(5316), (cntiho)cntiik.hvdwhi(71) },
                { cntiij.hvdwhf(5326), (cntiho)cntiik.hvdwhi(74) },
                { cntiij.hvdwhf(5342), (cntiho)cntiik.hvdwhi(34) },
                { cntiij.hvdwhf(5290), (cntiho)cntiik.hvdwhi(20) },
                { cntiij.hvdwhf(5304), (cntiho)cntiik.hvdwhi(71) },
                { cntiij.hvdwhf(5261), (cntiho)cntiik.hvdwhi(74) },
                { cntiij.hvdwhf(5988), (cntiho)cntiik.hvdwhi(34) },
                { cntiij.hvdwhf(6011), (cntiho)cntiik.hvdwhi(71) },
                { cntiij.hvdwhf(5964), (cntiho)cntiik.hvdwhi(74) },
                { cntiij.hvdwhf(5927), (cntiho)cntiik.hvdwhi(34) },
                { cntiij.hvdwhf(5946), (cntiho)cntiik.hvdwhi(71) },
                { cntiij.hvdwhf(5900), (cntiho)cntiik.hvdwhi(74) },
                { cntiij.hvdwhf(6116), (cntiho)cntiik.hvdwhi(34) },
                { cntiij.hvdwhf(6136), (cntiho)cntiik.hvdwhi(20) },
                { cntiij.hvdwhf(6088), (cntiho)cntiik.hvdwhi(71) },
                { cntiij.hvdwhf(6111), (cntiho)cntiik.hvdwhi(74) },
                { cntiij.hvdwhf(6072), (cntiho)cntiik.hvdwhi(74) },
                { cntiij.hvdwhf(6039), (cntiho)cntiik.hvdwhi(71) },
                { cntiij.hvdwhf(5740), (cntiho)cntiik.hvdwhi(34) },
                { cntiij.hvdwhf(5701), (cntiho)cntiik.hvdwhi(34) },
                { cntiij.hvdwhf(5724), (cntiho)cntiik.hvdwhi(20) },
                { cntiij.hvdwhf(5678), (cntiho)cntiik.hvdwhi(71) },
                { cntiij.hvdwhf(5639), (cntiho)cntiik.hvdwhi(74) },
                { cntiij.hvdwhf(5858), (cntiho)cntiik.hvdwhi(34) },
                { cntiij.hvdwhf(5885), (cntiho)cntiik.hvdwhi(53) }
            };
            // The array is stored in pwuttk and filled through a local alias. Each slot receives a
            // string that also appears as a key above, and that key maps to the same slot. For
            // example, key hvdwhf(6530) maps to hvdwhi(1), and slot hvdwhi(1) holds hvdwhf(6530).
            // As a result, nosytg returns a preferred spelling unchanged apart from its casing.
            string[] array = (pwuttk = new string[cntiik.hvdwhi(73)]);
            array[cntiik.hvdwhi(1)] = cntiij.hvdwhf(6530);
            array[cntiik.hvdwhi(0)] = cntiij.hvdwhf(6238);
            array[cntiik.hvdwhi(2)] = cntiij.hvdwhf(6200);
            array[cntiik.hvdwhi(4)] = cntiij.hvdwhf(6162);
            array[cntiik.hvdwhi(3)] = cntiij.hvdwhf(5619);
            array[cntiik.hvdwhi(10)] = cntiij.hvdwhf(5552);
            array[cntiik.hvdwhi(72)] = cntiij.hvdwhf(5524);
            array[cntiik.hvdwhi(55)] = cntiij.hvdwhf(5245);
            array[cntiik.hvdwhi(20)] = cntiij.hvdwhf(5368);
            array[cntiik.hvdwhi(71)] = cntiij.hvdwhf(5137);
            array[cntiik.hvdwhi(74)] = cntiij.hvdwhf(5146);
            array[cntiik.hvdwhi(34)] = cntiij.hvdwhf(5357);
            array[cntiik.hvdwhi(56)] = cntiij.hvdwhf(5121);
            array[cntiik.hvdwhi(53)] = cntiij.hvdwhf(5885);
        }
    }
}
