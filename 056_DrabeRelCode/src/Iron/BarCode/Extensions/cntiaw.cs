/*
 * Decides whether a product described by a cnthrf may run under a license key, and caches the
 * answers. Callers reach the main check, xguldl, in one of three ways: directly; through xguldk,
 * which first reads a shared success flag; or through xguldp, which throws LicensingException
 * instead of returning false. The key comes from lhcvgw when it is set. Otherwise xguldm reads it
 * from assembly settings, keyCache stores it per product name, and it is written back into lhcvgw.
 * xguldl runs an ordered series of checks, records each outcome under (key, product) in
 * resultCache and sets isLicensed on success; changing lhcvgw clears both. Setting lhcvgv makes
 * xguldk, xguldl and xguldo return false and makes xguldp throw.
 */
using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Threading;
using IronSoftware.Exceptions;
using System.ComponentModel;
#nullable disable

namespace Iron.BarCode.Extensions
{
    internal static class cntiaw
    {
        /// <summary>
        /// Maps a product name (product.vxmbmq) to the key found for it in settings. An empty
        /// string is stored when nothing was found, so later xguldr calls return that "" without
        /// searching again.
        /// </summary>
        private static readonly ConcurrentDictionary<string, string> keyCache;

        /// <summary>
        /// Outcome of xguldl per (key, product). Only a cached true short-circuits a later call; a
        /// cached false is written but never read, so a failing pair reruns every check. Cleared
        /// whenever lhcvgw changes to a different value.
        /// </summary>
        private static readonly ConcurrentDictionary<
            (string, cnthrf),
            bool
        > resultCache;

        /// <summary>
        /// Set after any successful xguldl for any product. While it is true, xguldk returns true
        /// for every product without running checks. Reset only by the lhcvgw setter.
        /// </summary>
        private static bool isLicensed;

        /// <summary>
        /// Lock taken only in xguldk, around the read of isLicensed.
        /// </summary>
        private static readonly object syncRoot;

        private static string licenseKey;

        /// <summary>
        /// Backing field for lhcvgv; when true, the licensing entry points fail before looking at
        /// any key.
        /// </summary>
        private static bool forceUnlicensed;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool lhcvgv
        {
            get { return forceUnlicensed; }
            set { forceUnlicensed = value; }
        }

        /// <summary>
        /// Explicit license key. xguldr prefers it over settings and assigns to it when it finds a
        /// key automatically.
        /// </summary>
        public static string lhcvgw
        {
            get { return licenseKey; }
            set
            {
                // Runs on every assignment, including one that repeats the current value.
                cntibm.hifnqe();
                if (licenseKey != value)
                {
                    licenseKey = value;
                    // A new key must earn approval again: the old success flag and the cached
                    // (key, product) results no longer apply.
                    isLicensed = false;
                    resultCache.Clear();
                }
            }
        }

