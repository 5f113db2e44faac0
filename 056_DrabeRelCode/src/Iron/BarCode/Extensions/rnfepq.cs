/*
 * Holds a process-wide license key, a per-product key cache and a validated flag, and runs keys
 * through a chain of checks. yjcjar is the cached entry point: it consults the bypass flag, then
 * the validated flag under a lock, then resolves a key with yjcjay and runs yjcjas. yjcjas calls
 * its Check helpers in a fixed order, returns on the first whose result matches the tested value,
 * and sets validated only if none does. The remaining internal helpers each parse the key into a
 * fresh rnfeql and put one question to an rnfegt validator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DrabeRelCode;
using IronSoftware.Exceptions;
using static Iron.BarCode.Extensions.rnfewj;
using static Iron.BarCode.Extensions.rnfeql;

namespace Iron.BarCode.Extensions
{
    internal static class rnfepq
    {
        /// <summary>
        /// Maps product.lcdaxx to the key found for it. An empty entry is added before the settings
        /// are read, so a product whose lookup found nothing is not searched again.
        /// </summary>
        private static readonly Dictionary<string, string> keyCache = new Dictionary<string, string>();
        /// <summary>
        /// Reassigned from the same table expression as its initial value whenever gbbbwl changes
        /// to a different key, and assigned at the end of a full pass through yjcjas.
        /// </summary>
        private static bool validated = rnfewk.wpckdb(1) != 0;
        /// <summary>
        /// Lock object that yjcjar holds while reading validated.
        /// </summary>
        private static readonly object syncRoot = new object();
        private static string licenseKey;
        /// <summary>
        /// Backs gbbbwk, which yjcjar, yjcjas, yjcjav and yjcjaw all consult before doing anything
        /// else.
        /// </summary>
        private static bool bypass = rnfewk.wpckdb(1) != 0;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool gbbbwk
        {
            get => bypass;
            set => bypass = value;
        }


        /// <summary>
        /// Assigning a different key resets validated, so the next yjcjar call re-runs the chain;
        /// assigning the same key changes nothing. yjcjay also writes here when it finds a key in
        /// settings.
        /// </summary>
        public static string gbbbwl
        {
            get => licenseKey;
            set
            {
                if (licenseKey != value) {
                    validated = rnfewk.wpckdb(1) != 0;
                    licenseKey = value;
                }
            }
        }

        /// <summary>
        /// Returns early on gbbbwk or on a cached validated state. Otherwise it resolves the key
        /// through yjcjay, which may give null, and runs the full chain, discarding its message.
        /// </summary>
        public static bool yjcjar(rnfefz product)
        {
            if (gbbbwk) {
                return rnfewk.wpckdb(1) != 0;
            }
            lock (syncRoot)
            {
                if (validated)
                {
                    return rnfewk.wpckdb(0) != 0;
                }
            }
            return yjcjas(product, yjcjay(product), out var message);
        }

        /// <summary>
        /// Each helper sets message and returns a flag. The order matters because it decides which
        /// helper's message the caller sees when several would end the chain.
        /// </summary>
        public static bool yjcjas(rnfefz product, string key, out string message)
        {
            if (gbbbwk) {
                message = wpckcy(56173);
                return rnfewk.wpckdb(1) != 0;
            }
            if (CheckKeyPresent(key, product, out message)) {
                return rnfewk.wpckdb(1) != 0;
            }
            if (CheckStoredState(product, out message)) {
                return rnfewk.wpckdb(1) != 0;
            }
            if (CheckKeyRules(key, product, out message)) {
                return rnfewk.wpckdb(1) != 0;
            }
            if (CheckDevelopmentUse(key, out message)) {
                return rnfewk.wpckdb(1) != 0;
            }
            if (CheckKeyThrows(key, product, out message)) {
                return rnfewk.wpckdb(1) != 0;
            }
            if (CheckKeyAgainstStore(key, product, out message)) {
                return rnfewk.wpckdb(1) != 0;
            }
            if (CheckKeyServices(key, product, out message)) {
                return rnfewk.wpckdb(1) != 0;
            }
            // Reached only when no helper ended the chain; yjcjar relies on this cached state
            // until gbbbwl changes.
            validated = rnfewk.wpckdb(0) != 0;
            return rnfewk.wpckdb(0) != 0;
        }

        /// <summary>
        /// Reads a setting through rnfegn.mnvtxf. When the previous attempt gives null or
        /// whitespace, it retries first with the lower-cased name and then with one table-selected
        /// character replaced by another. Any exception is logged and turned into null.
        /// </summary>
        public static string yjcjat(string settingName, System.Reflection.Assembly assembly)
        {
            try {
                var reader = new rnfegn();
                var value = reader.mnvtxf(settingName, assembly);
                if (string.IsNullOrWhiteSpace(value)) {
                    value = reader.mnvtxf(settingName.ToLowerInvariant(), assembly);
                }
                if (string.IsNullOrWhiteSpace(value)) {
                    value = reader.mnvtxf(settingName.Replace((char)rnfewk.wpckdb(94), (char)rnfewk.wpckdb(1068)), assembly);
                }
                return value;
            } catch (Exception exception) {
                IronSoftware.Logger.Log(wpckcy(56280), exception, (ConsoleColor)rnfewk.wpckdb(3));
            }
            return null;
        }

        [Obsolete(
            "The method is renamed to DevelopmentEnvironmentDetected, please use that. This method will be removed in future releases")]
        public static bool yjcjau()
        {
            return yjcjav();
        }

        /// <summary>
        /// Gives a table-derived result while gbbbwk is set; otherwise defers to rnfeqn.ubumyz.
        /// </summary>
        public static bool yjcjav()
        {
            return (gbbbwk) ? (rnfewk.wpckdb(1) != 0) : rnfeqn.ubumyz();
        }

        /// <summary>
        /// Throws LicensingException for the product whenever gbbbwk is set, before any key is
        /// examined. A null or whitespace key falls back to yjcjay. A failed chain throws with its
        /// message, or with an empty string if the message is null.
        /// </summary>
        public static void yjcjaw(rnfefz product, string key = null)
        {
            if (gbbbwk) {
                throw new LicensingException(product);
            }
            var effectiveKey = string.IsNullOrWhiteSpace(key) ? yjcjay(product) : key;
            if (!yjcjas(product, effectiveKey, out var message)) {
                throw new LicensingException(message ?? "");
            }
        }

        /// <summary>
        /// A null or whitespace key and any exception from rnfeql.xppiqd both give null, so callers
        /// cannot tell a missing key from an unreadable one.
        /// </summary>
        public static DateTime? yjcjax(string key)
        {
            if (string.IsNullOrWhiteSpace(key)) {
                return null;
            }
            try {
                return rnfeql.xppiqd(key);
            } catch {
                return null;
            }
        }

        public static string yjcjay(rnfefz product)
        {
            string settingName;
            // The ?? and Trim leave key non-null here. A non-blank gbbbwl is returned before the
            // cache or settings are consulted.
            var key = (gbbbwl ?? "").Trim();
            if (key != null) {
                if (key != "") {
                    IronSoftware.Logger.Log(wpckcy(55821), (ConsoleColor)rnfewk.wpckdb(65));
                    return key;
                }
            }
            if (keyCache.ContainsKey(product.lcdaxx)) {
                return keyCache[product.lcdaxx];
            }
            // The placeholder is written before the lookups, so when both fail the first call
            // returns null and every later call for that product returns the cached empty string.
            keyCache.Add(product.lcdaxx, "");
            // First tries a product-specific setting name (lcdaxx plus a suffix), read from the
            // product's lcdaxv assembly. A hit is cached and copied into gbbbwl, which resets
            // validated if the key differs.
            settingName = product.lcdaxx + wpckcy(55930);
            key = yjcjat(settingName, product.lcdaxv);
            if (key != null)
            {
                if (key != "")
                {
                    keyCache[product.lcdaxx] = key;
                    gbbbwl = key;
                    IronSoftware.Logger.Log(wpckcy(55878), (ConsoleColor)rnfewk.wpckdb(65));
                    return key;
                }
            }
            // Falls back to one fixed setting name that is the same for every product.
            settingName = wpckcy(55980);
            key = yjcjat(settingName, product.lcdaxv);
            if (key != null)
            {
                if (key != "")
                {
                    keyCache[product.lcdaxx] = key;
                    gbbbwl = key;
                    IronSoftware.Logger.Log(wpckcy(55943), (ConsoleColor)rnfewk.wpckdb(65));
                    return key;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up a stored rnfeqa record by product name and rnfeqe.eyyppy(). A missing record,
        /// or one without rrochx, gets an expiry days from now, is saved with cpmgqq, and returns
        /// without any comparison. Otherwise the whole UTC days left are compared with a table
        /// threshold; for example, an expiry at any hour tomorrow counts as 1 day left.
        /// </summary>
        public static bool yjcjaz(rnfefz product, int days)
        {
            var record = rnfern<rnfeqa>.cpmgqo(product.lcdaxx ?? "", rnfeqe.eyyppy());
            if (record == null)
            {
                record = new rnfeqa();
                record.rrochw = rnfeqe.eyyppy();
                record.ptuvem = product.lcdaxx;
                record.rrochx = DateTime.UtcNow.AddDays(days);
                record.cpmgqq();
                return rnfewk.wpckdb(1) != 0;
            }
            if (record.rrochx == null)
            {
                record.rrochx = DateTime.UtcNow.AddDays(days);
                record.cpmgqq();
                return rnfewk.wpckdb(1) != 0;
            }
            var expiry = record.rrochx.Value;
            var remaining = expiry.Date - DateTime.UtcNow.Date;
            return (!(remaining.TotalDays <= rnfewk.wpckde(11)) ? 1 : 0) == rnfewk.wpckdb(1);
        }

        /// <summary>
        /// Like yjcjax: a blank key or any exception from rnfeql.xppiqa gives null.
        /// </summary>
        public static string yjcjba(string key)
        {
            if (string.IsNullOrWhiteSpace(key)) {
                return null;
            }
            try {
                return rnfeql.xppiqa(key);
            } catch {
                return null;
            }
        }

        /// <summary>
        /// Runs four validator questions in order and returns on the first failure. The two
        /// questions that supply no message get fixed texts; message ends up null only after all
        /// four succeed.
        /// </summary>
        internal static bool yjcjbb(string key, rnfefz product, out string message)
        {
            if (!yjcjbf(key, product, out message)) {
                return rnfewk.wpckdb(1) != 0;
            }
            if (!yjcjbg(key, product, out message)) {
                return rnfewk.wpckdb(1) != 0;
            }
            if (!yjcjbh(key, product)) {
                message = wpckcy(55341);
                return rnfewk.wpckdb(1) != 0;
            }
            if (!yjcjbi(key, product)) {
                message = wpckcy(55323);
                return rnfewk.wpckdb(1) != 0;
            }
            message = null;
            return rnfewk.wpckdb(0) != 0;
        }

        /// <summary>
        /// Failures from qvesoa and qvesoc keep the validator's own message. Failures from qvesoe
        /// and qvesog get a fixed detail, which rnfeqf.sfcelf combines with the product.
        /// </summary>
        internal static bool yjcjbc(string key, rnfefz product, out string message)
        {
            var parsedKey = new rnfeql(key, product);
            var validator = new rnfegt(parsedKey);
            if (!validator.qvesoa(product, out message)) {
                return rnfewk.wpckdb(1) != 0;
            }
            if (!validator.qvesoc(product, out message)) {
                return rnfewk.wpckdb(1) != 0;
            }
            string detail;
            if (!validator.qvesoe()) {
                detail = wpckcy(55361);
                message = rnfeqf.sfcelf(product, detail);
                return rnfewk.wpckdb(1) != 0;
            }
            if (!validator.qvesog())
            {
                detail = wpckcy(55479);
                message = rnfeqf.sfcelf(product, detail);
                return rnfewk.wpckdb(1) != 0;
            }
            message = null;
            return rnfewk.wpckdb(0) != 0;
        }

        /// <summary>
        /// Derives the product from the key itself: it splits the key on one table-selected
        /// character and wraps the chosen segment in rnfeqk before calling yjcjbc. A null or empty
        /// key returns before the split.
        /// </summary>
        internal static bool yjcjbd(string key)
        {
            var isEmpty = string.IsNullOrEmpty(key) ? rnfewk.wpckdb(0) != 0 : rnfewk.wpckdb(1) != 0;
            if (isEmpty)
            {
                return rnfewk.wpckdb(1) != 0;
            }
            var separators = new char[rnfewk.wpckdb(0)];
            separators[rnfewk.wpckdb(1)] = (char)rnfewk.wpckdb(94);
            var productName = key.Split(separators)[rnfewk.wpckdb(1)];
            rnfefz product = new rnfeqk(productName);
            return yjcjbc(key, product, out _);
        }

        /// <summary>
        /// Wraps the yjcjbc outcome in an rnfeqq. On failure ygjvyj carries the message; on success
        /// the key is parsed again and ygjvyl receives the result of xppiqe.
        /// </summary>
        internal static rnfeqq yjcjbe(string key, rnfefz product, out string message)
        {
            if (!yjcjbc(key, product, out message)) {
                return new rnfeqq()
                {
                    ygjvyk = new bool?(rnfewk.wpckdb(1) != 0), ygjvyj = message
                };
            }
            var parsedKey = new rnfeql(key, product);
            return new rnfeqq()
            {
                ygjvyk = new bool?(rnfewk.wpckdb(0) != 0), ygjvyl = parsedKey.xppiqe()
            };
        }

        /// <summary>
        /// yjcjbf, yjcjbg, yjcjbh and yjcjbi each parse the key anew, so running them in sequence,
        /// as yjcjbb does, parses the same key four times.
        /// </summary>
        internal static bool yjcjbf(string key, rnfefz product, out string message)
        {
            var parsedKey = new rnfeql(key, product);
            var validator = new rnfegt(parsedKey);
            if (!validator.qvesnz(product, out message)) {
                return rnfewk.wpckdb(1) != 0;
            }
            message = null;
            return rnfewk.wpckdb(0) != 0;
        }

        internal static bool yjcjbg(string key, rnfefz product, out string message)
        {
            var parsedKey = new rnfeql(key, product);
            var validator = new rnfegt(parsedKey);
            if (!validator.qvesob(product, out message)) {
                return rnfewk.wpckdb(1) != 0;
            }
            message = null;
            return rnfewk.wpckdb(0) != 0;
        }

        /// <summary>
        /// Passes product.lcdaxw along with the product. Unlike yjcjbf and yjcjbg it returns no
        /// message, so yjcjbb supplies its own.
        /// </summary>
        internal static bool yjcjbh(string key, rnfefz product)
        {
            var parsedKey = new rnfeql(key, product);
            var validator = new rnfegt(parsedKey);
            return validator.qvesod(product.lcdaxw, product);
        }

        internal static bool yjcjbi(string key, rnfefz product)
        {
            var parsedKey = new rnfeql(key, product);
            var validator = new rnfegt(parsedKey);
            return validator.qvesof(product.lcdaxw, product);
        }

        /// <summary>
        /// yjcjbj and yjcjbk both forward the same arguments to rnfeps.ascujr.
        /// </summary>
        internal static void yjcjbj(string key, rnfefz product)
        {
            rnfeps.ascujr(key, product);
        }

        internal static void yjcjbk(string key, rnfefz product)
        {
            rnfeps.ascujr(key, product);
        }

        /// <summary>
        /// Only a null or empty key takes the branch that builds a message with rnfeqf.sfcele; a
        /// key made only of whitespace does not count as empty here.
        /// </summary>
        private static bool CheckKeyPresent(string key, rnfefz product, out string message)
        {
            var isEmpty = string.IsNullOrEmpty(key) ? rnfewk.wpckdb(0) != 0 : rnfewk.wpckdb(1) != 0;
            if (isEmpty)
            {
                message = rnfeqf.sfcele(product);
                return rnfewk.wpckdb(0) != 0;
            }
            message = null;
            return rnfewk.wpckdb(1) != 0;
        }

        /// <summary>
        /// Defers entirely to rnfept.fjjjvj, which also supplies the message.
        /// </summary>
        private static bool CheckStoredState(rnfefz product, out string message)
        {
            return (rnfept.fjjjvj(product, out message) ? 1 : 0) == rnfewk.wpckdb(1);
        }

        /// <summary>
        /// A false result and a LicensingException from rnfept.fjjjvk take the same branch. A
        /// message already set by fjjjvk is kept; otherwise InvalidKeyMessage builds one, using the
        /// exception text as the reason when there was an exception. Other exception types
        /// propagate.
        /// </summary>
        private static bool CheckKeyAgainstStore(string key, rnfefz product, out string message)
        {
            message = null;
            try {
                if (!rnfept.fjjjvk(key, product, out message)) {
                    if (string.IsNullOrEmpty(message)) {
                        message = InvalidKeyMessage(product);
                    }
                    return rnfewk.wpckdb(0) != 0;
                }
            } catch (LicensingException exception) {
                if (string.IsNullOrEmpty(message)) {
                    message = InvalidKeyMessage(product, exception.Message);
                }
                return rnfewk.wpckdb(0) != 0;
            }
            return rnfewk.wpckdb(1) != 0;
        }

        /// <summary>
        /// Acts only on keys flagged by rnfeql.xppiqb. Such a key outside a detected development
        /// environment gets a message from rnfeqf.sfcelj.
        /// </summary>
        private static bool CheckDevelopmentUse(string key, out string message)
        {
            var isDevelopment = yjcjav();
            if (rnfeql.xppiqb(key)) {
                if (!isDevelopment) {
                    message = rnfeqf.sfcelj(new bool?(isDevelopment));
                    return rnfewk.wpckdb(0) != 0;
                }
            }
            message = null;
            return rnfewk.wpckdb(1) != 0;
        }

        /// <summary>
        /// Turns the result of rnfepu.hmylbp into table values and passes its message through
        /// unchanged.
        /// </summary>
        private static bool CheckKeyRules(string key, rnfefz product, out string message)
        {
            if (rnfepu.hmylbp(key, product, out message)) {
                return rnfewk.wpckdb(0) != 0;
            }
            return rnfewk.wpckdb(1) != 0;
        }

        /// <summary>
        /// Requires both rnfegu.tbbyyr and rnfeor.avqlex to succeed; because of the ||
        /// short-circuit, avqlex is not called when tbbyyr fails. Messages are filled the same way
        /// as in CheckKeyAgainstStore.
        /// </summary>
        private static bool CheckKeyServices(string key, rnfefz product, out string message)
        {
            message = null;
            try {
                if (!rnfegu.tbbyyr(key, product, out message) || !rnfeor.avqlex(key, product)) {
                    if (string.IsNullOrEmpty(message)) {
                        message = InvalidKeyMessage(product);
                    }
                    return rnfewk.wpckdb(0) != 0;
                }
            } catch (LicensingException exception) {
                if (string.IsNullOrEmpty(message)) {
                    message = InvalidKeyMessage(product, exception.Message);
                }
                return rnfewk.wpckdb(0) != 0;
            }
            return rnfewk.wpckdb(1) != 0;
        }

        /// <summary>
        /// Only a LicensingException from rnfein.xjbovh counts, and its text becomes the message;
        /// any other exception propagates.
        /// </summary>
        private static bool CheckKeyThrows(string key, rnfefz product, out string message)
        {
            try {
                rnfein.xjbovh(key, product);
            } catch (LicensingException exception) {
                message = exception.Message;
                return rnfewk.wpckdb(0) != 0;
            }
            message = null;
            return rnfewk.wpckdb(1) != 0;
        }

        /// <summary>
        /// Places a non-blank reason between two fixed fragments before rnfeqf.sfcelf formats the
        /// product message; a blank reason adds nothing.
        /// </summary>
        private static string InvalidKeyMessage(rnfefz product, string reason = "")
        {
            var detail = string.IsNullOrWhiteSpace(reason) ? "" : wpckcy(55525) + reason + wpckcy(55539);
            return rnfeqf.sfcelf(product, detail);
        }
    }
}
