/*
 * Holds a static table whose entries each pair a wcrmju key with a wcrmkv value, a uint code and
 * two message strings, and turns keys or error properties into display text. The static
 * constructor builds the table once and publishes it through lflqfb. FindEntry scans that table in
 * a straight line, and every text lookup made by poxeya or poxeyb goes through it. poxexy maps a
 * raw uint to a key through wcrmlq.okcvfq and rejects the sentinel -1, and poxexz copies the keys
 * out. poxeya picks one of an entry's two strings by comparing the instance's culture with a
 * stored language code. poxeyb either looks text up from the code carried in a wcrmkv or builds a
 * formatted message from that value's other fields.
 */
using System;
using System.Threading;
using System.Globalization;
using System.ComponentModel;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// An instance holds only the culture used to choose between an entry's two strings. The table
    /// itself is static, so every instance and thread reads the same array. Within this class, only
    /// the static constructor writes it.
    /// </summary>
    internal sealed class wcrmkw {

        /// <summary>
        /// The shared table, filled by the static constructor. The runtime runs that constructor
        /// before any instance is created or any static member is used, so FindEntry and poxexz
        /// never see the field unset. Any slot the constructor does not assign keeps the default
        /// rtswtr value: a default key, a default kind, a zero code and null strings. The field is
        /// internal and not readonly, so other code in the assembly could replace it, and later
        /// lookups would then read the new array.
        /// </summary>
        internal static rtswtr[] lflqfb;

        /// <summary>
        /// Fixed at construction and read only by poxeya. It is not checked for null, so
        /// constructing with a null culture makes poxeya throw NullReferenceException when it reads
        /// the language name.
        /// </summary>
        private readonly CultureInfo culture;

        /// <summary>
        /// Captures the calling thread's UI culture at the moment of construction. Changing the
        /// thread's culture later does not affect an instance that already exists.
        /// </summary>
        public wcrmkw() : this(Thread.CurrentThread.CurrentUICulture) { }

        public wcrmkw(CultureInfo p) { culture = p; }

        /// <summary>
        /// Does a linear search of lflqfb and returns a copy of the first entry whose key equals
        /// the argument, so it costs time in proportion to the table length. The scan starts at the
        /// index given by wcrmye.sqfrgc(3) and advances by wcrmye.sqfrgc(2), and poxexz uses the
        /// same start and step. If several slots hold the same key, the one at the lowest scanned
        /// index wins. Because rtswtr is a struct, changes to the returned value do not reach the
        /// table.
        /// </summary>
        private static rtswtr FindEntry(wcrmju key)
        {
            for (int i = wcrmye.sqfrgc(3); i < lflqfb.Length; i += wcrmye.sqfrgc(2))
            {
                rtswtr v = lflqfb[i];
                if (v.ujdlrm == key)
                    return v;
            }

            // Reached only when no scanned slot matches. A key that is absent from the table
            // therefore surfaces as InvalidEnumArgumentException rather than as a null or default
            // entry. poxeya and poxeyb pass this exception on to their callers unchanged.
            throw new InvalidEnumArgumentException(wcrmyh.sqfrgm("", 63610));
        }

        /// <summary>
        /// Converts a raw uint into a wcrmju key by delegating to wcrmlq.okcvfq. Unlike poxeyb, it
        /// checks the result before returning it.
        /// </summary>
        public static wcrmju poxexy(uint p)
        {
            var code = wcrmlq.okcvfq(p);
            // wcrmlq.okcvfq signals an unmapped value by returning the key cast from -1, and the
            // method turns that into an exception. Without this check, the sentinel would be
            // returned as if it were a real key, and a later lookup would fail in FindEntry
            // instead.
            if (code == (wcrmju)(-1))
                throw new ArgumentException(wcrmyh.sqfrgm("", 62618), wcrmyh.sqfrgm("", 59879));

            return code;
        }

        /// <summary>
        /// Returns a new array holding the key of each table slot, in table order, starting from
        /// one of two positions. Changes to the returned array do not alter the table.
        /// </summary>
        public static wcrmju[] poxexz(bool includeFirst)
        {
            var count = lflqfb.Length;
            // The array is sized as the table length minus the starting position, so that it
            // matches the number of slots the loop below visits. When includeFirst is true, the
            // start is the position FindEntry's scan begins at; otherwise it is the position given
            // by wcrmye.sqfrgc(2), the same expression used as the step.
            var arr = new wcrmju[count - (includeFirst ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2))];

            // This starting position must stay equal to the one subtracted when sizing the array
            // above. If the two differ, the loop either overruns the array or leaves trailing
            // slots holding the default key.
            var source = includeFirst ? wcrmye.sqfrgc(3) : wcrmye.sqfrgc(2);
            // The destination index i and the source index advance by the same step, so each
            // source slot lands at the matching offset in the result. Unassigned table slots are
            // copied as the default key.
            for (var i = wcrmye.sqfrgc(3); source < count; source += wcrmye.sqfrgc(2), i += wcrmye.sqfrgc(2))
                arr[i] = lflqfb[source].ujdlrm;

            return arr;
        }

        /// <summary>
        /// Looks the key up through FindEntry, which throws for an unknown key. It then returns the
        /// entry's localized string only when the culture's two-letter ISO language name equals the
        /// stored code; every other culture, including the invariant one, gets the plain text.
        /// Entries built with the same string id in both places give the same text either way.
        /// </summary>
        public string poxeya(wcrmju key)
        {
            var row = FindEntry(key);
            // The comparison uses string equality, so it is exact and case-sensitive. A regional
            // culture still matches because TwoLetterISOLanguageName drops the region.
            if (culture.TwoLetterISOLanguageName == wcrmyh.sqfrgm("", 61777)) return row.ujdlrq;
            else return row.ujdlrp;
        }

        /// <summary>
        /// Produces the text for one error description. The boolean oeghjd chooses between a table
        /// lookup keyed by the numeric code oeghiu and a message formatted from four of the value's
        /// other fields.
        /// </summary>
        public string poxeyb(wcrmkv errProps)
        {
            string ccr;

            // The code is converted through wcrmlq.okcvfq without the sentinel check that poxexy
            // performs. An unmapped code therefore reaches FindEntry as the -1 key and fails there
            // with InvalidEnumArgumentException, unless some table slot holds that key.
            if (errProps.oeghjd)
                ccr = poxeya(wcrmlq.okcvfq(errProps.oeghiu));
            else
            {
                // The format string must contain placeholders for the four arguments below,
                // indexed 0 to 3. A placeholder index of 4 or higher makes String.Format throw
                // FormatException.
                string msg = wcrmyh.sqfrgm("", 60141);
                // oeghiw is scaled by wcrmye.sqfrgf(20) and then cast to int, which drops any
                // fractional part rather than rounding. String.Format is called without a format
                // provider, so numbers are formatted with the thread's current culture and not
                // with the culture stored in this instance.
                ccr = String.Format(msg, (int)(wcrmye.sqfrgf(20) * errProps.oeghiw), errProps.oeghjg, errProps.oeghja, errProps.oeghix);
            }

            return ccr;
        }

        /// <summary>
        /// Builds the whole table in a local array and assigns lflqfb only after the last entry is
        /// set. Each entry is built from five arguments in this order: key, kind, code, plain text
        /// and localized text. All numbers and strings come from wcrmye.sqfrgc and wcrmyh.sqfrgm,
        /// and the slot index of an entry is chosen separately from its key.
        /// </summary>
        static wcrmkw()
        {
            // The array length sets how many slots FindEntry scans and how large poxexz's result
            // is, whether or not every slot is assigned below.
            var table = new rtswtr[wcrmye.sqfrgc(2318)];
            // This entry passes the same string id as both plain and localized text, so poxeya
            // returns the same text for every culture. Several later entries do the same.
            table[wcrmye.sqfrgc(3)] = new rtswtr((wcrmju)wcrmye.sqfrgc(276), wcrmkx.yvxmac, (uint)wcrmye.sqfrgc(48), wcrmyh.sqfrgm("", 58874), wcrmyh.sqfrgm("", 58874));
            table[wcrmye.sqfrgc(2)] = new rtswtr((wcrmju)wcrmye.sqfrgc(47), wcrmkx.yvxlvg, (uint)wcrmye.sqfrgc(240), wcrmyh.sqfrgm("", 57497), wcrmyh.sqfrgm("", 58670));
            // Uses the same code expression, wcrmye.sqfrgc(3460), as the entry for key
            // wcrmye.sqfrgc(76) further down. A reverse search by code would therefore find two
            // entries for it.
            table[wcrmye.sqfrgc(9)] = new rtswtr((wcrmju)wcrmye.sqfrgc(173), wcrmkx.yvxlwi, (uint)wcrmye.sqfrgc(3460), wcrmyh.sqfrgm("", 62203), wcrmyh.sqfrgm("", 63567));
            table[wcrmye.sqfrgc(20)] = new rtswtr((wcrmju)wcrmye.sqfrgc(951), wcrmkx.yvxlzu, (uint)wcrmye.sqfrgc(3461), wcrmyh.sqfrgm("", 63570), wcrmyh.sqfrgm("", 62725));
            table[wcrmye.sqfrgc(10)] = new rtswtr((wcrmju)wcrmye.sqfrgc(203), wcrmkx.yvxlxu, (uint)wcrmye.sqfrgc(3462), wcrmyh.sqfrgm("", 62164), wcrmyh.sqfrgm("", 58350));
            table[wcrmye.sqfrgc(29)] = new rtswtr((wcrmju)wcrmye.sqfrgc(215), wcrmkx.yvxlxv, (uint)wcrmye.sqfrgc(3463), wcrmyh.sqfrgm("", 59708), wcrmyh.sqfrgm("", 61157));
            table[wcrmye.sqfrgc(72)] = new rtswtr((wcrmju)wcrmye.sqfrgc(31), wcrmkx.yvxlwn, (uint)wcrmye.sqfrgc(3464), wcrmyh.sqfrgm("", 60367), wcrmyh.sqfrgm("", 61059));
            table[wcrmye.sqfrgc(47)] = new rtswtr((wcrmju)wcrmye.sqfrgc(144), wcrmkx.yvxlwx, (uint)wcrmye.sqfrgc(3465), wcrmyh.sqfrgm("", 62557), wcrmyh.sqfrgm("", 63462));
            table[wcrmye.sqfrgc(4)] = new rtswtr((wcrmju)wcrmye.sqfrgc(103), wcrmkx.yvxlvx, (uint)wcrmye.sqfrgc(3466), wcrmyh.sqfrgm("", 58786), wcrmyh.sqfrgm("", 58395));
            table[wcrmye.sqfrgc(71)] = new rtswtr((wcrmju)wcrmye.sqfrgc(1191), wcrmkx.yvxlzr, (uint)wcrmye.sqfrgc(3467), wcrmyh.sqfrgm("", 63522), wcrmyh.sqfrgm("", 62610));
            table[wcrmye.sqfrgc(15)] = new rtswtr((wcrmju)wcrmye.sqfrgc(180), wcrmkx.yvxlwt, (uint)wcrmye.sqfrgc(3468), wcrmyh.sqfrgm("", 58573), wcrmyh.sqfrgm("", 63099));
            table[wcrmye.sqfrgc(55)] = new rtswtr((wcrmju)wcrmye.sqfrgc(2255), wcrmkx.yvxmah, (uint)wcrmye.sqfrgc(3469), wcrmyh.sqfrgm("", 58878), wcrmyh.sqfrgm("", 62013));
            table[wcrmye.sqfrgc(54)] = new rtswtr((wcrmju)wcrmye.sqfrgc(185), wcrmkx.yvxlwu, (uint)wcrmye.sqfrgc(3470), wcrmyh.sqfrgm("", 60173), wcrmyh.sqfrgm("", 63392));
            // The only entry that uses uint.MaxValue directly as its code, instead of a value from
            // wcrmye.sqfrgc.
            table[wcrmye.sqfrgc(51)] = new rtswtr((wcrmju)wcrmye.sqfrgc(2474), wcrmkx.yvxmag, uint.MaxValue, wcrmyh.sqfrgm("", 62436), wcrmyh.sqfrgm("", 63130));
            table[wcrmye.sqfrgc(92)] = new rtswtr((wcrmju)wcrmye.sqfrgc(219), wcrmkx.yvxlzv, (uint)wcrmye.sqfrgc(3471), wcrmyh.sqfrgm("", 63715), wcrmyh.sqfrgm("", 60492));
            table[wcrmye.sqfrgc(93)] = new rtswtr((wcrmju)wcrmye.sqfrgc(140), wcrmkx.yvxlxe, (uint)wcrmye.sqfrgc(164), wcrmyh.sqfrgm("", 60207), wcrmyh.sqfrgm("", 58162));
            table[wcrmye.sqfrgc(74)] = new rtswtr((wcrmju)wcrmye.sqfrgc(177), wcrmkx.yvxlwq, (uint)wcrmye.sqfrgc(3472), wcrmyh.sqfrgm("", 63416), wcrmyh.sqfrgm("", 62382));
            table[wcrmye.sqfrgc(98)] = new rtswtr((wcrmju)wcrmye.sqfrgc(1861), wcrmkx.yvxlzp, (uint)wcrmye.sqfrgc(3473), wcrmyh.sqfrgm("", 59433), wcrmyh.sqfrgm("", 59340));
            table[wcrmye.sqfrgc(96)] = new rtswtr((wcrmju)wcrmye.sqfrgc(254), wcrmkx.yvxlyr, (uint)wcrmye.sqfrgc(3474), wcrmyh.sqfrgm("", 60126), wcrmyh.sqfrgm("", 62589));
            table[wcrmye.sqfrgc(99)] = new rtswtr((wcrmju)wcrmye.sqfrgc(201), wcrmkx.yvxlxz, (uint)wcrmye.sqfrgc(3475), wcrmyh.sqfrgm("", 61663), wcrmyh.sqfrgm("", 58764));
            table[wcrmye.sqfrgc(40)] = new rtswtr((wcrmju)wcrmye.sqfrgc(2), wcrmkx.yvxlva, (uint)wcrmye.sqfrgc(3476), wcrmyh.sqfrgm("", 60133), wcrmyh.sqfrgm("", 58462));
            table[wcrmye.sqfrgc(100)] = new rtswtr((wcrmju)wcrmye.sqfrgc(4), wcrmkx.yvxlvh, (uint)wcrmye.sqfrgc(3477), wcrmyh.sqfrgm("", 61996), wcrmyh.sqfrgm("", 60486));
            table[wcrmye.sqfrgc(101)] = new rtswtr((wcrmju)wcrmye.sqfrgc(266), wcrmkx.yvxlzb, (uint)wcrmye.sqfrgc(3478), wcrmyh.sqfrgm("", 61389), wcrmyh.sqfrgm("", 61749));
            // Plain and localized text share one string id here as well, so the culture check in
            // poxeya makes no difference for this key.
            table[wcrmye.sqfrgc(102)] = new rtswtr((wcrmju)wcrmye.sqfrgc(29), wcrmkx.yvxlve, (uint)wcrmye.sqfrgc(3479), wcrmyh.sqfrgm("", 58176), wcrmyh.sqfrgm("", 58176));
            table[wcrmye.sqfrgc(103)] = new rtswtr((wcrmju)wcrmye.sqfrgc(96), wcrmkx.yvxlvr, (uint)wcrmye.sqfrgc(3480), wcrmyh.sqfrgm("", 57723), wcrmyh.sqfrgm("", 60648));
            table[wcrmye.sqfrgc(39)] = new rtswtr((wcrmju)wcrmye.sqfrgc(193), wcrmkx.yvxlxn, (uint)wcrmye.sqfrgc(3481), wcrmyh.sqfrgm("", 60579), wcrmyh.sqfrgm("", 62091));
            table[wcrmye.sqfrgc(104)] = new rtswtr((wcrmju)wcrmye.sqfrgc(214), wcrmkx.yvxlxw, (uint)wcrmye.sqfrgc(238), wcrmyh.sqfrgm("", 61614), wcrmyh.sqfrgm("", 62642));
            table[wcrmye.sqfrgc(105)] = new rtswtr((wcrmju)wcrmye.sqfrgc(216), wcrmkx.yvxlxj, (uint)wcrmye.sqfrgc(3482), wcrmyh.sqfrgm("", 63076), wcrmyh.sqfrgm("", 58765));
            table[wcrmye.sqfrgc(106)] = new rtswtr((wcrmju)wcrmye.sqfrgc(262), wcrmkx.yvxlyx, (uint)wcrmye.sqfrgc(3483), wcrmyh.sqfrgm("", 62088), wcrmyh.sqfrgm("", 60616));
            table[wcrmye.sqfrgc(107)] = new rtswtr((wcrmju)wcrmye.sqfrgc(187), wcrmkx.yvxlxf, (uint)wcrmye.sqfrgc(3484), wcrmyh.sqfrgm("", 59013), wcrmyh.sqfrgm("", 59013));
            // The key expression wcrmye.sqfrgc(2318) is the same one used for the table length.
            table[wcrmye.sqfrgc(35)] = new rtswtr((wcrmju)wcrmye.sqfrgc(2318), wcrmkx.yvxmai, (uint)wcrmye.sqfrgc(2623), wcrmyh.sqfrgm("", 59986), wcrmyh.sqfrgm("", 59036));
            table[wcrmye.sqfrgc(108)] = new rtswtr((wcrmju)wcrmye.sqfrgc(73), wcrmkx.yvxlwv, (uint)wcrmye.sqfrgc(3485), wcrmyh.sqfrgm("", 59585), wcrmyh.sqfrgm("", 59585));
            table[wcrmye.sqfrgc(75)] = new rtswtr((wcrmju)wcrmye.sqfrgc(109), wcrmkx.yvxlyu, (uint)wcrmye.sqfrgc(3486), wcrmyh.sqfrgm("", 60015), wcrmyh.sqfrgm("", 60015));
            table[wcrmye.sqfrgc(76)] = new rtswtr((wcrmju)wcrmye.sqfrgc(107), wcrmkx.yvxlwc, (uint)wcrmye.sqfrgc(3487), wcrmyh.sqfrgm("", 57543), wcrmyh.sqfrgm("", 61467));
            table[wcrmye.sqfrgc(165)] = new rtswtr((wcrmju)wcrmye.sqfrgc(119), wcrmkx.yvxlww, (uint)wcrmye.sqfrgc(3488), wcrmyh.sqfrgm("", 57896), wcrmyh.sqfrgm("", 59674));
            table[wcrmye.sqfrgc(173)] = new rtswtr((wcrmju)wcrmye.sqfrgc(102), wcrmkx.yvxlvw, (uint)wcrmye.sqfrgc(3489), wcrmyh.sqfrgm("", 57775), wcrmyh.sqfrgm("", 57476));
            table[wcrmye.sqfrgc(85)] = new rtswtr((wcrmju)wcrmye.sqfrgc(267), wcrmkx.yvxlzd, (uint)wcrmye.sqfrgc(3490), wcrmyh.sqfrgm("", 58441), wcrmyh.sqfrgm("", 58441));
            table[wcrmye.sqfrgc(156)] = new rtswtr((wcrmju)wcrmye.sqfrgc(93), wcrmkx.yvxlvo, (uint)wcrmye.sqfrgc(3491), wcrmyh.sqfrgm("", 59206), wcrmyh.sqfrgm("", 62004));
            table[wcrmye.sqfrgc(157)] = new rtswtr((wcrmju)wcrmye.sqfrgc(2456), wcrmkx.yvxlzl, (uint)wcrmye.sqfrgc(3492), wcrmyh.sqfrgm("", 59990), wcrmyh.sqfrgm("", 63104));
            table[wcrmye.sqfrgc(155)] = new rtswtr((wcrmju)wcrmye.sqfrgc(1412), wcrmkx.yvxlzq, (uint)wcrmye.sqfrgc(3493), wcrmyh.sqfrgm("", 63298), wcrmyh.sqfrgm("", 58152));
            table[wcrmye.sqfrgc(31)] = new rtswtr((wcrmju)wcrmye.sqfrgc(55), wcrmkx.yvxlvk, (uint)wcrmye.sqfrgc(3494), wcrmyh.sqfrgm("", 62189), wcrmyh.sqfrgm("", 59493));
            table[wcrmye.sqfrgc(110)] = new rtswtr((wcrmju)wcrmye.sqfrgc(108), wcrmkx.yvxlwe, (uint)wcrmye.sqfrgc(3495), wcrmyh.sqfrgm("", 57667), wcrmyh.sqfrgm("", 62836));
            table[wcrmye.sqfrgc(14)] = new rtswtr((wcrmju)wcrmye.sqfrgc(252), wcrmkx.yvxlyb, (uint)wcrmye.sqfrgc(3496), wcrmyh.sqfrgm("", 59020), wcrmyh.sqfrgm("", 63293));
            table[wcrmye.sqfrgc(177)] = new rtswtr((wcrmju)wcrmye.sqfrgc(263), wcrmkx.yvxlyz, (uint)wcrmye.sqfrgc(3497), wcrmyh.sqfrgm("", 58277), wcrmyh.sqfrgm("", 62977));
            table[wcrmye.sqfrgc(181)] = new rtswtr((wcrmju)wcrmye.sqfrgc(14), wcrmkx.yvxlwp, (uint)wcrmye.sqfrgc(3498), wcrmyh.sqfrgm("", 60747), wcrmyh.sqfrgm("", 62384));
            table[wcrmye.sqfrgc(36)] = new rtswtr((wcrmju)wcrmye.sqfrgc(145), wcrmkx.yvxlxc, (uint)wcrmye.sqfrgc(3499), wcrmyh.sqfrgm("", 58507), wcrmyh.sqfrgm("", 62145));
            table[wcrmye.sqfrgc(180)] = new rtswtr((wcrmju)wcrmye.sqfrgc(99), wcrmkx.yvxlvs, (uint)wcrmye.sqfrgc(3500), wcrmyh.sqfrgm("", 59544), wcrmyh.sqfrgm("", 62865));
            table[wcrmye.sqfrgc(185)] = new rtswtr((wcrmju)wcrmye.sqfrgc(2088), wcrmkx.yvxlzi, (uint)wcrmye.sqfrgc(2668), wcrmyh.sqfrgm("", 58713), wcrmyh.sqfrgm("", 58006));
            table[wcrmye.sqfrgc(73)] = new rtswtr((wcrmju)wcrmye.sqfrgc(44), wcrmkx.yvxlyv, (uint)wcrmye.sqfrgc(3501), wcrmyh.sqfrgm("", 60254), wcrmyh.sqfrgm("", 58020));
            table[wcrmye.sqfrgc(119)] = new rtswtr((wcrmju)wcrmye.sqfrgc(2471), wcrmkx.yvxmab, (uint)wcrmye.sqfrgc(3502), wcrmyh.sqfrgm("", 62632), wcrmyh.sqfrgm("", 59723));
            table[wcrmye.sqfrgc(144)] = new rtswtr((wcrmju)wcrmye.sqfrgc(74), wcrmkx.yvxlvp, (uint)wcrmye.sqfrgc(3503), wcrmyh.sqfrgm("", 59298), wcrmyh.sqfrgm("", 58311));
            table[wcrmye.sqfrgc(186)] = new rtswtr((wcrmju)wcrmye.sqfrgc(1193), wcrmkx.yvxlzm, (uint)wcrmye.sqfrgc(3504), wcrmyh.sqfrgm("", 58217), wcrmyh.sqfrgm("", 59034));
            table[wcrmye.sqfrgc(191)] = new rtswtr((wcrmju)wcrmye.sqfrgc(49), wcrmkx.yvxlxl, (uint)wcrmye.sqfrgc(3505), wcrmyh.sqfrgm("", 60977), wcrmyh.sqfrgm("", 61372));
            table[wcrmye.sqfrgc(188)] = new rtswtr((wcrmju)wcrmye.sqfrgc(75), wcrmkx.yvxlwf, (uint)wcrmye.sqfrgc(3506), wcrmyh.sqfrgm("", 60718), wcrmyh.sqfrgm("", 62961));
            table[wcrmye.sqfrgc(158)] = new rtswtr((wcrmju)wcrmye.sqfrgc(206), wcrmkx.yvxlxr, (uint)wcrmye.sqfrgc(3507), wcrmyh.sqfrgm("", 62012), wcrmyh.sqfrgm("", 57913));
            table[wcrmye.sqfrgc(145)] = new rtswtr((wcrmju)wcrmye.sqfrgc(2458), wcrmkx.yvxlzn, (uint)wcrmye.sqfrgc(3508), wcrmyh.sqfrgm("", 63108), wcrmyh.sqfrgm("", 62625));
            table[wcrmye.sqfrgc(120)] = new rtswtr((wcrmju)wcrmye.sqfrgc(208), wcrmkx.yvxlzj, (uint)wcrmye.sqfrgc(3509), wcrmyh.sqfrgm("", 63472), wcrmyh.sqfrgm("", 58580));
            table[wcrmye.sqfrgc(140)] = new rtswtr((wcrmju)wcrmye.sqfrgc(2467), wcrmkx.yvxlzy, (uint)wcrmye.sqfrgc(3510), wcrmyh.sqfrgm("", 61421), wcrmyh.sqfrgm("", 58687));
            table[wcrmye.sqfrgc(187)] = new rtswtr((wcrmju)wcrmye.sqfrgc(54), wcrmkx.yvxlvl, (uint)wcrmye.sqfrgc(3511), wcrmyh.sqfrgm("", 59939), wcrmyh.sqfrgm("", 63322));
            table[wcrmye.sqfrgc(153)] = new rtswtr((wcrmju)wcrmye.sqfrgc(2473), wcrmkx.yvxmaf, (uint)wcrmye.sqfrgc(3512), wcrmyh.sqfrgm("", 60725), wcrmyh.sqfrgm("", 61514));
            table[wcrmye.sqfrgc(82)] = new rtswtr((wcrmju)wcrmye.sqfrgc(264), wcrmkx.yvxlzc, (uint)wcrmye.sqfrgc(3513), wcrmyh.sqfrgm("", 59311), wcrmyh.sqfrgm("", 63338));
            table[wcrmye.sqfrgc(179)] = new rtswtr((wcrmju)wcrmye.sqfrgc(257), wcrmkx.yvxlyp, (uint)wcrmye.sqfrgc(3514), wcrmyh.sqfrgm("", 61607), wcrmyh.sqfrgm("", 60735));
            table[wcrmye.sqfrgc(216)] = new rtswtr((wcrmju)wcrmye.sqfrgc(72), wcrmkx.yvxlvf, (uint)wcrmye.sqfrgc(3515), wcrmyh.sqfrgm("", 62752), wcrmyh.sqfrgm("", 58061));
            table[wcrmye.sqfrgc(196)] = new rtswtr((wcrmju)wcrmye.sqfrgc(253), wcrmkx.yvxlyo, (uint)wcrmye.sqfrgc(3516), wcrmyh.sqfrgm("", 57942), wcrmyh.sqfrgm("", 63622));
            table[wcrmye.sqfrgc(49)] = new rtswtr((wcrmju)wcrmye.sqfrgc(82), wcrmkx.yvxlxh, (uint)wcrmye.sqfrgc(3517), wcrmyh.sqfrgm("", 59829), wcrmyh.sqfrgm("", 63195));
            table[wcrmye.sqfrgc(195)] = new rtswtr((wcrmju)wcrmye.sqfrgc(310), wcrmkx.yvxlyn, (uint)wcrmye.sqfrgc(3518), wcrmyh.sqfrgm("", 57961), wcrmyh.sqfrgm("", 58622));
            table[wcrmye.sqfrgc(193)] = new rtswtr((wcrmju)wcrmye.sqfrgc(260), wcrmkx.yvxlze, (uint)wcrmye.sqfrgc(3519), wcrmyh.sqfrgm("", 59784), wcrmyh.sqfrgm("", 57858));
            table[wcrmye.sqfrgc(194)] = new rtswtr((wcrmju)wcrmye.sqfrgc(198), wcrmkx.yvxlxq, (uint)wcrmye.sqfrgc(3520), wcrmyh.sqfrgm("", 63502), wcrmyh.sqfrgm("", 59101));
            table[wcrmye.sqfrgc(197)] = new rtswtr((wcrmju)wcrmye.sqfrgc(158), wcrmkx.yvxlxb, (uint)wcrmye.sqfrgc(3521), wcrmyh.sqfrgm("", 62124), wcrmyh.sqfrgm("", 63328));
            table[wcrmye.sqfrgc(198)] = new rtswtr((wcrmju)wcrmye.sqfrgc(211), wcrmkx.yvxlya, (uint)wcrmye.sqfrgc(3522), wcrmyh.sqfrgm("", 58978), wcrmyh.sqfrgm("", 57473));
            table[wcrmye.sqfrgc(206)] = new rtswtr((wcrmju)wcrmye.sqfrgc(157), wcrmkx.yvxlwl, (uint)wcrmye.sqfrgc(3523), wcrmyh.sqfrgm("", 58745), wcrmyh.sqfrgm("", 63587));
            table[wcrmye.sqfrgc(212)] = new rtswtr((wcrmju)wcrmye.sqfrgc(231), wcrmkx.yvxlyk, (uint)wcrmye.sqfrgc(3524), wcrmyh.sqfrgm("", 58923), wcrmyh.sqfrgm("", 62782));
            table[wcrmye.sqfrgc(213)] = new rtswtr((wcrmju)wcrmye.sqfrgc(259), wcrmkx.yvxlza, (uint)wcrmye.sqfrgc(3525), wcrmyh.sqfrgm("", 63275), wcrmyh.sqfrgm("", 59249));
            table[wcrmye.sqfrgc(203)] = new rtswtr((wcrmju)wcrmye.sqfrgc(975), wcrmkx.yvxlzf, (uint)wcrmye.sqfrgc(3526), wcrmyh.sqfrgm("", 61201), wcrmyh.sqfrgm("", 58524));
            table[wcrmye.sqfrgc(215)] = new rtswtr((wcrmju)wcrmye.sqfrgc(2097), wcrmkx.yvxmaa, (uint)wcrmye.sqfrgc(3527), wcrmyh.sqfrgm("", 61069), wcrmyh.sqfrgm("", 58804));
            table[wcrmye.sqfrgc(214)] = new rtswtr((wcrmju)wcrmye.sqfrgc(153), wcrmkx.yvxlxg, (uint)wcrmye.sqfrgc(3528), wcrmyh.sqfrgm("", 63541), wcrmyh.sqfrgm("", 63261));
            table[wcrmye.sqfrgc(200)] = new rtswtr((wcrmju)wcrmye.sqfrgc(125), wcrmkx.yvxmae, (uint)wcrmye.sqfrgc(3529), wcrmyh.sqfrgm("", 58315), wcrmyh.sqfrgm("", 58357));
            table[wcrmye.sqfrgc(205)] = new rtswtr((wcrmju)wcrmye.sqfrgc(135), wcrmkx.yvxlyw, (uint)wcrmye.sqfrgc(3530), wcrmyh.sqfrgm("", 59148), wcrmyh.sqfrgm("", 62845));
            table[wcrmye.sqfrgc(201)] = new rtswtr((wcrmju)wcrmye.sqfrgc(105), wcrmkx.yvxlwa, (uint)wcrmye.sqfrgc(3531), wcrmyh.sqfrgm("", 63608), wcrmyh.sqfrgm("", 58293));
            // The plain-text id here also appears as both strings of the entry for key
            // wcrmye.sqfrgc(73), and the localized id is shared with the entry for key
            // wcrmye.sqfrgc(125). Strings can therefore repeat across entries, while only the key
            // identifies an entry.
            table[wcrmye.sqfrgc(211)] = new rtswtr((wcrmju)wcrmye.sqfrgc(301), wcrmkx.yvxlzh, (uint)wcrmye.sqfrgc(3532), wcrmyh.sqfrgm("", 59585), wcrmyh.sqfrgm("", 58357));
            table[wcrmye.sqfrgc(252)] = new rtswtr((wcrmju)wcrmye.sqfrgc(120), wcrmkx.yvxlxd, (uint)wcrmye.sqfrgc(3533), wcrmyh.sqfrgm("", 59593), wcrmyh.sqfrgm("", 59593));
            table[wcrmye.sqfrgc(236)] = new rtswtr((wcrmju)wcrmye.sqfrgc(15), wcrmkx.yvxlvj, (uint)wcrmye.sqfrgc(3534), wcrmyh.sqfrgm("", 61397), wcrmyh.sqfrgm("", 58466));
            table[wcrmye.sqfrgc(232)] = new rtswtr((wcrmju)wcrmye.sqfrgc(156), wcrmkx.yvxlwk, (uint)wcrmye.sqfrgc(3535), wcrmyh.sqfrgm("", 57825), wcrmyh.sqfrgm("", 58961));
            table[wcrmye.sqfrgc(234)] = new rtswtr((wcrmju)wcrmye.sqfrgc(35), wcrmkx.yvxlwd, (uint)wcrmye.sqfrgc(3536), wcrmyh.sqfrgm("", 63571), wcrmyh.sqfrgm("", 57891));
            table[wcrmye.sqfrgc(233)] = new rtswtr((wcrmju)wcrmye.sqfrgc(233), wcrmkx.yvxlyf, (uint)wcrmye.sqfrgc(3537), wcrmyh.sqfrgm("", 62164), wcrmyh.sqfrgm("", 62821));
            table[wcrmye.sqfrgc(37)] = new rtswtr((wcrmju)wcrmye.sqfrgc(234), wcrmkx.yvxlye, (uint)wcrmye.sqfrgc(3538), wcrmyh.sqfrgm("", 59730), wcrmyh.sqfrgm("", 57837));
            table[wcrmye.sqfrgc(239)] = new rtswtr((wcrmju)wcrmye.sqfrgc(239), wcrmkx.yvxlyh, (uint)wcrmye.sqfrgc(3539), wcrmyh.sqfrgm("", 57478), wcrmyh.sqfrgm("", 63096));
            table[wcrmye.sqfrgc(235)] = new rtswtr((wcrmju)wcrmye.sqfrgc(220), wcrmkx.yvxlzt, (uint)wcrmye.sqfrgc(3540), wcrmyh.sqfrgm("", 62612), wcrmyh.sqfrgm("", 59122));
            table[wcrmye.sqfrgc(251)] = new rtswtr((wcrmju)wcrmye.sqfrgc(165), wcrmkx.yvxlwh, (uint)wcrmye.sqfrgc(3541), wcrmyh.sqfrgm("", 59210), wcrmyh.sqfrgm("", 63567));
            table[wcrmye.sqfrgc(231)] = new rtswtr((wcrmju)wcrmye.sqfrgc(124), wcrmkx.yvxlyl, (uint)wcrmye.sqfrgc(3542), wcrmyh.sqfrgm("", 61064), wcrmyh.sqfrgm("", 57957));
            table[wcrmye.sqfrgc(124)] = new rtswtr((wcrmju)wcrmye.sqfrgc(255), wcrmkx.yvxlyq, (uint)wcrmye.sqfrgc(3543), wcrmyh.sqfrgm("", 59448), wcrmyh.sqfrgm("", 59385));
            table[wcrmye.sqfrgc(309)] = new rtswtr((wcrmju)wcrmye.sqfrgc(100), wcrmkx.yvxlvu, (uint)wcrmye.sqfrgc(3544), wcrmyh.sqfrgm("", 62057), wcrmyh.sqfrgm("", 58455));
            table[wcrmye.sqfrgc(310)] = new rtswtr((wcrmju)wcrmye.sqfrgc(194), wcrmkx.yvxlxo, (uint)wcrmye.sqfrgc(3545), wcrmyh.sqfrgm("", 59043), wcrmyh.sqfrgm("", 57666));
            table[wcrmye.sqfrgc(253)] = new rtswtr((wcrmju)wcrmye.sqfrgc(232), wcrmkx.yvxlyd, (uint)wcrmye.sqfrgc(3546), wcrmyh.sqfrgm("", 58783), wcrmyh.sqfrgm("", 63077));
            table[wcrmye.sqfrgc(257)] = new rtswtr((wcrmju)wcrmye.sqfrgc(71), wcrmkx.yvxlvi, (uint)wcrmye.sqfrgc(3547), wcrmyh.sqfrgm("", 63546), wcrmyh.sqfrgm("", 60358));
            table[wcrmye.sqfrgc(255)] = new rtswtr((wcrmju)wcrmye.sqfrgc(192), wcrmkx.yvxlzk, (uint)wcrmye.sqfrgc(3548), wcrmyh.sqfrgm("", 57905), wcrmyh.sqfrgm("", 58563));
            table[wcrmye.sqfrgc(254)] = new rtswtr((wcrmju)wcrmye.sqfrgc(50), wcrmkx.yvxlzx, (uint)wcrmye.sqfrgc(3549), wcrmyh.sqfrgm("", 61634), wcrmyh.sqfrgm("", 58598));
            table[wcrmye.sqfrgc(274)] = new rtswtr((wcrmju)wcrmye.sqfrgc(98), wcrmkx.yvxlvq, (uint)wcrmye.sqfrgc(3550), wcrmyh.sqfrgm("", 57426), wcrmyh.sqfrgm("", 61136));
            table[wcrmye.sqfrgc(304)] = new rtswtr((wcrmju)wcrmye.sqfrgc(110), wcrmkx.yvxlwo, (uint)wcrmye.sqfrgc(3551), wcrmyh.sqfrgm("", 57657), wcrmyh.sqfrgm("", 62253));
            table[wcrmye.sqfrgc(109)] = new rtswtr((wcrmju)wcrmye.sqfrgc(155), wcrmkx.yvxlwm, (uint)wcrmye.sqfrgc(3552), wcrmyh.sqfrgm("", 59745), wcrmyh.sqfrgm("", 59927));
            table[wcrmye.sqfrgc(44)] = new rtswtr((wcrmju)wcrmye.sqfrgc(213), wcrmkx.yvxlxt, (uint)wcrmye.sqfrgc(3553), wcrmyh.sqfrgm("", 61629), wcrmyh.sqfrgm("", 60367));
            table[wcrmye.sqfrgc(135)] = new rtswtr((wcrmju)wcrmye.sqfrgc(944), wcrmkx.yvxlzs, (uint)wcrmye.sqfrgc(3554), wcrmyh.sqfrgm("", 58331), wcrmyh.sqfrgm("", 63436));
            table[wcrmye.sqfrgc(262)] = new rtswtr((wcrmju)wcrmye.sqfrgc(196), wcrmkx.yvxlxk, (uint)wcrmye.sqfrgc(3555), wcrmyh.sqfrgm("", 61262), wcrmyh.sqfrgm("", 57494));
            table[wcrmye.sqfrgc(265)] = new rtswtr((wcrmju)wcrmye.sqfrgc(40), wcrmkx.yvxlvt, (uint)wcrmye.sqfrgc(3556), wcrmyh.sqfrgm("", 60214), wcrmyh.sqfrgm("", 57554));
            table[wcrmye.sqfrgc(263)] = new rtswtr((wcrmju)wcrmye.sqfrgc(2283), wcrmkx.yvxlzg, (uint)wcrmye.sqfrgc(3557), wcrmyh.sqfrgm("", 57388), wcrmyh.sqfrgm("", 58242));
            table[wcrmye.sqfrgc(259)] = new rtswtr((wcrmju)wcrmye.sqfrgc(195), wcrmkx.yvxlxm, (uint)wcrmye.sqfrgc(3558), wcrmyh.sqfrgm("", 60649), wcrmyh.sqfrgm("", 58138));
            // The key wcrmye.sqfrgc(3) is the same expression FindEntry and poxexz use as their
            // starting index. This only reuses a number; keys and slot indices are still
            // unrelated.
            table[wcrmye.sqfrgc(266)] = new rtswtr((wcrmju)wcrmye.sqfrgc(3), wcrmkx.yvxluz, (uint)wcrmye.sqfrgc(3559), wcrmyh.sqfrgm("", 61174), wcrmyh.sqfrgm("", 63544));
            table[wcrmye.sqfrgc(264)] = new rtswtr((wcrmju)wcrmye.sqfrgc(10), wcrmkx.yvxlvd, (uint)wcrmye.sqfrgc(3560), wcrmyh.sqfrgm("", 58044), wcrmyh.sqfrgm("", 63436));
            table[wcrmye.sqfrgc(267)] = new rtswtr((wcrmju)wcrmye.sqfrgc(309), wcrmkx.yvxlym, (uint)wcrmye.sqfrgc(3561), wcrmyh.sqfrgm("", 59895), wcrmyh.sqfrgm("", 60710));
            table[wcrmye.sqfrgc(260)] = new rtswtr((wcrmju)wcrmye.sqfrgc(188), wcrmkx.yvxlxa, (uint)wcrmye.sqfrgc(3562), wcrmyh.sqfrgm("", 60864), wcrmyh.sqfrgm("", 61491));
            table[wcrmye.sqfrgc(975)] = new rtswtr((wcrmju)wcrmye.sqfrgc(20), wcrmkx.yvxlvc, (uint)wcrmye.sqfrgc(3563), wcrmyh.sqfrgm("", 58709), wcrmyh.sqfrgm("", 60295));
            table[wcrmye.sqfrgc(2283)] = new rtswtr((wcrmju)wcrmye.sqfrgc(11), wcrmkx.yvxmad, (uint)wcrmye.sqfrgc(3564), wcrmyh.sqfrgm("", 58777), wcrmyh.sqfrgm("", 62685));
            table[wcrmye.sqfrgc(301)] = new rtswtr((wcrmju)wcrmye.sqfrgc(251), wcrmkx.yvxlyj, (uint)wcrmye.sqfrgc(3565), wcrmyh.sqfrgm("", 59185), wcrmyh.sqfrgm("", 62048));
            table[wcrmye.sqfrgc(2088)] = new rtswtr((wcrmju)wcrmye.sqfrgc(85), wcrmkx.yvxlwj, (uint)wcrmye.sqfrgc(3566), wcrmyh.sqfrgm("", 63614), wcrmyh.sqfrgm("", 59831));
            table[wcrmye.sqfrgc(208)] = new rtswtr((wcrmju)wcrmye.sqfrgc(236), wcrmkx.yvxlyc, (uint)wcrmye.sqfrgc(3567), wcrmyh.sqfrgm("", 60226), wcrmyh.sqfrgm("", 59550));
            table[wcrmye.sqfrgc(192)] = new rtswtr((wcrmju)wcrmye.sqfrgc(212), wcrmkx.yvxlxs, (uint)wcrmye.sqfrgc(3568), wcrmyh.sqfrgm("", 60599), wcrmyh.sqfrgm("", 59728));
            table[wcrmye.sqfrgc(2456)] = new rtswtr((wcrmju)wcrmye.sqfrgc(101), wcrmkx.yvxlvv, (uint)wcrmye.sqfrgc(3569), wcrmyh.sqfrgm("", 61053), wcrmyh.sqfrgm("", 63074));
            table[wcrmye.sqfrgc(1193)] = new rtswtr((wcrmju)wcrmye.sqfrgc(275), wcrmkx.yvxlzz, (uint)wcrmye.sqfrgc(3570), wcrmyh.sqfrgm("", 62323), wcrmyh.sqfrgm("", 59826));
            table[wcrmye.sqfrgc(2458)] = new rtswtr((wcrmju)wcrmye.sqfrgc(51), wcrmkx.yvxlvm, (uint)wcrmye.sqfrgc(3571), wcrmyh.sqfrgm("", 61308), wcrmyh.sqfrgm("", 58152));
            table[wcrmye.sqfrgc(2387)] = new rtswtr((wcrmju)wcrmye.sqfrgc(37), wcrmkx.yvxlyg, (uint)wcrmye.sqfrgc(3572), wcrmyh.sqfrgm("", 61595), wcrmyh.sqfrgm("", 63214));
            table[wcrmye.sqfrgc(1861)] = new rtswtr((wcrmju)wcrmye.sqfrgc(76), wcrmkx.yvxlwg, (uint)wcrmye.sqfrgc(3460), wcrmyh.sqfrgm("", 62307), wcrmyh.sqfrgm("", 59685));
            table[wcrmye.sqfrgc(1412)] = new rtswtr((wcrmju)wcrmye.sqfrgc(197), wcrmkx.yvxlxp, (uint)wcrmye.sqfrgc(3573), wcrmyh.sqfrgm("", 60192), wcrmyh.sqfrgm("", 57682));
            table[wcrmye.sqfrgc(1191)] = new rtswtr((wcrmju)wcrmye.sqfrgc(265), wcrmkx.yvxlyy, (uint)wcrmye.sqfrgc(3574), wcrmyh.sqfrgm("", 60502), wcrmyh.sqfrgm("", 61323));
            table[wcrmye.sqfrgc(944)] = new rtswtr((wcrmju)wcrmye.sqfrgc(235), wcrmkx.yvxlyi, (uint)wcrmye.sqfrgc(3575), wcrmyh.sqfrgm("", 61151), wcrmyh.sqfrgm("", 62500));
            table[wcrmye.sqfrgc(220)] = new rtswtr((wcrmju)wcrmye.sqfrgc(123), wcrmkx.yvxlzw, (uint)wcrmye.sqfrgc(3576), wcrmyh.sqfrgm("", 60753), wcrmyh.sqfrgm("", 60541));
            table[wcrmye.sqfrgc(951)] = new rtswtr((wcrmju)wcrmye.sqfrgc(200), wcrmkx.yvxlxx, (uint)wcrmye.sqfrgc(3577), wcrmyh.sqfrgm("", 58181), wcrmyh.sqfrgm("", 59311));
            table[wcrmye.sqfrgc(219)] = new rtswtr((wcrmju)wcrmye.sqfrgc(205), wcrmkx.yvxlxy, (uint)wcrmye.sqfrgc(3578), wcrmyh.sqfrgm("", 60029), wcrmyh.sqfrgm("", 61266));
            table[wcrmye.sqfrgc(123)] = new rtswtr((wcrmju)wcrmye.sqfrgc(2387), wcrmkx.yvxlzo, (uint)wcrmye.sqfrgc(3579), wcrmyh.sqfrgm("", 59867), wcrmyh.sqfrgm("", 62652));
            table[wcrmye.sqfrgc(50)] = new rtswtr((wcrmju)wcrmye.sqfrgc(181), wcrmkx.yvxlwr, (uint)wcrmye.sqfrgc(3580), wcrmyh.sqfrgm("", 61509), wcrmyh.sqfrgm("", 60983));
            // This entry and the next one share the code expression wcrmye.sqfrgc(3581), so the
            // code does not identify a single entry.
            table[wcrmye.sqfrgc(2467)] = new rtswtr((wcrmju)wcrmye.sqfrgc(186), wcrmkx.yvxlwy, (uint)wcrmye.sqfrgc(3581), wcrmyh.sqfrgm("", 57859), wcrmyh.sqfrgm("", 60582));
            table[wcrmye.sqfrgc(275)] = new rtswtr((wcrmju)wcrmye.sqfrgc(179), wcrmkx.yvxlxi, (uint)wcrmye.sqfrgc(3581), wcrmyh.sqfrgm("", 60231), wcrmyh.sqfrgm("", 61932));
            table[wcrmye.sqfrgc(2097)] = new rtswtr((wcrmju)wcrmye.sqfrgc(39), wcrmkx.yvxlvy, (uint)wcrmye.sqfrgc(3582), wcrmyh.sqfrgm("", 62989), wcrmyh.sqfrgm("", 58144));
            table[wcrmye.sqfrgc(2471)] = new rtswtr((wcrmju)wcrmye.sqfrgc(304), wcrmkx.yvxlyt, (uint)wcrmye.sqfrgc(3583), wcrmyh.sqfrgm("", 60838), wcrmyh.sqfrgm("", 60223));
            table[wcrmye.sqfrgc(276)] = new rtswtr((wcrmju)wcrmye.sqfrgc(106), wcrmkx.yvxlwb, (uint)wcrmye.sqfrgc(3584), wcrmyh.sqfrgm("", 63273), wcrmyh.sqfrgm("", 57442));
            table[wcrmye.sqfrgc(11)] = new rtswtr((wcrmju)wcrmye.sqfrgc(274), wcrmkx.yvxlys, (uint)wcrmye.sqfrgc(3585), wcrmyh.sqfrgm("", 61049), wcrmyh.sqfrgm("", 60869));
            table[wcrmye.sqfrgc(125)] = new rtswtr((wcrmju)wcrmye.sqfrgc(104), wcrmkx.yvxlvz, (uint)wcrmye.sqfrgc(3586), wcrmyh.sqfrgm("", 63653), wcrmyh.sqfrgm("", 60163));
            // The key wcrmye.sqfrgc(2478) is used here and nowhere else in the table.
            table[wcrmye.sqfrgc(2473)] = new rtswtr((wcrmju)wcrmye.sqfrgc(2478), wcrmkx.yvxmaj, (uint)wcrmye.sqfrgc(3587), wcrmyh.sqfrgm("", 61534), wcrmyh.sqfrgm("", 61266));
            table[wcrmye.sqfrgc(2474)] = new rtswtr((wcrmju)wcrmye.sqfrgc(92), wcrmkx.yvxlvn, (uint)wcrmye.sqfrgc(3588), wcrmyh.sqfrgm("", 60737), wcrmyh.sqfrgm("", 57682));
            table[wcrmye.sqfrgc(2255)] = new rtswtr((wcrmju)wcrmye.sqfrgc(191), wcrmkx.yvxlwz, (uint)wcrmye.sqfrgc(3589), wcrmyh.sqfrgm("", 59722), wcrmyh.sqfrgm("", 58266));
            // Publishing the finished array in one assignment means nothing in this class ever
            // works on a partly filled table.
            lflqfb = table;
        }

        /// <summary>
        /// One table row. It is a value type, so the array stores rows inline and FindEntry hands
        /// out copies.
        /// </summary>
        internal struct rtswtr
        {
            /// <summary>
            /// The lookup key compared by FindEntry and copied out by poxexz.
            /// </summary>
            public wcrmju ujdlrm;
            /// <summary>
            /// The kind value passed as the second constructor argument. None of the methods in
            /// this class read it.
            /// </summary>
            public wcrmkv ujdlrn;
            /// <summary>
            /// The numeric code stored with the row. Several rows share the same code, and none of
            /// the methods in this class read it.
            /// </summary>
            public uint ujdlro;
            /// <summary>
            /// Returned by poxeya for every culture whose language name does not match the stored
            /// code.
            /// </summary>
            public string ujdlrp;
            /// <summary>
            /// Returned by poxeya only when the culture's language name matches the stored code.
            /// </summary>
            public string ujdlrq;

            /// <summary>
            /// Copies each argument into the field of the same position, without any validation;
            /// null strings are stored as given.
            /// </summary>
            public rtswtr(wcrmju key, wcrmkv kind, uint code, string text, string localizedText)
            {
                ujdlrm = key;
                ujdlrn = kind;
                ujdlro = code;
                ujdlrp = text;
                ujdlrq = localizedText;
            }
        }
    }
}
