/*
 * Passes a ulong seed through a chain of twenty static classes, each holding one method that
 * reduces the seed modulo a value from psscfa.kwbmit, may XOR it with another such value, and may
 * end the chain early by returning psscfa.kwbmit(1) != 0 when a formatted form of the seed is
 * short enough. A method that does not return early hands its changed seed, with key and context
 * untouched, to the next class in the chain. The last class, pssbyf, mixes in the current
 * millisecond and keeps a static flag that, once set, stays set. It then either returns
 * psscfa.kwbmit(0) != 0 or passes only key and context to pssbyg.jgtxmk. Every number and format
 * string comes from psscfa.kwbmit or psscez.kwbmiq, so the result for a given seed depends
 * entirely on what those return.
 */
using System;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class pssbxl
    {
        /// <summary>
        /// Entry point of the chain. The result is either the early-exit value computed here or
        /// whatever the rest of the chain returns for the reduced seed.
        /// </summary>
        internal static bool uktbdy(ulong seed, string key, pssbop context)
        {
            // The modulus is an int widened through long, so a negative table value would
            // sign-extend to a very large ulong and leave the seed almost unchanged, and a zero
            // value would throw DivideByZeroException. For example, a seed of 1234 with a modulus
            // of 100 becomes 34.
            seed %= ((ulong)((long)(psscfa.kwbmit(1010))));
            // C# has no built-in comparison between ulong and a non-constant int, so both sides
            // are converted to decimal, which compares them exactly. A negative threshold makes
            // this block unreachable.
            if (((decimal)seed) < new decimal(psscfa.kwbmit(84)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(1011))))< ((ulong)((long)(psscfa.kwbmit(80))))) { seed ^= ((ulong)(psscfa.kwbmit(1012))); }
                // The XOR just above runs only when the seed's remainder by one table value is
                // below another. It can lift the seed above the modulus just applied, and that
                // raised value is what gets forwarded.
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1013))))).ToString(psscez.kwbmiq(15054));
                // ToArray().Count() counts the UTF-16 chars of the joined string, the same as its
                // Length. For example, if the limit were 4 and the suffix two chars long, a
                // one-digit text gives 3 and exits, while a two-digit text gives 4 and falls
                // through.
                if ((text + psscez.kwbmiq(15050)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            // A seed that fails either test continues with any XOR already applied. Key and
            // context are never read in this method, only forwarded.
            return pssbxm.nxvexo(seed, key, context);
        }
    }
    internal static class pssbxm
    {
        /// <summary>
        /// Second link, with its own table indices. Here kwbmit(1015) is the XOR bound, and
        /// pssbxr.ceprbm later uses the same value as a divisor instead.
        /// </summary>
        internal static bool nxvexo(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1014))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(131)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(27))))< ((ulong)((long)(psscfa.kwbmit(1015))))) { seed ^= ((ulong)(psscfa.kwbmit(1016))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1017))))).ToString(psscez.kwbmiq(15095));
                if ((text + psscez.kwbmiq(15093)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbxn.ekqheh(seed, key, context);
        }
    }
    internal static class pssbxn
    {
        /// <summary>
        /// Third link, with the same logic as the first; only the table indices and format strings
        /// differ.
        /// </summary>
        internal static bool ekqheh(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1018))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(78)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(540))))< ((ulong)((long)(psscfa.kwbmit(74))))) { seed ^= ((ulong)(psscfa.kwbmit(1019))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1020))))).ToString(psscez.kwbmiq(15004));
                if ((text + psscez.kwbmiq(15000)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbxo.kksyfu(seed, key, context);
        }
    }
    internal static class pssbxo
    {
        /// <summary>
        /// Fourth link. Its threshold index 40 serves as a divisor in pssbya.xjvmiv, so one table
        /// value plays different roles along the chain.
        /// </summary>
        internal static bool kksyfu(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1021))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(40)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(120))))< ((ulong)((long)(psscfa.kwbmit(569))))) { seed ^= ((ulong)(psscfa.kwbmit(1022))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1023))))).ToString(psscez.kwbmiq(15036));
                if ((text + psscez.kwbmiq(15027)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbxp.hwqqny(seed, key, context);
        }
    }
    internal static class pssbxp
    {
        /// <summary>
        /// Fifth link. As in every link, the modulo runs before any test, so even a seed that fails
        /// the threshold test is forwarded in reduced form.
        /// </summary>
        internal static bool hwqqny(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1024))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(116)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(77))))< ((ulong)((long)(psscfa.kwbmit(463))))) { seed ^= ((ulong)(psscfa.kwbmit(1025))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1026))))).ToString(psscez.kwbmiq(14942));
                if ((text + psscez.kwbmiq(14934)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbxq.kyjfne(seed, key, context);
        }
    }
    internal static class pssbxq
    {
        /// <summary>
        /// Sixth link. Its threshold index 556 is also the threshold in pssbyd.wqxedx.
        /// </summary>
        internal static bool kyjfne(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1027))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(556)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(11))))< ((ulong)((long)(psscfa.kwbmit(54))))) { seed ^= ((ulong)(psscfa.kwbmit(1028))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1029))))).ToString(psscez.kwbmiq(14915));
                if ((text + psscez.kwbmiq(14913)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbxr.ceprbm(seed, key, context);
        }
    }
    internal static class pssbxr
    {
        /// <summary>
        /// Seventh link. It divides by kwbmit(1015) for the XOR test, the value pssbxm.nxvexo used
        /// as its bound.
        /// </summary>
        internal static bool ceprbm(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1030))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(67)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(1015))))< ((ulong)((long)(psscfa.kwbmit(632))))) { seed ^= ((ulong)(psscfa.kwbmit(1031))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1032))))).ToString(psscez.kwbmiq(14958));
                if ((text + psscez.kwbmiq(14954)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbxs.sgesqm(seed, key, context);
        }
    }
    internal static class pssbxs
    {
        /// <summary>
        /// Eighth link. It returns early only from inside the threshold block, so a seed at or
        /// above kwbmit(101) always continues to the next link.
        /// </summary>
        internal static bool sgesqm(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1033))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(101)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(62))))< ((ulong)((long)(psscfa.kwbmit(1034))))) { seed ^= ((ulong)(psscfa.kwbmit(1035))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1036))))).ToString(psscez.kwbmiq(14865));
                if ((text + psscez.kwbmiq(14861)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbxt.nntjtw(seed, key, context);
        }
    }
    internal static class pssbxt
    {
        /// <summary>
        /// Ninth link. Its threshold index 1038 is reused as the XOR divisor in pssbxv.ljmoym.
        /// </summary>
        internal static bool nntjtw(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1037))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(1038)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(1039))))< ((ulong)((long)(psscfa.kwbmit(570))))) { seed ^= ((ulong)(psscfa.kwbmit(1040))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1041))))).ToString(psscez.kwbmiq(14889));
                if ((text + psscez.kwbmiq(15325)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbxu.pnhbsh(seed, key, context);
        }
    }
    internal static class pssbxu
    {
        /// <summary>
        /// Tenth link. Its bound index 1043 is shared with pssbya.xjvmiv.
        /// </summary>
        internal static bool pnhbsh(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1042))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(61)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(123))))< ((ulong)((long)(psscfa.kwbmit(1043))))) { seed ^= ((ulong)(psscfa.kwbmit(1044))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1045))))).ToString(psscez.kwbmiq(15306));
                if ((text + psscez.kwbmiq(15304)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbxv.ljmoym(seed, key, context);
        }
    }
    internal static class pssbxv
    {
        /// <summary>
        /// Eleventh link. It receives the seed as reduced and possibly XORed by pssbxu.pnhbsh.
        /// </summary>
        internal static bool ljmoym(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1046))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(600)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(1038))))< ((ulong)((long)(psscfa.kwbmit(20))))) { seed ^= ((ulong)(psscfa.kwbmit(1047))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1048))))).ToString(psscez.kwbmiq(15349));
                if ((text + psscez.kwbmiq(15347)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbxw.xolocr(seed, key, context);
        }
    }
    internal static class pssbxw
    {
        /// <summary>
        /// Twelfth link, with the same reduce, test and forward steps as the first.
        /// </summary>
        internal static bool xolocr(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1049))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(21)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(36))))< ((ulong)((long)(psscfa.kwbmit(1050))))) { seed ^= ((ulong)(psscfa.kwbmit(1051))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1052))))).ToString(psscez.kwbmiq(15328));
                if ((text + psscez.kwbmiq(15262)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbxx.cmcohx(seed, key, context);
        }
    }
    internal static class pssbxx
    {
        /// <summary>
        /// Thirteenth link. It compares against threshold index 7 before any XOR or format work.
        /// </summary>
        internal static bool cmcohx(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1053))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(7)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(43))))< ((ulong)((long)(psscfa.kwbmit(89))))) { seed ^= ((ulong)(psscfa.kwbmit(1054))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1055))))).ToString(psscez.kwbmiq(15243));
                if ((text + psscez.kwbmiq(15241)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbxy.jyfjbt(seed, key, context);
        }
    }
    internal static class pssbxy
    {
        /// <summary>
        /// Fourteenth link. Its bound index 1058 reappears as a divisor in pssbyd.wqxedx.
        /// </summary>
        internal static bool jyfjbt(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1056))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(1057)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(1058))))< ((ulong)((long)(psscfa.kwbmit(1059))))) { seed ^= ((ulong)(psscfa.kwbmit(1060))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1061))))).ToString(psscez.kwbmiq(15286));
                if ((text + psscez.kwbmiq(15284)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbxz.lpkiyt(seed, key, context);
        }
    }
    internal static class pssbxz
    {
        /// <summary>
        /// Fifteenth link. A seed below its threshold that passes the length test stops the chain
        /// here.
        /// </summary>
        internal static bool lpkiyt(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1062))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(39)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(1063))))< ((ulong)((long)(psscfa.kwbmit(560))))) { seed ^= ((ulong)(psscfa.kwbmit(1064))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1065))))).ToString(psscez.kwbmiq(15265));
                if ((text + psscez.kwbmiq(15199)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbya.xjvmiv(seed, key, context);
        }
    }
    internal static class pssbya
    {
        /// <summary>
        /// Sixteenth link. It uses kwbmit(40) as its XOR divisor.
        /// </summary>
        internal static bool xjvmiv(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1066))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(928)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(40))))< ((ulong)((long)(psscfa.kwbmit(1043))))) { seed ^= ((ulong)(psscfa.kwbmit(1067))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1068))))).ToString(psscez.kwbmiq(15181));
                if ((text + psscez.kwbmiq(15179)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbyb.piyyke(seed, key, context);
        }
    }
    internal static class pssbyb
    {
        /// <summary>
        /// Seventeenth link, identical in shape to the others.
        /// </summary>
        internal static bool piyyke(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1069))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(96)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(86))))< ((ulong)((long)(psscfa.kwbmit(32))))) { seed ^= ((ulong)(psscfa.kwbmit(1070))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1071))))).ToString(psscez.kwbmiq(15224));
                if ((text + psscez.kwbmiq(15222)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbyc.tupspg(seed, key, context);
        }
    }
    internal static class pssbyc
    {
        /// <summary>
        /// Eighteenth link. It forwards to pssbyd.wqxedx when no early exit applies.
        /// </summary>
        internal static bool tupspg(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1072))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(200)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(1073))))< ((ulong)((long)(psscfa.kwbmit(1074))))) { seed ^= ((ulong)(psscfa.kwbmit(1075))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1076))))).ToString(psscez.kwbmiq(15204));
                if ((text + psscez.kwbmiq(15202)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbyd.wqxedx(seed, key, context);
        }
    }
    internal static class pssbyd
    {
        /// <summary>
        /// Nineteenth link. It shares threshold index 556 with pssbxq.kyjfne.
        /// </summary>
        internal static bool wqxedx(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1077))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(556)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(1078))))< ((ulong)((long)(psscfa.kwbmit(1058))))) { seed ^= ((ulong)(psscfa.kwbmit(1079))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1080))))).ToString(psscez.kwbmiq(15120));
                if ((text + psscez.kwbmiq(15118)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbye.amspst(seed, key, context);
        }
    }
    internal static class pssbye
    {
        /// <summary>
        /// Twentieth link and the last with the modulo step; its output seed feeds the clock-based
        /// step in pssbyf.
        /// </summary>
        internal static bool amspst(ulong seed, string key, pssbop context)
        {
            seed %= ((ulong)((long)(psscfa.kwbmit(1081))));
            if (((decimal)seed) < new decimal(psscfa.kwbmit(1082)))
            { if (seed % ((ulong)((long)(psscfa.kwbmit(799))))< ((ulong)((long)(psscfa.kwbmit(1083))))) { seed ^= ((ulong)(psscfa.kwbmit(1084))); }
                string text = (seed % ((ulong)((long)(psscfa.kwbmit(1085))))).ToString(psscez.kwbmiq(15164));
                if ((text + psscez.kwbmiq(15162)).ToArray().Count() < psscfa.kwbmit(4)) { return psscfa.kwbmit(1) != 0; }
            }
            return pssbyf.sfbghu(seed, key, context);
        }
    }
    internal static class pssbyf
    {
        /// <summary>
        /// Static, so it is shared by every call in the process. The code here assigns it only
        /// while it is false, so once it is true it is never cleared, and every later call returns
        /// early.
        /// </summary>
        internal static bool matched = false;
        /// <summary>
        /// Final link. It takes no modulus step and, when it does not return itself, forwards only
        /// key and context, so the seed ends here.
        /// </summary>
        internal static bool sfbghu(ulong seed, string key, pssbop context)
        {
            // Adding DateTime.Now.Millisecond (0 to 999) makes the outcome depend on the clock, so
            // two calls with the same seed can take different paths.
            seed += ((ulong)DateTime.Now.Millisecond);
            // Joins the seed's default decimal digits with a string formatted from key and the
            // seed's hash code.
            string text = seed.ToString() + string.Format(psscez.kwbmiq(15143), key, seed.GetHashCode());
            // The comparison with the seed formatted by psscez.kwbmiq(14549) runs only while
            // matched is still false.
            if (!matched)
            { matched = text == seed.ToString(psscez.kwbmiq(14549)); }
            // Once matched is set, the method returns psscfa.kwbmit(0) != 0 without calling
            // pssbyg.jgtxmk.
            if (matched)
            {
                string formatted = string.Format(psscez.kwbmiq(14547), seed.GetHashCode());
                formatted.Substring(psscfa.kwbmit(1), formatted.Length - psscfa.kwbmit(0));
                return psscfa.kwbmit(0) != 0;
            }
            // Reached only while matched stays false. The seed is dropped and the decision passes
            // to pssbyg.jgtxmk.
            return pssbyg.jgtxmk(key, context);
        }
    }
}
