/*
 * Holds three static helpers that check a context or key against stored tables and coordinate
 * components started from a key. cntiaz normalizes context.vxmbmq and looks it up in three static
 * dictionaries. cntiba hashes a key and searches a JSON list read from an embedded resource.
 * cntibb keeps three lazily computed switches and builds a cntibt once from a key through acbsas.
 * It then forwards calls to one permanent cntibc and to a cntibe that is created and torn down
 * under a lock.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// The three dictionaries have no initializer here. ajehmy and ajehmz must be assigned through
    /// their public setters before olpfvn reads them.
    /// </summary>
    internal static class cntiaz
    {
        private static Dictionary<string, int[]> codesByKey;
        private static Dictionary<string, string> textByKey;
        private static Dictionary<string, bool> flagsByKey;
        public static Dictionary<string, int[]> ajehmy
        {
            get { return codesByKey; }
            set { codesByKey = value; }
        }
        public static Dictionary<string, string> ajehmz
        {
            get { return textByKey; }
            set { textByKey = value; }
        }
        private static Dictionary<string, bool> FlagLookup
        {
            get { return flagsByKey; }
            set { flagsByKey = value; }
        }

        /// <summary>
        /// The key is looked up in ajehmy first and ajehmz second, so a key missing from both gets
        /// the ajehmy message. The method returns false with a null message only when the key is
        /// present in both dictionaries. context.vxmbmq must be non-null, since ToUpperInvariant is
        /// called on it directly.
        /// </summary>
        public static bool olpfvn(cnthrf context, out string message)
        {
            // Normalization upper-cases, trims and then strips every occurrence of a fixed
            // substring. For example, " abc " becomes "ABC" before lookup, so dictionary keys must
            // be stored upper-case and without surrounding spaces.
            string key = context.vxmbmq.ToUpperInvariant().Trim().Replace(
                $"{((char)6)}{((char)1)}{((char)4)}{((char)6)}{((char)2)}{((char)8)}{((char)8)}{((char)8)}{((char)3)}{((char)3)}{((char)1)}",
                $"");

            if (!ajehmy.ContainsKey(key))
            {
                IronSoftware.Logger.Log(
                    $"{((char)6)}{((char)1)}{((char)4)}{((char)6)}{((char)3)}{((char)6)}{((char)8)}{((char)5)}{((char)6)}", ConsoleColor.Yellow);
                string text =
                    $"{((char)6)}{((char)1)}{((char)4)}{((char)6)}{((char)3)}{((char)8)}{((char)6)}{((char)4)}{((char)9)}{((char)9)}{((char)3)}{((char)5)}{((char)6)}{((char)4)}{((char)6)}{((char)8)}{((char)9)}{((char)9)}{((char)9)}{((char)5)}{((char)0)}{((char)5)}{((char)3)}{((char)5)}{((char)6)}{((char)5)}{((char)4)}{((char)9)}{((char)3)}{((char)5)}{((char)6)}{((char)4)}{((char)5)}{((char)5)}{((char)2)}{((char)4)}{((char)6)}{((char)7)}{((char)2)}{((char)3)}{((char)9)}{((char)5)}{((char)7)}{((char)6)}";
                // cntibn.yaldem builds the returned message from the context and a fixed text.
                // Returning true tells the caller a message applies.
                message = cntibn.yaldem(context, text);
                return true;
            }

            if (!ajehmz.ContainsKey(key))
            {
                string text =
                    $"{((char)6)}{((char)1)}{((char)4)}{((char)6)}{((char)3)}{((char)8)}{((char)6)}{((char)4)}{((char)9)}{((char)9)}{((char)3)}{((char)5)}{((char)6)}{((char)4)}{((char)6)}{((char)8)}{((char)9)}{((char)9)}{((char)9)}{((char)5)}{((char)1)}{((char)8)}{((char)1)}{((char)7)}{((char)5)}{((char)2)}{((char)1)}{((char)9)}{((char)5)}{((char)6)}{((char)4)}{((char)1)}{((char)5)}{((char)7)}{((char)3)}{((char)6)}{((char)3)}{((char)8)}{((char)1)}{((char)9)}{((char)9)}{((char)4)}{((char)3)}{((char)7)}{((char)2)}{((char)7)}{((char)8)}{((char)7)}{((char)3)}{((char)6)}{((char)3)}{((char)5)}{((char)9)}{((char)9)}{((char)4)}{((char)6)}{((char)9)}{((char)7)}{((char)1)}{((char)1)}{((char)6)}{((char)1)}{((char)7)}{((char)7)}{((char)2)}{((char)9)}{((char)7)}{((char)6)}";
                message = cntibn.yaldem(context, text);
                // Unlike the first branch, which logs a fixed text, this branch logs the formatted
                // message itself.
                IronSoftware.Logger.Log(message, ConsoleColor.Yellow);
                return true;
            }

            message = null;
            return false;
        }

        /// <summary>
        /// The cntibt is built from key and context before the condition is tested. It is therefore
        /// constructed even when olpfvp returns false. The message embeds context.vxmbmq between
        /// two fixed segments.
        /// </summary>
        public static bool olpfvo(string key, cnthrf context, out string message)
        {
            cntibt license = new cntibt(key, context);
            // Because && short-circuits, olpfvp runs first and the three cntibt flags are read
            // only when it returns true. All three flags must be false for the method to return
            // true.
            if (olpfvp(context) &&
                !license.dpblze &&
                !license.dpblzb &&
                !license.dpblzh)
            {
                string text =
                    $"{((char)6)}{((char)1)}{((char)4)}{((char)6)}{((char)3)}{((char)3)}{((char)6)}{((char)2)}{((char)9)}{((char)9)}{((char)1)}{((char)1)}{((char)5)}{((char)1)}{((char)5)}{((char)3)}{((char)7)}{((char)9)}{((char)6)}{((char)1)}{((char)2)}{((char)9)}{((char)5)}{((char)9)}{((char)4)}{((char)3)}{((char)2)}{((char)5)}{((char)3)}{((char)5)}{((char)2)}{((char)5)}{((char)8)}{((char)8)}{((char)4)}{((char)6)}{((char)1)}{((char)4)}{((char)7)}{((char)8)}{((char)3)}{((char)5)}{((char)1)}{((char)6)}{((char)3)}{((char)9)}{((char)6)}{((char)5)}{((char)1)}{((char)9)}{((char)9)}{((char)7)}{((char)0)}{((char)3)}{((char)8)}{((char)8)}{((char)6)}{((char)2)}{((char)2)}{((char)9)}{((char)5)}{((char)7)}{((char)4)}{((char)0)}{((char)7)}{((char)7)}{((char)5)}{((char)5)}{((char)4)}{((char)4)}{((char)5)}{((char)3)}{((char)4)}{((char)5)}{((char)7)}{((char)2)}{((char)7)}{context.vxmbmq}" +
                    $"{((char)6)}{((char)1)}{((char)7)}{((char)8)}{((char)7)}{((char)7)}{((char)9)}{((char)6)}{((char)8)}{((char)2)}{((char)7)}{((char)1)}{((char)4)}{((char)7)}{((char)8)}{((char)5)}{((char)9)}{((char)2)}{((char)9)}{((char)2)}{((char)1)}{((char)1)}{((char)5)}{((char)9)}{((char)2)}{((char)8)}{((char)1)}{((char)7)}{((char)8)}{((char)8)}{((char)7)}{((char)7)}{((char)1)}{((char)2)}{((char)7)}{((char)1)}{((char)3)}{((char)2)}{((char)3)}{((char)3)}{((char)4)}{((char)1)}{((char)4)}{((char)1)}{((char)9)}{((char)3)}{((char)2)}{((char)9)}{((char)6)}{((char)4)}{((char)3)}{((char)5)}{((char)2)}{((char)3)}{((char)1)}{((char)4)}{((char)1)}{((char)8)}{((char)8)}{((char)3)}{((char)5)}{((char)5)}{((char)9)}{((char)2)}{((char)5)}";
                message = cntibn.yaldem(context, text);
                return true;
            }

            message = null;
            return false;
        }

        /// <summary>
        /// This normalizes like olpfvn but strips a different fixed substring. A key absent from
        /// FlagLookup yields true. So only a key stored with false makes this return false, and
        /// through olpfvo it then suppresses that message.
        /// </summary>
        public static bool olpfvp(cnthrf context)
        {
            string key = context.vxmbmq.ToUpperInvariant().Trim().Replace(
                $"{((char)6)}{((char)1)}{((char)4)}{((char)6)}{((char)2)}{((char)2)}{((char)5)}{((char)9)}{((char)6)}{((char)6)}{((char)7)}", "");

            if (FlagLookup.ContainsKey(key))
                return FlagLookup[key];
            return true;
        }
    }
    internal static class cntiba
    {
        /// <summary>
        /// The return value is inverted relative to the message: true with a null message means no
        /// blocking entry, and false means an entry matched. A null, empty or whitespace key
        /// returns true at once without reading the resource.
        /// </summary>
        public static bool mcjyqy(string key, cnthrf context, out string message)
        {
            message = null;
            if (string.IsNullOrWhiteSpace(key))
                return true;

            var source = key ?? "";
            // The comparison is made against the hash from cntibv.bkvpyr, not the raw key. Entries
            // in the embedded list must store wtghqb in the same hashed form.
            var hash = cntibv.bkvpyr(source);
            // The resource is read and deserialized on every call that gets past the whitespace
            // check. Nothing is cached here.
            var json = ReadEmbeddedList();

            List<cnticj> entries = mcjyqz(json);
            // List.Find returns the first entry with an equal wtghqb, or null when none matches. A
            // match alone is not enough: jqfghg must also accept context.vxmbmp.
            cnticj match = entries.Find(entry => entry.wtghqb == hash);

            if (match != null && match.jqfghg(context.vxmbmp))
            {
                message = cntibn.yalden(context, match.lmdcqi);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Callers never receive null. A JSON literal null that deserializes to null, and any
        /// exception during parsing, both produce an empty list. The exception case is also logged
        /// in red with the exception message between two fixed texts.
        /// </summary>
        public static List<cnticj> mcjyqz(string json)
        {
            try
            {
                return Newtonsoft.Json.eor.DeserializeObject<List<cnticj>>(json)
                       ?? new List<cnticj>();
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(
                    $"{((char)5)}{((char)2)}{((char)7)}{((char)5)}{((char)9)}{((char)8)}{((char)0)}{((char)6)}{((char)2)}{((char)6)}{((char)4)}{((char)4)}{((char)1)}{((char)3)}{((char)5)}{((char)8)}{((char)2)}{((char)8)}{((char)4)}{((char)4)}{((char)8)}{((char)6)}{((char)6)}{((char)1)}{((char)9)}{((char)7)}{((char)2)}{((char)1)}{((char)5)}{((char)3)}{((char)1)}{((char)3)}{((char)9)}{((char)4)}{((char)9)}{((char)6)}{((char)1)}{((char)9)}{((char)5)}{((char)7)}{((char)4)}{((char)0)}{((char)6)}{((char)1)}{((char)0)}"
                    + ex.Message
                    + $"{((char)6)}{((char)1)}{((char)7)}{((char)8)}{((char)8)}{((char)1)}{((char)1)}{((char)6)}{((char)2)}{((char)8)}{((char)7)}{((char)2)}{((char)3)}{((char)7)}{((char)5)}{((char)7)}{((char)5)}{((char)6)}{((char)9)}{((char)7)}{((char)1)}{((char)5)}{((char)9)}{((char)1)}{((char)9)}{((char)8)}{((char)4)}{((char)4)}{((char)9)}{((char)6)}{((char)4)}{((char)1)}{((char)7)}{((char)3)}{((char)4)}{((char)3)}{((char)0)}{((char)4)}{((char)1)}{((char)2)}{((char)3)}{((char)6)}{((char)6)}{((char)5)}{((char)4)}{((char)0)}{((char)1)}{((char)7)}{((char)7)}{((char)5)}{((char)7)}{((char)5)}{((char)7)}{((char)6)}{((char)0)}{((char)4)}{((char)8)}{((char)2)}", ConsoleColor.Red);
                return new List<cnticj>();
            }
        }

        /// <summary>
        /// Serializes through the same eor type that mcjyqz parses with, so its output can be fed
        /// back into mcjyqz.
        /// </summary>
        public static string mcjyra(List<cnticj> entries)
        {
            return Newtonsoft.Json.eor.SerializeObject(entries);
        }

        /// <summary>
        /// StreamReader uses its default encoding of UTF-8 and honours a byte-order mark if the
        /// resource has one. Both the reader and the stream are disposed by the using statements.
        /// </summary>
        private static string ReadEmbeddedList()
        {
            byte[] data = IronSoftware.Licenses.Properties.Resources.jlxted;
            using (MemoryStream stream = new MemoryStream(data))
            using (StreamReader reader = new StreamReader(stream))
                return reader.ReadToEnd();
        }
    }
    internal static partial class cntibb
    {
        /// <summary>
        /// Created once at type initialization and never replaced. vnpvyy, vnpvyz and vnpvza are
        /// plain pass-throughs to its fields.
        /// </summary>
        private static readonly cntibc algeyw = new cntibc();
        /// <summary>
        /// The cntibe instance exists only between a start and a stop. Creation and teardown happen
        /// while holding algeyy, so two callers cannot each create one.
        /// </summary>
        private static cntibe algeyx;
        private static readonly object algeyy = new object();
        /// <summary>
        /// The nullable caches mean "not computed yet" while null. Each getter fills its cache on
        /// first read, and a setter overwrites it.
        /// </summary>
        private static bool? algeyz;
        private static bool? algeza;
        private static bool? algezb;

        /// <summary>
        /// The getter returns true when the computed value is null. The setter drops the value and
        /// logs when vnpvyw is unset or its dpblzl is false. For example, setting this before
        /// acbsas succeeds changes nothing, and the next read still returns the value computed by
        /// acbsaz.
        /// </summary>
        public static bool vnpvyt
        {
            get
            {
                if (algeyz == null)
                    algeyz = acbsaz();
                return algeyz ?? true;
            }
            set
            {
                if (vnpvyw == null)
                {
                    IronSoftware.Logger.Log(
                        $"{((char)9)}{((char)6)}{((char)2)}{((char)1)}{((char)3)}{((char)8)}{((char)1)}{((char)0)}{((char)9)}{((char)8)}{((char)7)}{((char)6)}{((char)3)}{((char)8)}{((char)3)}{((char)7)}{((char)2)}{((char)9)}{((char)3)}{((char)5)}{((char)9)}{((char)3)}{((char)7)}{((char)7)}{((char)7)}{((char)5)}{((char)6)}{((char)0)}{((char)1)}{((char)7)}{((char)8)}{((char)8)}{((char)2)}{((char)2)}{((char)8)}{((char)7)}{((char)7)}{((char)9)}{((char)6)}{((char)9)}{((char)7)}{((char)9)}{((char)6)}{((char)8)}{((char)6)}{((char)5)}{((char)9)}{((char)7)}{((char)4)}{((char)2)}{((char)2)}{((char)7)}{((char)1)}{((char)4)}{((char)9)}{((char)8)}{((char)7)}{((char)9)}{((char)9)}"
                        .Trim(), ConsoleColor.Red);
                    return;
                }

                if (!vnpvyw.dpblzl)
                {
                    IronSoftware.Logger.Log(
                        $"{((char)5)}{((char)5)}{((char)6)}{((char)2)}{((char)9)}{((char)2)}{((char)4)}{((char)5)}{((char)0)}{((char)4)}{((char)7)}{((char)4)}{((char)6)}{((char)9)}{((char)3)}{((char)9)}{((char)7)}{((char)6)}{((char)3)}{((char)6)}{((char)4)}{((char)2)}{((char)8)}{((char)8)}{((char)9)}{((char)3)}{((char)0)}{((char)5)}{((char)0)}{((char)2)}{((char)5)}{((char)9)}{((char)8)}{((char)7)}{((char)7)}{((char)3)}{((char)1)}{((char)6)}{((char)9)}{((char)0)}{((char)3)}{((char)2)}{((char)9)}{((char)7)}{((char)1)}{((char)7)}{((char)7)}{((char)5)}{((char)6)}{((char)2)}{((char)5)}{((char)3)}{((char)3)}{((char)6)}{((char)9)}{((char)9)}{((char)3)}{((char)1)}{((char)8)}{((char)5)}{((char)1)}",
                        ConsoleColor.Red);
                    return;
                }

                algeyz = value;
                if (value)
                {
                    IronSoftware.Logger.Log(
                        $"{((char)9)}{((char)9)}{((char)4)}{((char)3)}{((char)1)}{((char)5)}{((char)0)}{((char)7)}{((char)1)}{((char)7)}{((char)6)}{((char)1)}{((char)6)}{((char)3)}{((char)8)}{((char)9)}{((char)2)}{((char)8)}{((char)7)}{((char)5)}{((char)5)}{((char)1)}{((char)1)}{((char)7)}{((char)8)}{((char)8)}{((char)9)}{((char)3)}{((char)3)}{((char)1)}{((char)1)}{((char)6)}{((char)2)}{((char)4)}{((char)9)}{((char)7)}{((char)9)}{((char)9)}{((char)1)}{((char)9)}{((char)0)}{((char)7)}{((char)1)}{((char)7)}{((char)7)}{((char)8)}{((char)7)}{((char)0)}{((char)5)}{((char)9)}{((char)6)}{((char)4)}{((char)9)}{((char)5)}"
                        .Trim(), ConsoleColor.Red);
                    // vnpvyw is known to be non-null here because of the earlier check. The
                    // null-conditional only passes dpblyq along.
                    algeyw.jtttyt(vnpvyw?.dpblyq, vnpvyx);
                }
                else
                {
                    IronSoftware.Logger.Log(
                        $"{((char)5)}{((char)6)}{((char)3)}{((char)8)}{((char)3)}{((char)9)}{((char)6)}{((char)4)}{((char)2)}{((char)2)}{((char)1)}{((char)4)}{((char)6)}{((char)7)}{((char)6)}{((char)8)}{((char)0)}{((char)8)}{((char)5)}{((char)4)}{((char)2)}{((char)3)}{((char)9)}{((char)2)}{((char)0)}{((char)9)}{((char)8)}{((char)7)}{((char)4)}{((char)9)}{((char)3)}{((char)6)}{((char)3)}{((char)4)}{((char)9)}{((char)7)}{((char)8)}{((char)1)}{((char)6)}{((char)6)}{((char)9)}{((char)8)}{((char)6)}{((char)2)}{((char)1)}{((char)4)}{((char)2)}{((char)0)}{((char)4)}{((char)1)}{((char)6)}"
                        .Trim(), ConsoleColor.Red);
                    algeyw.jtttyu();
                }
            }
        }
        /// <summary>
        /// The setter stores the value unconditionally and only logs. Unlike vnpvyt and vnpvyv, it
        /// starts and stops nothing; cntibd.lunycg is called only from acbsas.
        /// </summary>
        public static bool vnpvyu
        {
            get
            {
                if (algeza == null)
                    algeza = acbsay();
                return algeza ?? true;
            }
            set
            {
                algeza = value;
                if (value)
                    IronSoftware.Logger.Log(
                        $"{((char)7)}{((char)4)}{((char)7)}{((char)6)}{((char)1)}{((char)7)}{((char)6)}{((char)4)}{((char)4)}{((char)5)}{((char)4)}{((char)8)}{((char)7)}{((char)8)}{((char)3)}{((char)9)}{((char)9)}{((char)6)}{((char)2)}{((char)0)}{((char)4)}{((char)3)}{((char)9)}{((char)2)}{((char)4)}{((char)8)}{((char)4)}{((char)7)}{((char)3)}{((char)1)}{((char)9)}{((char)5)}{((char)4)}{((char)0)}"
                        .Trim(), ConsoleColor.Red);
                else
                    IronSoftware.Logger.Log(
                        $"{((char)9)}{((char)5)}{((char)0)}{((char)8)}{((char)4)}{((char)9)}{((char)7)}{((char)3)}{((char)8)}{((char)2)}{((char)3)}{((char)1)}{((char)6)}{((char)1)}{((char)5)}{((char)7)}{((char)2)}{((char)6)}{((char)2)}{((char)6)}{((char)7)}{((char)2)}{((char)9)}{((char)1)}{((char)5)}{((char)4)}{((char)0)}{((char)3)}{((char)2)}{((char)8)}{((char)6)}{((char)7)}{((char)1)}{((char)2)}{((char)3)}{((char)4)}"
                        .Trim(), ConsoleColor.Red);
            }
        }
        /// <summary>
        /// This switch is computed from acbsaz like vnpvyt but cached in its own field, so the two
        /// can differ after either is set.
        /// </summary>
        public static bool vnpvyv
        {
            get
            {
                if (algezb == null)
                    algezb = acbsaz();
                return algezb ?? true;
            }
            set
            {
                algezb = value;
                if (value)
                {
                    IronSoftware.Logger.Log(
                        $"{((char)5)}{((char)1)}{((char)4)}{((char)1)}{((char)4)}{((char)4)}{((char)4)}{((char)3)}{((char)2)}{((char)8)}{((char)5)}{((char)2)}{((char)7)}{((char)6)}{((char)8)}{((char)0)}{((char)6)}{((char)6)}{((char)6)}{((char)8)}{((char)2)}{((char)7)}{((char)5)}{((char)2)}{((char)4)}{((char)5)}{((char)1)}{((char)4)}{((char)9)}{((char)9)}{((char)1)}{((char)0)}{((char)4)}{((char)9)}{((char)8)}{((char)5)}{((char)6)}{((char)6)}{((char)0)}{((char)7)}{((char)8)}{((char)3)}{((char)7)}{((char)5)}{((char)7)}{((char)5)}{((char)1)}{((char)9)}{((char)9)}{((char)5)}{((char)4)}{((char)9)}{((char)1)}{((char)5)}{((char)7)}{((char)8)}{((char)0)}{((char)3)}{((char)9)}{((char)9)}{((char)9)}{((char)4)}{((char)7)}"
                        .Trim(), ConsoleColor.Red);
                    // Setting true creates a cntibe only if none exists and acbsas has already
                    // stored both vnpvyw and vnpvyx. Otherwise the stored true takes effect only
                    // through a later acbsas.
                    lock (algeyy)
                        if (algeyx == null && vnpvyw != null && vnpvyx != null)
                        {
                            algeyx = new cntibe();
                            algeyx.cojwtz(vnpvyw?.dpblyq, vnpvyx);
                        }
                }
                else
                {
                    IronSoftware.Logger.Log(
                        $"{((char)6)}{((char)9)}{((char)4)}{((char)9)}{((char)8)}{((char)5)}{((char)5)}{((char)5)}{((char)3)}{((char)9)}{((char)4)}{((char)9)}{((char)7)}{((char)8)}{((char)2)}{((char)5)}{((char)3)}{((char)3)}{((char)7)}{((char)8)}{((char)8)}{((char)6)}{((char)8)}{((char)7)}{((char)4)}{((char)8)}{((char)4)}{((char)4)}{((char)2)}{((char)8)}{((char)5)}{((char)4)}{((char)2)}{((char)0)}{((char)2)}{((char)8)}{((char)2)}{((char)5)}{((char)7)}{((char)9)}{((char)1)}{((char)9)}{((char)1)}{((char)5)}{((char)3)}{((char)2)}{((char)1)}{((char)6)}{((char)0)}{((char)8)}{((char)8)}{((char)7)}{((char)2)}{((char)7)}{((char)5)}"
                        .Trim(), ConsoleColor.Red);
                    lock (algeyy)
                        if (algeyx != null)
                        {
                            // The instance is stopped with cojwua and the field is cleared. Later
                            // acbsau, acbsav and acbsaw calls then return early, and a later true
                            // set can build a fresh instance.
                            algeyx.cojwua();
                            algeyx = null;
                        }
                }
            }
        }

        /// <summary>
        /// Set only by acbsas, and only when cntibt.bqgokl succeeds. Once it is non-null, acbsas
        /// returns immediately on any further call.
        /// </summary>
        public static cntibt vnpvyw { get; private set; }
        /// <summary>
        /// Stored by acbsas only after vnpvyw is set, so a failed initialization leaves both null.
        /// </summary>
        public static cnthrf vnpvyx { get; private set; }
        public static decimal vnpvyy { 
            get { return algeyw.favkha; } 
            set { algeyw.favkha = value; } 
        }
        public static decimal vnpvyz { 
            get { return algeyw.favkhb; } 
            set { algeyw.favkhb = value; } 
        }
        /// <summary>
        /// Write-only; the value lives in algeyw.favkhc.
        /// </summary>
        public static string vnpvza { 
            set { algeyw.favkhc = value; } 
        }
        
        /// <summary>
        /// Reading vnpvyt here may trigger its lazy computation on the first call. A null method is
        /// ignored rather than forwarded.
        /// </summary>
        public static void acbsar(MethodBase method, params object[] args)
        {
            if (!vnpvyt || method == null)
                return;
            algeyw.jtttyv(method, args);
        }

        /// <summary>
        /// This is one-time initialization. After a LicensingException, vnpvyw and vnpvyx stay null
        /// and a later call retries. The || chain short-circuits, so vnpvyu and vnpvyv are computed
        /// here only when the earlier switches are false.
        /// </summary>
        public static void acbsas(string key, cnthrf context)
        {
            if (vnpvyw != null)
                return;

            if (vnpvyt || vnpvyu || vnpvyv)
                IronSoftware.Logger.Log(
                    $"{((char)5)}{((char)7)}{((char)5)}{((char)7)}{((char)6)}{((char)6)}{((char)6)}{((char)0)}{((char)8)}{((char)8)}{((char)7)}{((char)7)}{((char)6)}{((char)0)}{((char)5)}{((char)7)}{((char)6)}{((char)8)}{((char)7)}{((char)7)}{((char)6)}{((char)5)}{((char)0)}{((char)5)}{((char)8)}{((char)4)}{((char)0)}{((char)2)}{((char)9)}{((char)0)}{((char)6)}{((char)2)}{((char)4)}{((char)6)}{((char)0)}{((char)6)}{((char)0)}{((char)9)}{((char)7)}{((char)8)}{((char)2)}{((char)7)}{((char)0)}{((char)7)}{((char)8)}{((char)7)}{((char)9)}{((char)7)}{((char)9)}{((char)0)}{((char)7)}{((char)9)}{((char)6)}{((char)0)}{((char)8)}{((char)4)}{((char)1)}{((char)6)}{((char)9)}{((char)1)}{((char)9)}{((char)5)}{((char)9)}{((char)2)}{((char)6)}{((char)9)}{((char)0)}{((char)0)}{((char)7)}"
                        .Trim(), ConsoleColor.Red);
            
            try
            {
                vnpvyw = cntibt.bqgokl(key, context);
            }
            catch (IronSoftware.Exceptions.LicensingException ex)
            {
                IronSoftware.Logger.Log(
                    $"{((char)2)}{((char)7)}{((char)1)}{((char)3)}{((char)5)}{((char)2)}{((char)8)}{((char)3)}{((char)3)}{((char)3)}{((char)7)}{((char)6)}{((char)5)}{((char)5)}{((char)1)}{((char)1)}{((char)5)}{((char)8)}{((char)7)}{((char)8)}{((char)4)}{((char)7)}{((char)7)}{((char)9)}{((char)6)}{((char)8)}{((char)1)}{((char)2)}{((char)4)}{((char)1)}{((char)7)}{((char)4)}{((char)2)}{((char)5)}{((char)9)}{((char)6)}{((char)9)}{((char)2)}{((char)6)}{((char)8)}{((char)6)}{((char)4)}{((char)4)}{((char)6)}{((char)5)}{((char)3)}{((char)8)}{((char)3)}{((char)4)}{((char)4)}{((char)9)}{((char)0)}{((char)2)}{((char)5)}"
                    + ex.Message, ConsoleColor.Red);
                return;
            }

            // The context is stored before the components start because the vnpvyt and vnpvyv
            // setters later pass vnpvyx to them. Each enabled switch starts its component in a
            // fixed order: algeyw, then cntibd, then cntibe.
            vnpvyx = context;
            if (vnpvyt)
                algeyw.jtttyt(key, context);
            if (vnpvyu)
                cntibd.lunycg(key, context);
            if (vnpvyv)
                acbsat(context, key);
        }

        /// <summary>
        /// The existence check and creation share the lock, so this and the vnpvyv setter never
        /// both create an instance. This path passes the raw key, whereas the setter passes
        /// vnpvyw.dpblyq.
        /// </summary>
        private static void acbsat(cnthrf context, string key)
        {
            lock (algeyy)
            {
                if (algeyx != null)
                    return;
                algeyx = new cntibe();
                algeyx.cojwtz(key, context);
            }
        }

        /// <summary>
        /// Calls are dropped silently when the switch is off or no cntibe exists, such as before
        /// acbsas or after acbsax.
        /// </summary>
        public static void acbsau(cnthrf context, int number, string text, double amount)
        {
            if (!vnpvyv)
                return;
            if (algeyx == null)
                return;
            algeyx.cojwul(context, number, text, amount);
        }

        public static void acbsav(cnthrf context, bool success, int count, long size)
        {
            if (!vnpvyv)
                return;
            if (algeyx == null)
                return;
            algeyx.cojwum(context, success, count, size);
        }

        public static void acbsaw(string name, Dictionary<string, object> values)
        {
            if (!vnpvyv)
                return;
            // Copying the field into a local means the instance checked for null is the same one
            // called, even if another thread clears algeyx in between.
            var tracker = algeyx;
            if (tracker == null)
                return;
            tracker.cojwun(name, values);
        }

        /// <summary>
        /// algeyw is stopped without holding the lock, and the cntibe is disposed and cleared under
        /// it. Neither the cached switches nor vnpvyw change. acbsas therefore does not
        /// reinitialize afterwards, but setting vnpvyv to true can create a new cntibe.
        /// </summary>
        public static void acbsax()
        {
            algeyw.jtttyu();

            lock (algeyy)
            {
                if (algeyx != null)
                {
                    algeyx.Dispose();
                    algeyx = null;
                }
            }
        }

        /// <summary>
        /// With no debugger attached this returns true. With one attached it returns
        /// vnpvyw?.dpblzj. That value is null before acbsas succeeds, so vnpvyu keeps its cache
        /// null, reports true, and recomputes on each read until vnpvyw exists.
        /// </summary>
        private static bool? acbsay()
        {
            if (Debugger.IsAttached)
                return vnpvyw?.dpblzj;
            return true;
        }
    }
}
