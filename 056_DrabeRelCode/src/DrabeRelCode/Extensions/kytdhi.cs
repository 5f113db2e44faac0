/*
 * Holds a static table of kgxcuv rows and answers lookups against it. Each row pairs a kytdgg code
 * with a kytdhh value, a uint value and two display strings. The static constructor builds the
 * table once and publishes it through uontlt, and FindEntry scans it by code. qrldmf and qrldmg
 * turn a code or a kytdhh into text, with the instance's culture choosing which of a row's two
 * strings is returned. qrldmd converts a raw uint to a code through kytdic.gxjivc and rejects its
 * -1 sentinel, and qrldme lists the table's codes in table order.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
namespace DrabeRelCode.Extensions
{
    internal sealed class kytdhi
    {
        /// <summary>
        /// Takes the UI culture of the calling thread at the moment of construction. A later change
        /// to that thread's culture does not reach an existing instance, because the culture is
        /// captured once here and never re-read.
        /// </summary>
        public kytdhi() : this(Thread.CurrentThread.CurrentUICulture)
        {
        }

        /// <summary>
        /// The culture stored here is the only per-instance state, and qrldmf consults it on every
        /// call to choose between the two strings of a row. A null culture is not rejected here; it
        /// would surface as a NullReferenceException the first time qrldmf reads
        /// TwoLetterISOLanguageName.
        /// </summary>
        public kytdhi(CultureInfo culture)
        {
            this.culture = culture;
        }

        /// <summary>
        /// Linear search over the shared table, so a lookup costs time proportional to the number
        /// of rows before the match. It returns the first row whose honysm equals the requested
        /// code. If two rows ever carried the same code, the row at the lower index would always
        /// win and the other could never be found through here. Because kgxcuv is a struct, the
        /// caller receives a copy, and changing its fields leaves the table untouched.
        /// </summary>
        private static kytdhi.kgxcuv FindEntry(kytdgg code)
        {
            // The scan starts at the index returned by kytdkl.bpqynq(3) and advances by
            // kytdkl.bpqynq(2). Any row before the start index or between steps is never compared,
            // so the row layout of the static constructor must agree with these two values.
            for (int index = kytdkl.bpqynq(3); index < uontlt.Length; index += kytdkl.bpqynq(2))
            {
                kytdhi.kgxcuv entry = uontlt[index];
                // Enum equality compares the underlying numbers. Any array slot the static
                // constructor leaves unassigned holds default(kgxcuv), whose honysm is the default
                // value of kytdgg, so a request for that value can match such an empty slot and
                // return null strings.
                if (entry.honysm == code)
                {
                    return entry;
                }
            }
            // Reached only when no inspected row holds the code. Every caller going through
            // FindEntry therefore sees an InvalidEnumArgumentException for unknown codes, never a
            // default row.
            throw new InvalidEnumArgumentException(kytdko.bpqyoa("閝雚簔璾檂䔸オ㓆❐￞褰雊䳨繐㗕", 62031));
        }

        /// <summary>
        /// Static, so it works without a culture. It exists to turn an externally supplied uint
        /// into a validated code before the code is used with the table lookups.
        /// </summary>
        public static kytdgg qrldmd(uint value)
        {
            // kytdic.gxjivc does the actual mapping. The comparison below treats a result of -1
            // cast to kytdgg as its way of reporting that the value has no code.
            kytdgg code = kytdic.gxjivc(value);
            // Only the -1 sentinel is rejected here. A value that maps to some other code passes
            // even if no table row holds that code; such a code fails later inside FindEntry with
            // a different exception type.
            if (code == (kytdgg)(-1))
            {
                // Uses the ArgumentException(message, paramName) overload, so the second decoded
                // string becomes the ParamName of the exception rather than part of its message.
                throw new ArgumentException(kytdko.bpqyoa("醉猭鿹㧮㌱嫀缸皀原縍诡ሀ皾斣ኴ筨ᄗ閚䕰㗬䗹ల酑䗐盵簁瞵啻䠵❿㐪詮㧮㌱嫞鈖舔掫", 60389), kytdko.bpqyoa("鈯䒿㜆窒詥輚䝟開ൌ敠澳胐橿➖䳌颙䆟脏㻆閇ᰡ", 58448));
            }
            return code;
        }

        /// <summary>
        /// Returns a new array on each call, filled from the honysm fields of the table rows in
        /// table order. Callers may modify the result without affecting the table. includeFirst
        /// selects the starting offset and so decides whether the leading row or rows are left out.
        /// </summary>
        public static kytdgg[] qrldme(bool includeFirst)
        {
            int count = uontlt.Length;
            // The array length subtracts the same offset expression that the copy loop starts
            // from. The number of slots therefore tracks the number of rows read as long as both
            // indices advance by the same step.
            kytdgg[] codes = new kytdgg[count - (includeFirst ? kytdkl.bpqynq(3) : kytdkl.bpqynq(2))];
            // Must stay identical to the offset used in the length calculation above. If the two
            // drifted apart, the loop would either run past the end of codes or leave trailing
            // slots at the default value of kytdgg.
            int source = includeFirst ? kytdkl.bpqynq(3) : kytdkl.bpqynq(2);
            // The target index starts at the same value FindEntry uses as its first table index,
            // so with includeFirst true the output position of each code lines up with its table
            // index.
            int target = kytdkl.bpqynq(3);
            // Both indices advance together by kytdkl.bpqynq(2), so the loop ends when the source
            // index passes the table length, and the target cannot run ahead of it.
            while (source < count)
            {
                codes[target] = uontlt[source].honysm;
                source += kytdkl.bpqynq(2);
                target += kytdkl.bpqynq(2);
            }
            return codes;
        }

        /// <summary>
        /// Returns one of the two strings of the row found for code. An unknown code propagates the
        /// InvalidEnumArgumentException from FindEntry.
        /// </summary>
        public string qrldmf(kytdgg code)
        {
            // Looked up before the culture test, so an invalid code throws whichever culture is
            // set.
            kytdhi.kgxcuv entry = kytdhi.FindEntry(code);
            string result;
            // TwoLetterISOLanguageName gives only the language part of the culture, so every
            // regional variant of one language takes the same branch. The comparison is an ordinal
            // string equality against the decoded constant.
            if (culture.TwoLetterISOLanguageName == kytdko.bpqyoa("雚䂜鄛", 61000))
            {
                // honysq is the fifth constructor argument of the row. It is used only for the
                // single language matched above.
                result = entry.honysq;
            }
            else
            {
                // Every other culture, including the invariant culture, gets honysp, the fourth
                // constructor argument of the row.
                result = entry.honysp;
            }
            return result;
        }

        /// <summary>
        /// Produces text for a kytdhh in one of two ways, chosen by its iyawtc flag. When the flag
        /// is set, the text is the name of a table row. Otherwise the text is built from four of
        /// its fields through a composite format string.
        /// </summary>
        public string qrldmg(kytdhh info)
        {
            string result;
            if (info.iyawtc)
            {
                // Converts iyawst to a code and reuses qrldmf, so the instance culture applies
                // here as well. Unlike qrldmd, this path does not test for the -1 sentinel from
                // kytdic.gxjivc; such a result goes straight into FindEntry, which throws
                // InvalidEnumArgumentException unless a row holds that code.
                result = this.qrldmf(kytdic.gxjivc(info.iyawst));
            }
            else
            {
                // The placeholders in this format string have to refer only to the argument slots
                // filled below. A placeholder index at or beyond the array length makes
                // string.Format throw FormatException.
                string format = kytdko.bpqyoa("翮䂷邒䄓憘榤榉␐￴缴䴰翛荵籌ᄌ堂愵зⰩ璛ᆤ墶憿煗宝逹讫捊걪榉잂鿰雛鉨слぶ଱", 63140);
                // The array is sized by kytdkl.bpqynq(10), and four slots are then set explicitly.
                // Any slot not written stays null, and string.Format renders a null argument as an
                // empty string.
                object[] args = new object[kytdkl.bpqynq(10)];
                // Scales iyawsv by the factor from kytdkl.bpqynt(97) and casts the product to int.
                // If the product is floating-point, the cast drops the fractional part toward
                // zero. This is the only argument that is converted rather than boxed as stored.
                args[kytdkl.bpqynq(3)] = (int)(kytdkl.bpqynt(97) * info.iyawsv);
                args[kytdkl.bpqynq(2)] = info.iyawtf;
                args[kytdkl.bpqynq(9)] = info.iyawsz;
                args[kytdkl.bpqynq(20)] = info.iyawsw;
                // This overload of string.Format formats numbers with the current thread's
                // culture, not the culture held by this instance. The two can differ when the
                // instance was created with an explicit culture.
                result = string.Format(format, args);
            }
            return result;
        }

        /// <summary>
        /// Runs once, before the first access to any static member or the first instance is
        /// created, and the runtime makes other threads wait until it finishes. Each row receives,
        /// in order: a code cast from an int, a kytdhh taken from a kytdhj field, a uint value, the
        /// default name, and the culture-specific name.
        /// </summary>
        static kytdhi()
        {
            // The table length comes from kytdkl.bpqynq(311). A slot not assigned below keeps
            // default(kgxcuv), which has a default code, a default kytdhh, a zero value and null
            // strings.
            kytdhi.kgxcuv[] entries = new kytdhi.kgxcuv[kytdkl.bpqynq(311)];
            // Where both name arguments are the same call with the same key, both cultures see the
            // same text for that row.
            entries[kytdkl.bpqynq(3)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(287), kytdhj.ribtlz, (uint)kytdkl.bpqynq(47), kytdko.bpqyoa("遀賍䫞偒䔢", 60931), kytdko.bpqyoa("遀賍䫞偒䔢", 60931));
            entries[kytdkl.bpqynq(2)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(48), kytdhj.ribthd, (uint)kytdkl.bpqynq(290), kytdko.bpqyoa("䊈掷饠嶬矚綛", 58420), kytdko.bpqyoa("䊈掷饠嶬矚綛", 59258));
            entries[kytdkl.bpqynq(9)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(145), kytdhj.ribtif, (uint)kytdkl.bpqynq(3982), kytdko.bpqyoa("鐐監䅞㩹猪留餤㱖緰曫", 62020), kytdko.bpqyoa("㽛鴎團䟓貆", 62413));
            entries[kytdkl.bpqynq(20)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(184), kytdhj.ribtlr, (uint)kytdkl.bpqynq(3983), kytdko.bpqyoa("鰖饼現䂕㦍緶逻虬劰䀖簉峾兤磧", 60311), kytdko.bpqyoa("㹪", 63531));
            entries[kytdkl.bpqynq(10)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(212), kytdhj.ribtjr, (uint)kytdkl.bpqynq(3984), kytdko.bpqyoa("牐璮䩀㭊", 60810), kytdko.bpqyoa("貕賸", 58687));
            entries[kytdkl.bpqynq(29)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(62), kytdhj.ribtjs, (uint)kytdkl.bpqynq(3985), kytdko.bpqyoa("詽駯䞙䌗焲", 60526), kytdko.bpqyoa("蝰驸", 62968));
            entries[kytdkl.bpqynq(99)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(31), kytdhj.ribtik, (uint)kytdkl.bpqynq(3986), kytdko.bpqyoa("露瀮㥉㕅", 59006), kytdko.bpqyoa("蠷艂", 61389));
            entries[kytdkl.bpqynq(48)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(103), kytdhj.ribtiu, (uint)kytdkl.bpqynq(3987), kytdko.bpqyoa("錮蜊佔傐", 57483), kytdko.bpqyoa("舰舱", 57422));
            entries[kytdkl.bpqynq(4)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(129), kytdhj.ribthu, (uint)kytdkl.bpqynq(3988), kytdko.bpqyoa("㱚䩨䄞其䐽", 58688), kytdko.bpqyoa("慴慃", 58398));
            entries[kytdkl.bpqynq(98)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(261), kytdhj.ribtlo, (uint)kytdkl.bpqynq(3989), kytdko.bpqyoa("邑璭䩻崃䡾", 60353), kytdko.bpqyoa("遙賱䨗崟", 58131));
            entries[kytdkl.bpqynq(15)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(116), kytdhj.ribtiq, (uint)kytdkl.bpqynq(3990), kytdko.bpqyoa("釋颽峊裩枵", 63602), kytdko.bpqyoa("銞颦冩貈", 61158));
            entries[kytdkl.bpqynq(63)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(312), kytdhj.ribtme, (uint)kytdkl.bpqynq(3991), kytdko.bpqyoa("㰰㆘咵㐃嬠椄㶕毕", 62116), kytdko.bpqyoa("鳖進嚪㉱慶", 61761));
            entries[kytdkl.bpqynq(81)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(54), kytdhj.ribtir, (uint)kytdkl.bpqynq(3992), kytdko.bpqyoa("װⅆ凐⡶窚欄秸㦧", 62201), kytdko.bpqyoa("ۯⅩ傂⡣窈梍秎识⪫", 60210));
            // This row's value is uint.MaxValue instead of a value from kytdkl.bpqynq. Any code
            // relating uint values to rows must treat it as an ordinary entry.
            entries[kytdkl.bpqynq(78)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(292), kytdhj.ribtmd, uint.MaxValue, kytdko.bpqyoa("畼啤俖䐒懚㽒食琂", 61820), kytdko.bpqyoa("皯啹傇䕛応靌詣琈", 61592));
            entries[kytdkl.bpqynq(157)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(202), kytdhj.ribtls, (uint)kytdkl.bpqynq(3993), kytdko.bpqyoa("䃩爢娝抰敇緾", 60708), kytdko.bpqyoa("䃚爿娱拕攇", 57875));
            entries[kytdkl.bpqynq(110)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(118), kytdhj.ribtjb, (uint)kytdkl.bpqynq(188), kytdko.bpqyoa("䓩甧䮴秳纭", 58946), kytdko.bpqyoa("䓎甴䮫秧娉", 61151));
            entries[kytdkl.bpqynq(66)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(51), kytdhj.ribtin, (uint)kytdkl.bpqynq(3994), kytdko.bpqyoa("䚌瑀夃㤇", 63151), kytdko.bpqyoa("䚪瑎㦅㤚", 62435));
            entries[kytdkl.bpqynq(1396)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(180), kytdhj.ribtlm, (uint)kytdkl.bpqynq(3995), kytdko.bpqyoa("䚊瑩㧜", 59999), kytdko.bpqyoa("禞盗䍷", 57845));
            entries[kytdkl.bpqynq(805)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(34), kytdhj.ribtko, (uint)kytdkl.bpqynq(3996), kytdko.bpqyoa("㫩瞅秜", 59431), kytdko.bpqyoa("䎎搵䏚痠", 60589));
            entries[kytdkl.bpqynq(176)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(205), kytdhj.ribtjw, (uint)kytdkl.bpqynq(3997), kytdko.bpqyoa("窔矴㏜蝸", 61573), kytdko.bpqyoa("礔瞴圅擠", 60626));
            // The code for this row comes from kytdkl.bpqynq(2), the same call FindEntry and
            // qrldme use as their step. Code values and index arithmetic still share nothing
            // beyond that call.
            entries[kytdkl.bpqynq(41)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(2), kytdhj.ribtgx, (uint)kytdkl.bpqynq(3998), kytdko.bpqyoa("璮硆碝紤", 63616), kytdko.bpqyoa("磮附礓紳", 61672));
            entries[kytdkl.bpqynq(131)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(4), kytdhj.ribthe, (uint)kytdkl.bpqynq(3999), kytdko.bpqyoa("䣨䗓㼞咤磄", 58592), kytdko.bpqyoa("空䗾㽯哩碀", 62386));
            entries[kytdkl.bpqynq(133)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(221), kytdhj.ribtky, (uint)kytdkl.bpqynq(4000), kytdko.bpqyoa("梷砻䕕㒩蚜簄嚔", 63069), kytdko.bpqyoa("枛砽䕺㒗蚬简噗", 61698));
            // Both name arguments are the same call with the same key, so this row reads the same
            // in either culture.
            entries[kytdkl.bpqynq(135)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(29), kytdhj.ribthb, (uint)kytdkl.bpqynq(4001), kytdko.bpqyoa("椧沯䑴䜦", 60728), kytdko.bpqyoa("椧沯䑴䜦", 60728));
            entries[kytdkl.bpqynq(129)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(805), kytdhj.ribtho, (uint)kytdkl.bpqynq(4002), kytdko.bpqyoa("鐝礂㪉", 60819), kytdko.bpqyoa("锐碇㫮", 61631));
            entries[kytdkl.bpqynq(40)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(334), kytdhj.ribtjk, (uint)kytdkl.bpqynq(4003), kytdko.bpqyoa("矖梐窟桲磕蕃", 62773), kytdko.bpqyoa("砐杂窑", 57456));
            entries[kytdkl.bpqynq(130)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(64), kytdhj.ribtjt, (uint)kytdkl.bpqynq(236), kytdko.bpqyoa("䉨焆", 58336), kytdko.bpqyoa("畽僺", 59972));
            entries[kytdkl.bpqynq(132)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(186), kytdhj.ribtjg, (uint)kytdkl.bpqynq(4004), kytdko.bpqyoa("䜸籜篳", 62552), kytdko.bpqyoa("䜎籐篴", 61868));
            entries[kytdkl.bpqynq(125)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(241), kytdhj.ribtku, (uint)kytdkl.bpqynq(4005), kytdko.bpqyoa("晸繃簓穻橤檻榷嬍檯䔬馴譻", 61165), kytdko.bpqyoa("晸繃簓穻橢檽榱嬈檿䓬馪譥轸闳", 57855));
            entries[kytdkl.bpqynq(140)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(74), kytdhj.ribtjc, (uint)kytdkl.bpqynq(4006), kytdko.bpqyoa("簶簣穹橻橀嫟檁䔬", 59218), kytdko.bpqyoa("簶簣穹橻橀嫟檁䔬", 59218));
            entries[kytdkl.bpqynq(36)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(311), kytdhj.ribtmf, (uint)kytdkl.bpqynq(2837), kytdko.bpqyoa("蝑缱珕燅", 60005), kytdko.bpqyoa("蝉缍珄為", 59469));
            entries[kytdkl.bpqynq(124)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(44), kytdhj.ribtis, (uint)kytdkl.bpqynq(4007), kytdko.bpqyoa("璂畒窸冤頖凢詓", 58083), kytdko.bpqyoa("璂畒窸冤頖凢詓", 58083));
            entries[kytdkl.bpqynq(57)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(218), kytdhj.ribtkr, (uint)kytdkl.bpqynq(4008), kytdko.bpqyoa("晃礞缇㽱", 62691), kytdko.bpqyoa("晃礞缇㽱", 62691));
            entries[kytdkl.bpqynq(100)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(140), kytdhj.ribthz, (uint)kytdkl.bpqynq(4009), kytdko.bpqyoa("皼眶竱橠壣", 58205), kytdko.bpqyoa("皬眶竱橠壣", 61809));
            entries[kytdkl.bpqynq(151)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(175), kytdhj.ribtit, (uint)kytdkl.bpqynq(4010), kytdko.bpqyoa("䒒簫醛侯䅁簎䍁", 62659), kytdko.bpqyoa("䒒簫醛侯䅁簎䍁", 63240));
            entries[kytdkl.bpqynq(145)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(135), kytdhj.ribtht, (uint)kytdkl.bpqynq(4011), kytdko.bpqyoa("籧驄程籄簧簶秽箴筬峽竭肟箇", 62034), kytdko.bpqyoa("籧驄程籄簧簶秽箴筬峽竭肟箇", 61878));
            entries[kytdkl.bpqynq(52)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(251), kytdhj.ribtla, (uint)kytdkl.bpqynq(4012), kytdko.bpqyoa("罌䢸窢䆣", 63730), kytdko.bpqyoa("罌䢸窢䆣", 63730));
            entries[kytdkl.bpqynq(53)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(110), kytdhj.ribthl, (uint)kytdkl.bpqynq(4013), kytdko.bpqyoa("遐賒䞓崲", 62558), kytdko.bpqyoa("達賾䞸岭", 60218));
            entries[kytdkl.bpqynq(60)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(327), kytdhj.ribtli, (uint)kytdkl.bpqynq(4014), kytdko.bpqyoa("瞢嫴攼擛帽", 60047), kytdko.bpqyoa("嶂怃撹捶壃", 61633));
            entries[kytdkl.bpqynq(155)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(181), kytdhj.ribtln, (uint)kytdkl.bpqynq(4015), kytdko.bpqyoa("嶊怳撠埚橇", 60186), kytdko.bpqyoa("嶂怃撹捶壃", 60201));
            entries[kytdkl.bpqynq(31)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(63), kytdhj.ribthh, (uint)kytdkl.bpqynq(4016), kytdko.bpqyoa("啰匶戲几傻啷", 63306), kytdko.bpqyoa("咁卝戳凩佢唡", 62807));
            entries[kytdkl.bpqynq(156)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(124), kytdhj.ribtib, (uint)kytdkl.bpqynq(4017), kytdko.bpqyoa("䊖鎣嫩团䛌䓢", 62526), kytdko.bpqyoa("䊬鎮嫣団䛌䓬", 57676));
            entries[kytdkl.bpqynq(14)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(67), kytdhj.ribtjy, (uint)kytdkl.bpqynq(4018), kytdko.bpqyoa("鎡鍺壄匜", 60206), kytdko.bpqyoa("鎧鐺匞墔", 59443));
            entries[kytdkl.bpqynq(51)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(244), kytdhj.ribtkw, (uint)kytdkl.bpqynq(4019), kytdko.bpqyoa("鎧鏳壘厘畇", 58812), kytdko.bpqyoa("銷鏍壏北畇", 60392));
            entries[kytdkl.bpqynq(120)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(14), kytdhj.ribtim, (uint)kytdkl.bpqynq(4020), kytdko.bpqyoa("鶳髜惱㷂㠯", 60801), kytdko.bpqyoa("鶨髞惩㶻㠲", 57685));
            entries[kytdkl.bpqynq(37)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(166), kytdhj.ribtiz, (uint)kytdkl.bpqynq(4021), kytdko.bpqyoa("釞釟銦鉣炊䚨", 60253), kytdko.bpqyoa("鉁鍏鉌迁澂㚨", 59987));
            entries[kytdkl.bpqynq(116)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(176), kytdhj.ribthp, (uint)kytdkl.bpqynq(4022), kytdko.bpqyoa("癇盄蹕硄", 59903), kytdko.bpqyoa("鷊盉繵硓", 62391));
            entries[kytdkl.bpqynq(54)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(192), kytdhj.ribtlf, (uint)kytdkl.bpqynq(2925), kytdko.bpqyoa("碌筰紶㯰", 57765), kytdko.bpqyoa("礌筰紳㯵", 61257));
            entries[kytdkl.bpqynq(44)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(50), kytdhj.ribtks, (uint)kytdkl.bpqynq(4023), kytdko.bpqyoa("砣矽紵㯞", 57432), kytdko.bpqyoa("砓矿紴㯞", 60525));
            entries[kytdkl.bpqynq(175)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(263), kytdhj.ribtly, (uint)kytdkl.bpqynq(4024), kytdko.bpqyoa("砣矺紸㯡", 59100), kytdko.bpqyoa("俌継據㮃㻍騻", 60451));
            entries[kytdkl.bpqynq(103)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(66), kytdhj.ribthm, (uint)kytdkl.bpqynq(4025), kytdko.bpqyoa("䂑䪇䪔卍橤限䆟㖤惮", 61410), kytdko.bpqyoa("ẻ䪇䫏上橤逡䇣㗂倨攣", 61314));
            entries[kytdkl.bpqynq(117)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(197), kytdhj.ribtlj, (uint)kytdkl.bpqynq(4026), kytdko.bpqyoa("各妛凡䃰扫㣯燦", 61624), kytdko.bpqyoa("按妊凹䄨把瘢", 57571));
            entries[kytdkl.bpqynq(161)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(58), kytdhj.ribtji, (uint)kytdkl.bpqynq(4027), kytdko.bpqyoa("横憡勠䂖穂", 62365), kytdko.bpqyoa("架憪勚䁎稊", 63352));
            entries[kytdkl.bpqynq(164)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(57), kytdhj.ribtic, (uint)kytdkl.bpqynq(4028), kytdko.bpqyoa("晳瞹由㘨", 60173), kytdko.bpqyoa("砵瞳伻恾", 60125));
            entries[kytdkl.bpqynq(123)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(61), kytdhj.ribtjo, (uint)kytdkl.bpqynq(4029), kytdko.bpqyoa("晳瞹由㘨", 59835), kytdko.bpqyoa("砵瞳便恿", 62742));
            entries[kytdkl.bpqynq(166)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(302), kytdhj.ribtlk, (uint)kytdkl.bpqynq(4030), kytdko.bpqyoa("壟崸愨悗", 57732), kytdko.bpqyoa("墉崾慈悉", 62007));
            entries[kytdkl.bpqynq(179)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(209), kytdhj.ribtlg, (uint)kytdkl.bpqynq(4031), kytdko.bpqyoa("娓㟓杉囙", 60351), kytdko.bpqyoa("嬌」杏嚍", 59654));
            entries[kytdkl.bpqynq(118)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(289), kytdhj.ribtlv, (uint)kytdkl.bpqynq(4032), kytdko.bpqyoa("蜯㲺㬵惫兂", 62164), kytdko.bpqyoa("蜹㲷㬰惰兙", 60611));
            entries[kytdkl.bpqynq(74)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(81), kytdhj.ribthi, (uint)kytdkl.bpqynq(4033), kytdko.bpqyoa("㶢龈睟鐨糗㏼", 61920), kytdko.bpqyoa("㶆龎睞", 60810));
            entries[kytdkl.bpqynq(183)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(291), kytdhj.ribtmc, (uint)kytdkl.bpqynq(4034), kytdko.bpqyoa("㶇龉皹", 57537), kytdko.bpqyoa("㶫龇盡", 60328));
            entries[kytdkl.bpqynq(108)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(229), kytdhj.ribtkz, (uint)kytdkl.bpqynq(4035), kytdko.bpqyoa("㯌碬硗碯", 63325), kytdko.bpqyoa("㯂碡硇碒", 61872));
            entries[kytdkl.bpqynq(119)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(237), kytdhj.ribtkm, (uint)kytdkl.bpqynq(4036), kytdko.bpqyoa("矾硔硸碶", 61267), kytdko.bpqyoa("矾硔硸碌", 60488));
            entries[kytdkl.bpqynq(186)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(99), kytdhj.ribthc, (uint)kytdkl.bpqynq(4037), kytdko.bpqyoa("㱿䝙昩", 60863), kytdko.bpqyoa("枷䝂旦", 61053));
            entries[kytdkl.bpqynq(182)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(220), kytdhj.ribtkl, (uint)kytdkl.bpqynq(4038), kytdko.bpqyoa("槍砦崥䶟༢ਸ", 62617), kytdko.bpqyoa("槙砭崰䵯࿲਎", 57502));
            entries[kytdkl.bpqynq(58)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(108), kytdhj.ribtje, (uint)kytdkl.bpqynq(4039), kytdko.bpqyoa("橌矄篝稩横", 59265), kytdko.bpqyoa("椄眇䅲樌棊", 63287));
            entries[kytdkl.bpqynq(55)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(243), kytdhj.ribtkk, (uint)kytdkl.bpqynq(4040), kytdko.bpqyoa("泣俸瞼橱䉬宵柿", 60814), kytdko.bpqyoa("泣俸瞼橱䉬宵果柈", 61476));
            entries[kytdkl.bpqynq(334)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(233), kytdhj.ribtlb, (uint)kytdkl.bpqynq(4041), kytdko.bpqyoa("汱习睥橶䇡容柼", 60688), kytdko.bpqyoa("汦仔睘橶䇡容果柼", 61798));
            entries[kytdkl.bpqynq(191)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(59), kytdhj.ribtjn, (uint)kytdkl.bpqynq(4042), kytdko.bpqyoa("簙糈秏", 61207), kytdko.bpqyoa("簙糈秏", 60569));
            entries[kytdkl.bpqynq(200)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(123), kytdhj.ribtiy, (uint)kytdkl.bpqynq(4043), kytdko.bpqyoa("簙糈秏", 61827), kytdko.bpqyoa("簇米秠", 59680));
            entries[kytdkl.bpqynq(59)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(65), kytdhj.ribtjx, (uint)kytdkl.bpqynq(4044), kytdko.bpqyoa("簬糍称", 62852), kytdko.bpqyoa("簬糍称", 61146));
            entries[kytdkl.bpqynq(61)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(60), kytdhj.ribtii, (uint)kytdkl.bpqynq(4045), kytdko.bpqyoa("籽粘抧", 61214), kytdko.bpqyoa("籁粍扻", 58677));
            entries[kytdkl.bpqynq(210)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(72), kytdhj.ribtkh, (uint)kytdkl.bpqynq(4046), kytdko.bpqyoa("粁精拔", 58023), kytdko.bpqyoa("粸精挡", 62752));
            entries[kytdkl.bpqynq(195)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(219), kytdhj.ribtkx, (uint)kytdkl.bpqynq(4047), kytdko.bpqyoa("粁精拿", 58610), kytdko.bpqyoa("粍精摀", 60994));
            entries[kytdkl.bpqynq(212)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(231), kytdhj.ribtlc, (uint)kytdkl.bpqynq(4048), kytdko.bpqyoa("粂簅探", 58100), kytdko.bpqyoa("积秥探", 58218));
            entries[kytdkl.bpqynq(62)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(286), kytdhj.ribtlx, (uint)kytdkl.bpqynq(4049), kytdko.bpqyoa("竩粿析", 63591), kytdko.bpqyoa("竁粟", 59045));
            entries[kytdkl.bpqynq(64)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(183), kytdhj.ribtjd, (uint)kytdkl.bpqynq(4050), kytdko.bpqyoa("穫糶", 62153), kytdko.bpqyoa("竻粸", 63562));
            entries[kytdkl.bpqynq(198)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(305), kytdhj.ribtmb, (uint)kytdkl.bpqynq(4051), kytdko.bpqyoa("竻簓眕", 61029), kytdko.bpqyoa("竛簂眝", 57578));
            entries[kytdkl.bpqynq(206)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(222), kytdhj.ribtkt, (uint)kytdkl.bpqynq(4052), kytdko.bpqyoa("竩簅眨", 63524), kytdko.bpqyoa("竛簂眝", 61748));
            entries[kytdkl.bpqynq(205)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(132), kytdhj.ribthx, (uint)kytdkl.bpqynq(4053), kytdko.bpqyoa("簬糈秏", 60626), kytdko.bpqyoa("簌糞秓", 57807));
            entries[kytdkl.bpqynq(65)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(193), kytdhj.ribtle, (uint)kytdkl.bpqynq(4054), kytdko.bpqyoa("簬糈秏", 57639), kytdko.bpqyoa("簬糈秏", 57578));
            entries[kytdkl.bpqynq(67)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(179), kytdhj.ribtja, (uint)kytdkl.bpqynq(4055), kytdko.bpqyoa("簁糝秘", 60784), kytdko.bpqyoa("簁糝秘", 60784));
            entries[kytdkl.bpqynq(215)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(15), kytdhj.ribthg, (uint)kytdkl.bpqynq(4056), kytdko.bpqyoa("簁糙秤松", 57577), kytdko.bpqyoa("簹糍秘", 59265));
            entries[kytdkl.bpqynq(207)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(53), kytdhj.ribtih, (uint)kytdkl.bpqynq(4057), kytdko.bpqyoa("簗簔秦秳", 62061), kytdko.bpqyoa("簗簔秦秳", 62516));
            entries[kytdkl.bpqynq(199)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(36), kytdhj.ribtia, (uint)kytdkl.bpqynq(4058), kytdko.bpqyoa("籗糥私", 62961), kytdko.bpqyoa("粴糈秏", 60852));
            entries[kytdkl.bpqynq(68)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(68), kytdhj.ribtkc, (uint)kytdkl.bpqynq(4059), kytdko.bpqyoa("粺簔秢", 57849), kytdko.bpqyoa("粎簟秒", 62532));
            entries[kytdkl.bpqynq(38)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(199), kytdhj.ribtkb, (uint)kytdkl.bpqynq(4060), kytdko.bpqyoa("粝簒秗", 60137), kytdko.bpqyoa("氻簖秙", 62367));
            entries[kytdkl.bpqynq(69)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(69), kytdhj.ribtke, (uint)kytdkl.bpqynq(4061), kytdko.bpqyoa("氻簇秇", 58026), kytdko.bpqyoa("氻簁秧", 63687));
            entries[kytdkl.bpqynq(70)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(185), kytdhj.ribtlq, (uint)kytdkl.bpqynq(4062), kytdko.bpqyoa("粡簓移", 62203), kytdko.bpqyoa("粴簑机", 61607));
            entries[kytdkl.bpqynq(71)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(151), kytdhj.ribtie, (uint)kytdkl.bpqynq(4063), kytdko.bpqyoa("氻簇秇", 58473), kytdko.bpqyoa("系簗播", 62413));
            entries[kytdkl.bpqynq(72)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(56), kytdhj.ribtki, (uint)kytdkl.bpqynq(4064), kytdko.bpqyoa("氻簝秝", 57857), kytdko.bpqyoa("氻簭秩", 61804));
            entries[kytdkl.bpqynq(56)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(216), kytdhj.ribtkn, (uint)kytdkl.bpqynq(4065), kytdko.bpqyoa("氻簥秩", 62903), kytdko.bpqyoa("氻簁秧", 63325));
            entries[kytdkl.bpqynq(217)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(131), kytdhj.ribthr, (uint)kytdkl.bpqynq(4066), kytdko.bpqyoa("氻簕秳", 63675), kytdko.bpqyoa("系簅水", 61660));
            entries[kytdkl.bpqynq(243)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(191), kytdhj.ribtjl, (uint)kytdkl.bpqynq(4067), kytdko.bpqyoa("粜簁水", 63311), kytdko.bpqyoa("水簀吹", 59162));
            entries[kytdkl.bpqynq(220)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(207), kytdhj.ribtka, (uint)kytdkl.bpqynq(4068), kytdko.bpqyoa("粂簅探", 62255), kytdko.bpqyoa("积秥探", 58965));
            entries[kytdkl.bpqynq(237)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(98), kytdhj.ribthf, (uint)kytdkl.bpqynq(4069), kytdko.bpqyoa("粂簅探", 60837), kytdko.bpqyoa("秊簅探", 58355));
            entries[kytdkl.bpqynq(216)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(234), kytdhj.ribtlh, (uint)kytdkl.bpqynq(4070), kytdko.bpqyoa("粝簒秗", 59920), kytdko.bpqyoa("氻簀吹", 60627));
            entries[kytdkl.bpqynq(34)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(77), kytdhj.ribtlu, (uint)kytdkl.bpqynq(4071), kytdko.bpqyoa("氬簟吹", 59929), kytdko.bpqyoa("粜簁水", 58992));
            entries[kytdkl.bpqynq(247)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(1396), kytdhj.ribthn, (uint)kytdkl.bpqynq(4072), kytdko.bpqyoa("粂簅探", 59579), kytdko.bpqyoa("水簐吹", 61890));
            entries[kytdkl.bpqynq(239)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(156), kytdhj.ribtil, (uint)kytdkl.bpqynq(4073), kytdko.bpqyoa("氬簟吹", 61632), kytdko.bpqyoa("粥簝秂", 62965));
            entries[kytdkl.bpqynq(218)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(155), kytdhj.ribtij, (uint)kytdkl.bpqynq(4074), kytdko.bpqyoa("粥簝秂", 62925), kytdko.bpqyoa("簭糈秏", 59818));
            entries[kytdkl.bpqynq(50)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(195), kytdhj.ribtjq, (uint)kytdkl.bpqynq(4075), kytdko.bpqyoa("簭糈秏", 60623), kytdko.bpqyoa("粍簝秂", 59226));
            entries[kytdkl.bpqynq(222)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(262), kytdhj.ribtlp, (uint)kytdkl.bpqynq(4076), kytdko.bpqyoa("粥簝秂", 59381), kytdko.bpqyoa("簭糈秏", 62463));
            entries[kytdkl.bpqynq(241)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(182), kytdhj.ribtjh, (uint)kytdkl.bpqynq(4077), kytdko.bpqyoa("粥簝秂", 58929), kytdko.bpqyoa("簯糈秏", 58040));
            entries[kytdkl.bpqynq(246)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(41), kytdhj.ribthq, (uint)kytdkl.bpqynq(4078), kytdko.bpqyoa("粍簝秂", 58126), kytdko.bpqyoa("簭糈秏", 63352));
            entries[kytdkl.bpqynq(244)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(232), kytdhj.ribtld, (uint)kytdkl.bpqynq(4079), kytdko.bpqyoa("粉簩秴", 62823), kytdko.bpqyoa("粝簓秉", 57989));
            entries[kytdkl.bpqynq(219)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(55), kytdhj.ribtjj, (uint)kytdkl.bpqynq(4080), kytdko.bpqyoa("粜簁水", 61864), kytdko.bpqyoa("水簀吹", 58645));
            entries[kytdkl.bpqynq(221)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(3), kytdhj.ribtgw, (uint)kytdkl.bpqynq(4081), kytdko.bpqyoa("秸粝簒", 61979), kytdko.bpqyoa("秸粝簒", 58720));
            entries[kytdkl.bpqynq(229)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(10), kytdhj.ribtha, (uint)kytdkl.bpqynq(4082), kytdko.bpqyoa("粝簒秗", 57689), kytdko.bpqyoa("俣簭糈", 62463));
            entries[kytdkl.bpqynq(251)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(217), kytdhj.ribtkj, (uint)kytdkl.bpqynq(4083), kytdko.bpqyoa("俣簭糈", 60755), kytdko.bpqyoa("俣簭糈", 58727));
            entries[kytdkl.bpqynq(233)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(164), kytdhj.ribtix, (uint)kytdkl.bpqynq(4084), kytdko.bpqyoa("粝簒秗", 57882), kytdko.bpqyoa("俍簅探", 62985));
            entries[kytdkl.bpqynq(231)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(20), kytdhj.ribtgz, (uint)kytdkl.bpqynq(4085), kytdko.bpqyoa("俍簅探", 57656), kytdko.bpqyoa("秊簅探", 60317));
            entries[kytdkl.bpqynq(232)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(11), kytdhj.ribtma, (uint)kytdkl.bpqynq(4086), kytdko.bpqyoa("俣簭糈", 60109), kytdko.bpqyoa("俣簭糈", 61418));
            entries[kytdkl.bpqynq(193)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(71), kytdhj.ribtkg, (uint)kytdkl.bpqynq(4087), kytdko.bpqyoa("俣簭糈", 62273), kytdko.bpqyoa("俹簟探", 58898));
            entries[kytdkl.bpqynq(192)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(52), kytdhj.ribtig, (uint)kytdkl.bpqynq(4088), kytdko.bpqyoa("簛糈秏", 62641), kytdko.bpqyoa("簛糈秏", 59696));
            entries[kytdkl.bpqynq(209)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(215), kytdhj.ribtjz, (uint)kytdkl.bpqynq(4089), kytdko.bpqyoa("俋簝秈", 57908), kytdko.bpqyoa("俣簭糈", 61189));
            entries[kytdkl.bpqynq(234)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(210), kytdhj.ribtjp, (uint)kytdkl.bpqynq(4090), kytdko.bpqyoa("氽簞吹", 63616), kytdko.bpqyoa("簭糈秏", 62698));
            entries[kytdkl.bpqynq(327)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(133), kytdhj.ribths, (uint)kytdkl.bpqynq(4091), kytdko.bpqyoa("簙糍水", 61158), kytdko.bpqyoa("簭糈秏", 60256));
            entries[kytdkl.bpqynq(197)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(264), kytdhj.ribtlw, (uint)kytdkl.bpqynq(4092), kytdko.bpqyoa("簗糏水", 61927), kytdko.bpqyoa("簭糈秏", 60085));
            entries[kytdkl.bpqynq(302)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(78), kytdhj.ribthj, (uint)kytdkl.bpqynq(4093), kytdko.bpqyoa("俌簝水", 61276), kytdko.bpqyoa("俣簭糈", 59251));
            entries[kytdkl.bpqynq(196)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(38), kytdhj.ribtkd, (uint)kytdkl.bpqynq(4094), kytdko.bpqyoa("俌簝水", 63431), kytdko.bpqyoa("水簐吹", 58562));
            // This row passes kytdkl.bpqynq(3982) as its value, the same call used by an earlier
            // row. Any mapping from a value back to a row must allow more than one row per value.
            entries[kytdkl.bpqynq(180)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(100), kytdhj.ribtid, (uint)kytdkl.bpqynq(3982), kytdko.bpqyoa("俢簅探", 59680), kytdko.bpqyoa("氻簭秩", 62375));
            entries[kytdkl.bpqynq(181)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(200), kytdhj.ribtjm, (uint)kytdkl.bpqynq(4095), kytdko.bpqyoa("氵簭秔", 58341), kytdko.bpqyoa("泿簟米", 61100));
            entries[kytdkl.bpqynq(261)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(246), kytdhj.ribtkv, (uint)kytdkl.bpqynq(4096), kytdko.bpqyoa("泿簟米", 60491), kytdko.bpqyoa("氵簭秔", 60225));
            entries[kytdkl.bpqynq(262)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(70), kytdhj.ribtkf, (uint)kytdkl.bpqynq(4097), kytdko.bpqyoa("氪簗秦", 62278), kytdko.bpqyoa("俋簝秈", 60043));
            entries[kytdkl.bpqynq(185)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(73), kytdhj.ribtlt, (uint)kytdkl.bpqynq(4098), kytdko.bpqyoa("氦簋秖", 59013), kytdko.bpqyoa("氺簝秏", 62972));
            entries[kytdkl.bpqynq(184)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(198), kytdhj.ribtju, (uint)kytdkl.bpqynq(2849), kytdko.bpqyoa("氽簕秳", 62198), kytdko.bpqyoa("氽簕秳", 62586));
            entries[kytdkl.bpqynq(202)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(206), kytdhj.ribtjv, (uint)kytdkl.bpqynq(4099), kytdko.bpqyoa("氻簛秛", 57992), kytdko.bpqyoa("氻簂秙", 62709));
            entries[kytdkl.bpqynq(73)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(196), kytdhj.ribtll, (uint)kytdkl.bpqynq(4100), kytdko.bpqyoa("氽簏秙", 59887), kytdko.bpqyoa("俣簭糈", 63616));
            entries[kytdkl.bpqynq(77)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(120), kytdhj.ribtio, (uint)kytdkl.bpqynq(4101), kytdko.bpqyoa("俍簝水", 60539), kytdko.bpqyoa("氻簛秛", 57899));
            // This row and the next both pass kytdkl.bpqynq(4102) as their value while having
            // different codes, so the value alone does not single out one of them.
            entries[kytdkl.bpqynq(289)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(117), kytdhj.ribtiv, (uint)kytdkl.bpqynq(4102), kytdko.bpqyoa("粍簛秛", 61649), kytdko.bpqyoa("氻簭秩", 62392));
            entries[kytdkl.bpqynq(264)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(119), kytdhj.ribtjf, (uint)kytdkl.bpqynq(4102), kytdko.bpqyoa("粀簁水", 63560), kytdko.bpqyoa("簭簟秢", 62893));
            entries[kytdkl.bpqynq(286)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(40), kytdhj.ribthv, (uint)kytdkl.bpqynq(4103), kytdko.bpqyoa("粍簓秥", 60829), kytdko.bpqyoa("簭簟秢", 63046));
            entries[kytdkl.bpqynq(263)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(239), kytdhj.ribtkq, (uint)kytdkl.bpqynq(4104), kytdko.bpqyoa("簭簟秢", 62840), kytdko.bpqyoa("簭糈秏", 61860));
            entries[kytdkl.bpqynq(287)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(125), kytdhj.ribthy, (uint)kytdkl.bpqynq(4105), kytdko.bpqyoa("俌簝水", 58449), kytdko.bpqyoa("氻簭秩", 59914));
            entries[kytdkl.bpqynq(11)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(247), kytdhj.ribtkp, (uint)kytdkl.bpqynq(4106), kytdko.bpqyoa("粝簒秗", 57646), kytdko.bpqyoa("俍簅探", 57882));
            entries[kytdkl.bpqynq(305)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(130), kytdhj.ribthw, (uint)kytdkl.bpqynq(4107), kytdko.bpqyoa("俍簅探", 59507), kytdko.bpqyoa("簭簟秢", 62474));
            entries[kytdkl.bpqynq(291)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(364), kytdhj.ribtmg, (uint)kytdkl.bpqynq(4108), kytdko.bpqyoa("俍簞水", 58007), kytdko.bpqyoa("俣簭糈", 62709));
            entries[kytdkl.bpqynq(292)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(157), kytdhj.ribthk, (uint)kytdkl.bpqynq(4109), kytdko.bpqyoa("俣簭糈", 58865), kytdko.bpqyoa("俣簎米", 61100));
            entries[kytdkl.bpqynq(312)] = new kytdhi.kgxcuv((kytdgg)kytdkl.bpqynq(161), kytdhj.ribtiw, (uint)kytdkl.bpqynq(4110), kytdko.bpqyoa("俣簛水", 60418), kytdko.bpqyoa("俏簖秄", 61442));
            // The array is filled completely before it is stored in the field, so uontlt refers to
            // the finished table from the moment it is set. This class writes the field only here.
            kytdhi.uontlt = entries;
        }

        /// <summary>
        /// The single shared table read by FindEntry and qrldme. It is internal and not readonly,
        /// so replacing it from elsewhere in the assembly changes the results of every lookup.
        /// Writing a field of an element in place, as in uontlt[i].honysp, changes the stored row
        /// because the elements are structs held in the array.
        /// </summary>
        internal static kytdhi.kgxcuv[] uontlt;

        /// <summary>
        /// Set only by the constructors. qrldmf reads it to choose between a row's two strings, so
        /// it decides the language of every name this instance returns.
        /// </summary>
        private readonly CultureInfo culture;

        /// <summary>
        /// A plain mutable struct holding one table row. Copies made by assignment or returned from
        /// FindEntry are independent of the array element they came from.
        /// </summary>
        internal struct kgxcuv
        {
            /// <summary>
            /// Assigns the five arguments directly without validation, so null names or any code or
            /// value are stored as given.
            /// </summary>
            public kgxcuv(kytdgg code, kytdhh info, uint value, string name, string localizedName)
            {
                honysm = code;
                honysn = info;
                honyso = value;
                honysp = name;
                honysq = localizedName;
            }

            /// <summary>
            /// Third constructor argument. No method in this class reads it; its values are not
            /// unique across rows.
            /// </summary>
            public uint honyso;

            /// <summary>
            /// First constructor argument and the key that FindEntry matches, as well as the value
            /// qrldme copies out.
            /// </summary>
            public kytdgg honysm;

            /// <summary>
            /// Second constructor argument, taken from a kytdhj field for every row built in the
            /// static constructor.
            /// </summary>
            public kytdhh honysn;

            /// <summary>
            /// Fourth constructor argument, returned by qrldmf for every culture whose language
            /// does not match the fixed comparison string.
            /// </summary>
            public string honysp;

            /// <summary>
            /// Fifth constructor argument, returned by qrldmf only when the instance culture's
            /// two-letter language name equals the fixed comparison string.
            /// </summary>
            public string honysq;
        }
    }
}