        /// <summary>
        /// Fast path for callers that only need a yes or no. If any earlier check succeeded, it
        /// returns true at once. Otherwise it resolves the key through xguldr and runs the full
        /// xguldl pipeline, discarding the message. softCheck is passed through unchanged.
        /// </summary>
        public static bool xguldk(cnthrf product, bool softCheck = false)
        {
            if (lhcvgv)
                return false;
            object lockObject = null;
            bool lockTaken = false;
            try
            {
                lockObject = syncRoot;
                lockTaken = false;
                // The ref lockTaken form lets the finally block release the lock only when it was
                // actually acquired.
                Monitor.Enter(lockObject, ref lockTaken);
                if (isLicensed)
                    return true;
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(lockObject);
            }
            return xguldl(product, xguldr(product), out string message, softCheck);
        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure. Each failure after the
        /// missing-key test caches false for (key, product) and returns false with the message the
        /// failing step produced. Only a run that passes every step sets isLicensed and caches
        /// true. The order matters: the cached-true lookup comes after the missing-key test, and
        /// the product is checked before anything inspects the key.
        /// </summary>
        public static bool xguldl(
            cnthrf product,
            string key,
            out string message,
            bool softCheck = false
        )
        {
            if (lhcvgv)
            {
                message = "您的授权正在缓慢运行";
                return false;
            }
            // A null or empty key returns here without touching resultCache. A whitespace-only key
            // is not caught by this test.
            if (IsKeyMissing(key, product, out message))
                return false;
            // A pair approved earlier skips every remaining check. The message keeps the null set
            // by IsKeyMissing.
            if (
                resultCache.TryGetValue(
                    (key, product),
                    out bool cached
                ) && cached
            )
                return true;
            if (FailsProductValidation(product, out message))
            {
                resultCache.AddOrUpdate(
                    (key, product),
                    false,
                    (entry, current) => false
                );
                return false;
            }
            if (FailsKeyFormatCheck(key, product, out message))
            {
                resultCache.AddOrUpdate(
                    (key, product),
                    false,
                    (entry, current) => false
                );
                return false;
            }
            // Only keys that cntibt.bqgokr accepts can fail here; see FailsEnvironmentCheck.
            if (FailsEnvironmentCheck(key, out message))
            {
                resultCache.AddOrUpdate(
                    (key, product),
                    false,
                    (entry, current) => false
                );
                return false;
            }
            // With softCheck, a verification failure whose message starts with "Your DrabeRelcode
            // key" is tolerated. A log line is written and the remaining checks still decide the
            // result. Any other failure, or any failure without softCheck, ends here.
            if (FailsKeyVerification(key, product, out message))
            {
                if (
                    !(
                        softCheck
                        && message != null
                        && message.StartsWith("Your DrabeRelcode key")
                    )
                )
                {
                    resultCache.AddOrUpdate(
                        (key, product),
                        false,
                        (entry, current) => false
                    );
                    return false;
                }
                IronSoftware.Logger.Log(
                    $"{product.vxmbmq}授权密钥，请在此处注册您的授权密钥：",
                    ConsoleColor.DarkCyan
                );
            }
            // When a verification failure was tolerated under softCheck, message is replaced here,
            // so the tolerated text is not returned.
            if (FailsKeyValidation(key, product, out message))
            {
                resultCache.AddOrUpdate(
                    (key, product),
                    false,
                    (entry, current) => false
                );
                return false;
            }
            if (FailsRegistrationCheck(key, product, out message))
            {
                resultCache.AddOrUpdate(
                    (key, product),
                    false,
                    (entry, current) => false
                );
                return false;
            }
            // Written without syncRoot; xguldk reads it under the lock.
            isLicensed = true;
            resultCache.AddOrUpdate(
                (key, product),
                true,
                (entry, current) => true
            );
            return true;
        }

        /// <summary>
        /// Tries three spellings of the setting name and returns the first that is not blank. For
        /// "DrabeRelCode.LicenseKey" it tries that name, then "draberelcode.licensekey", then
        /// "DrabeRelCode-LicenseKey". The last lookup is returned even when blank. Any exception is
        /// logged and yields null.
        /// </summary>
        public static string xguldm(string settingName, Assembly assembly)
        {
            cnthrt reader;
            string value = null;
            try
            {
                // One reader serves all three lookups of the same assembly.
                reader = new cnthrt();
                value = reader.itlbiw(settingName, assembly);
                if (!string.IsNullOrWhiteSpace(value))
                    return value;
                value = reader.itlbiw(settingName.ToLowerInvariant(), assembly);
                if (!string.IsNullOrWhiteSpace(value))
                    return value;
                value = reader.itlbiw(
                    settingName.Replace('.', '-'),
                    assembly
                );
                return value;
            }
            catch (Exception ex)
            {
                IronSoftware.Logger.Log(
                    "无法从程序集元数据读取许可证密钥",
                    ex,
                    ConsoleColor.DarkYellow
                );
            }
            return null;
        }

        /// <summary>
        /// Kept as a plain forwarder to xguldo, so both return the same value.
        /// </summary>
        [Obsolete(
            "The method is renamed to DevelopmentEnvironmentDetected, please use that. This method will be removed in future releases",
            false
        )]
        public static bool xguldn()
        {
            return xguldo();
        }

        /// <summary>
        /// Returns cntibv.bkvpye() unless lhcvgv is set, in which case it returns false.
        /// </summary>
        public static bool xguldo()
        {
            if (!lhcvgv)
                return cntibv.bkvpye();
            return false;
        }

        /// <summary>
        /// Throwing form of the check. A blank key argument means "resolve it as xguldk would"
        /// through xguldr. softCheck is always false here, so no verification failure is tolerated.
        /// When xguldl fails without a message, the exception is raised with an empty string.
        /// </summary>
        public static void xguldp(cnthrf product, string key = null)
        {
            if (lhcvgv)
                throw new LicensingException(product);
            string keyToCheck = (
                string.IsNullOrWhiteSpace(key)
                    ? xguldr(product)
                    : key
            );
            if (
                !xguldl(
                    product,
                    keyToCheck,
                    out string message,
                    false
                )
            )
                throw new LicensingException(message ?? "");
        }

        /// <summary>
        /// Blank keys, and any exception from cntibt.bqgokt, give null rather than an error.
        /// </summary>
        public static DateTime? xguldq(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
                return null;
            try
            {
                return cntibt.bqgokt(key);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Resolves the key in this order: the trimmed lhcvgw; the per-product cache; the setting
        /// "&lt;name&gt;.LicenseKey" in product.vxmbmo; then a fixed fallback setting name.
        /// Example: for vxmbmq "Foo" it asks xguldm for "Foo.LicenseKey", which also tries
        /// "foo.licensekey" and "Foo-LicenseKey". A key found in settings is cached and assigned to
        /// lhcvgw. When nothing is found it caches "" and returns null.
        /// </summary>
        public static string xguldr(cnthrf product)
        {
            // The trimmed copy is returned, but lhcvgw itself keeps any surrounding whitespace. A
            // message is logged each time this branch is taken.
            string key = (lhcvgw ?? "").Trim();
            if (key != null && key != "")
            {
                IronSoftware.Logger.Log(
                    "您的授权密钥未设置",
                    ConsoleColor.DarkCyan
                );
                return key;
            }
            // After a failed search the cached value is "", not null. IsKeyMissing in xguldl
            // treats both the same way.
            if (
                keyCache.TryGetValue(product.vxmbmq, out string cachedKey)
            )
                return cachedKey;
            string settingName = product.vxmbmq + ".LicenseKey";
            key = xguldm(settingName, product.vxmbmo);
            if (
                key != null
                && key != ""
            )
            {
                keyCache.AddOrUpdate(
                    product.vxmbmq,
                    key,
                    (name, current) => key
                );
            }
            else
            {
                settingName = "IronOcr.LicenseKey";
                key = xguldm(settingName, product.vxmbmo);
                if (
                    key != null
                    && key != ""
                )
                {
                    keyCache.AddOrUpdate(
                        product.vxmbmq,
                        key,
                        (name, current) => key
                    );
                }
                else
                {
                    // TryAdd leaves an entry in place if another thread stored a real key first.
                    keyCache.TryAdd(product.vxmbmq, "");
                    return null;
                }
                IronSoftware.Logger.Log(
                    "您的授权密钥已自动设置",
                    ConsoleColor.DarkCyan
                );
                // Goes through the setter, so if the value differs, isLicensed is reset and
                // resultCache is cleared.
                lhcvgw = key;
                return key;
            }
            IronSoftware.Logger.Log(
                "您的授权密钥已自动设置",
                ConsoleColor.DarkCyan
            );
            lhcvgw = key;
            return key;
        }

        /// <summary>
        /// Loads the stored state for the product name via cnticy&lt;cntibi&gt;.brlvaf. If there is
        /// no state, or the state has no expiry, it sets the expiry to now plus trialDays, calls
        /// brlvah and returns true. Otherwise it compares calendar dates only. Example: an expiry
        /// 10 days ahead gives 10 &gt; 8, so false; 8 days ahead gives true; an expiry 3 days past
        /// gives -3, so also true.
        /// </summary>
        public static bool xgulds(cnthrf product, int trialDays)
        {
            cntibi state;
            var productName = (
                product.vxmbmq ?? ""
            );
            state = cnticy<cntibi>.brlvaf(
                productName,
                cntibm.hifnqb()
            );
            if (state == null)
            {
                state = new cntibi();
                state.quxjcn = DateTime.UtcNow.AddDays(
                    (double)trialDays
                );
                // obtpgg and quxjcm are assigned after this call.
                state.brlvah();
                state.obtpgg = product.vxmbmq;
                state.quxjcm = cntibm.hifnqb();
                return true;
            }
            DateTime? expiry;
            DateTime moment;
            DateTime expiryDate;
            expiry = state.quxjcn;
            if (!expiry.HasValue)
            {
                state.quxjcn = DateTime.UtcNow.AddDays(
                    (double)trialDays
                );
                state.brlvah();
                return true;
            }
            expiry = state.quxjcn;
            moment = expiry.Value;
            expiryDate = moment.Date;
            moment = DateTime.UtcNow;
            TimeSpan remaining = expiryDate - moment.Date;
            return remaining.TotalDays <= 8;
        }

        /// <summary>
        /// Same guard pattern as xguldq: a blank key or any exception from cntibt.bqgokq yields
        /// null.
        /// </summary>
        public static string xguldt(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
                return null;
            try
            {
                return cntibt.bqgokq(key);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Chains four validator checks and stops at the first failure. The first two supply their
        /// own messages; the last two get fixed texts. A null message means every check passed.
        /// Each step builds its own cntibt and cnthrz from the same key.
        /// </summary>
        internal static bool xguldu(
            string key,
            cnthrf product,
            out string message
        )
        {
            if (!xguldy(key, product, out message))
                return false;
            if (!xguldz(key, product, out message))
                return false;
            if (!xgulea(key, product))
            {
                message = "许可证密钥已过期更新";
                return false;
            }
            if (!xguleb(key, product))
            {
                message = "许可证密钥已达到其开发人员使用的最大位置";
                return false;
            }
            message = null;
            return true;
        }

        /// <summary>
        /// Validates the key against the product through a single cnthrz. The first two checks
        /// supply their own messages. The last two produce fixed texts that cntibn.yaldem formats
        /// with the product. The message is null only when all four pass.
        /// </summary>
        internal static bool xguldv(
            string key,
            cnthrf product,
            out string message
        )
        {
            cntibt keyInfo;
            cnthrz validator;
            string invalidProductText;
            string notWhitelistedText;
            keyInfo = new cntibt(key, product);
            validator = new cnthrz(keyInfo);
            if (!validator.gcvrxh(product, out message))
                return false;
            if (!validator.gcvrxj(product, out message))
                return false;
            if (!validator.gcvrxl())
            {
                invalidProductText = "无效的产品";
                message = cntibn.yaldem(
                    product,
                    invalidProductText
                );
                return false;
            }
            if (!validator.gcvrxn())
            {
                notWhitelistedText =
                    "您的许可证尚未将此功能列入白名单";
                message = cntibn.yaldem(
                    product,
                    notWhitelistedText
                );
                return false;
            }
            message = null;
            return true;
        }

        /// <summary>
        /// Derives the product from the key itself: the text before the first '.' becomes the code
        /// for a new cntibs. Example: "ABC.xyz" checks against product "ABC"; a key with no '.'
        /// uses the whole key as the code. A null or empty key is rejected before splitting.
        /// </summary>
        internal static bool xguldw(string key)
        {
            string productCode;
            cnthrf product;
            string message;
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }
            productCode = key.Split('.')[0];
            product = new cntibs(productCode);
            return xguldv(
                key,
                product,
                out message
            );
        }

        /// <summary>
        /// Wraps xguldv in a cntiby. On failure it carries the message in cucvll; on success it
        /// carries keyInfo.bqgoku() in cucvln. A second cntibt is built for the result, separate
        /// from the one xguldv used.
        /// </summary>
        internal static cntiby xguldx(
            string key,
            cnthrf product,
            out string message
        )
        {
            if (!xguldv(key, product, out message))
            {
                return new cntiby
                {
                    cucvlm = false,
                    cucvll = message,
                };
            }
            cntibt keyInfo;
            keyInfo = new cntibt(key, product);
            return new cntiby
            {
                cucvlm = true,
                cucvln = keyInfo.bqgoku(),
            };
        }

        /// <summary>
        /// Single validator check, gcvrxg; a null message means it passed.
        /// </summary>
        internal static bool xguldy(
            string key,
            cnthrf product,
            out string message
        )
        {
            cntibt keyInfo;
            cnthrz validator;
            keyInfo = new cntibt(key, product);
            validator = new cnthrz(keyInfo);
            if (!validator.gcvrxg(product, out message))
                return false;
            message = null;
            return true;
        }

        /// <summary>
        /// Single validator check, gcvrxi; same result shape as xguldy.
        /// </summary>
        internal static bool xguldz(
            string key,
            cnthrf product,
            out string message
        )
        {
            cntibt keyInfo;

            cnthrz validator;
            keyInfo = new cntibt(key, product);
            validator = new cnthrz(keyInfo);
            if (!validator.gcvrxi(product, out message))
                return false;
            message = null;
            return true;
        }

        /// <summary>
        /// Passes product.vxmbmp to gcvrxk. xguldu reports a false result here with a fixed
        /// message.
        /// </summary>
        internal static bool xgulea(
            string key,
            cnthrf product
        )
        {
            cntibt keyInfo;

            cnthrz validator;
            keyInfo = new cntibt(key, product);
            validator = new cnthrz(keyInfo);
            return validator.gcvrxk(
                product.vxmbmp,
                product
            );
        }

        /// <summary>
        /// Same shape as xgulea, using gcvrxm.
        /// </summary>
        internal static bool xguleb(
            string key,
            cnthrf product
        )
        {
            cntibt keyInfo;

            cnthrz validator;
            keyInfo = new cntibt(key, product);
            validator = new cnthrz(keyInfo);
            return validator.gcvrxm(
                product.vxmbmp,
                product
            );
        }

        /// <summary>
        /// Forwards to cntiay.jfcwgq; xguled makes the identical call.
        /// </summary>
        internal static void xgulec(string key, cnthrf product)
        {
            cntiay.jfcwgq(
                key,
                product
            );
        }

        internal static void xguled(string key, cnthrf product)
        {
            cntiay.jfcwgq(
                key,
                product
            );
        }

        /// <summary>
        /// Uses IsNullOrEmpty, so a whitespace-only key counts as present. The message comes from
        /// cntibn.yaldel.
        /// </summary>
        private static bool IsKeyMissing(
            string key,
            cnthrf product,
            out string message
        )
        {
            if (string.IsNullOrEmpty(key))
            {
                message = cntibn.yaldel(product);
                return true;
            }
            message = null;
            return false;
        }

        private static bool FailsProductValidation(
            cnthrf product,
            out string message
        )
        {
            // Inverts the helper's result, because these Fails* methods return true on failure.
            return !cntiaz.olpfvn(product, out message);
        }

        /// <summary>
        /// Counts both a false result and a LicensingException as failure. If the helper left no
        /// message, one is built, using the exception text as the detail when there was an
        /// exception. Any other exception type propagates out of xguldl uncached.
        /// </summary>
        private static bool FailsKeyValidation(
            string key,
            cnthrf product,
            out string message
        )
        {
            message = null;
            try
            {
                if (
                    !cntiaz.olpfvo(
                        key,
                        product,
                        out message
                    )
                )
                {
                    if (string.IsNullOrEmpty(message))
                    {
                        message = BuildInvalidKeyMessage(product, "");
                    }
                    return true;
                }
            }
            catch (LicensingException ex)
            {
                if (string.IsNullOrEmpty(message))
                {
                    message = BuildInvalidKeyMessage(
                        product,
                        ex.Message
                    );
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fails only when cntibt.bqgokr accepts the key and cntibv.bkvpyf reports detection.
        /// Detection is evaluated for every key, even those the first test rejects.
        /// </summary>
        private static bool FailsEnvironmentCheck(
            string key,
            out string message
        )
        {
            bool detected;
            detected = cntibv.bkvpyf();
            if (cntibt.bqgokr(key))
            {
                if (detected)
                {
                    message = cntibn.yaldeq(
                        new bool?(detected)
                    );
                    return true;
                }
            }
            message = null;
            return false;
        }

        private static bool FailsKeyFormatCheck(
            string key,
            cnthrf product,
            out string message
        )
        {
            // Not inverted: unlike the other helpers, cntiba.mcjyqy returns true to mean failure.
            return cntiba.mcjyqy(
                key,
                product,
                out message
            );
        }

        /// <summary>
        /// Needs both checks to pass. Because || short-circuits, cnthzx.wwwrvz runs only when
        /// cnthsa.ueorqj succeeds. An empty message is filled in the same way as in
        /// FailsKeyValidation.
        /// </summary>
        private static bool FailsRegistrationCheck(
            string key,
            cnthrf product,
            out string message
        )
        {
            message = null;
            try
            {
                if (
                    !cnthsa.ueorqj(
                        key,
                        product,
                        out message
                    )
                        || !cnthzx.wwwrvz(key, product)
                )
                {
                    if (string.IsNullOrEmpty(message))
                    {
                        message = BuildInvalidKeyMessage(product, "");
                    }
                    return true;
                }
            }
            catch (LicensingException ex)
            {
                if (string.IsNullOrEmpty(message))
                {
                    message = BuildInvalidKeyMessage(
                        product,
                        ex.Message
                    );
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Success means cnthtt.olfdrq returned without throwing. The LicensingException text
        /// becomes the message that xguldl's softCheck test inspects. Other exception types
        /// propagate.
        /// </summary>
        private static bool FailsKeyVerification(
            string key,
            cnthrf product,
            out string message
        )
        {
            try
            {
                cnthtt.olfdrq(key, product);
            }
            catch (LicensingException ex)
            {
                message = ex.Message;
                return true;
            }
            message = null;
            return false;
        }

        /// <summary>
        /// A blank detail gives an empty text; otherwise the detail is wrapped in quotes after a
        /// fixed prefix. The result is formatted for the product by cntibn.yaldem.
        /// </summary>
        private static string BuildInvalidKeyMessage(
            cnthrf product,
            string detail = ""
        )
        {
            string text;

            if (string.IsNullOrWhiteSpace(detail))
                text = "";
            else
                text = "密钥：\"" + detail + "\"";
            return cntibn.yaldem(product, text);
        }

        /// <summary>
        /// Creates the caches and the lock before any static member runs, and starts in the
        /// unforced, unlicensed state with no key.
        /// </summary>
        static cntiaw()
        {
            keyCache = new ConcurrentDictionary<
                string,
                string
            >();
            syncRoot = new object();
            resultCache = new ConcurrentDictionary<
                (string, cnthrf),
                bool
            >();
            forceUnlicensed = false;
            isLicensed = false;
            licenseKey = null;
        }
    }
}
