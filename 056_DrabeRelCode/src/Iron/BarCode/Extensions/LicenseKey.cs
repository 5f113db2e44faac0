/*
 * Turns a license key string into named fields and answers questions about its tier, features,
 * version target and expiry. Two key layouts are handled, chosen by orrbdk.yctayn. A key classed
 * as orrbdj.ak1k1b is read by orrbdn.ojfyhu and its fields are copied from the resulting object.
 * Any other key is normalized, checked by ValidateKeyFormat, split on a separator character, and
 * read by position from both ends. Instance properties work on fields set once in the constructor,
 * while the static Is...Key helpers repeat the same two-way parsing on a raw string without
 * building an instance, so empty or short keys get an early return instead of an exception.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using IronSoftware.Exceptions;
using static IronSoftware.Logger;

namespace Iron.BarCode.Extensions
{
    internal class LicenseKey
    {
        /// <summary>
        /// Token strings are loaded once during static initialization. Tiers are matched as
        /// prefixes of the tier text, and features are matched inside the feature text, both with
        /// KeyComparison.
        /// </summary>
        private static readonly string FEATURE_A = orrbkm.jcomod(7521);
        private static readonly string FEATURE_A_ALT = orrbkm.jcomod(7540);
        private static readonly string FEATURE_B = orrbkm.jcomod(7457);
        private static readonly string FEATURE_C = orrbkm.jcomod(7435);
        private static readonly string FEATURE_B_LEGACY = orrbkm.jcomod(7445);
        public static readonly string TIER_B = orrbkm.jcomod(7666);
        public static readonly string TIER_C = orrbkm.jcomod(7641);
        public static readonly string TIER_A = orrbkm.jcomod(7608);

        public const  int LICENSE_KEY_LENGTH               = 12;

        /// <summary>
        /// Every tier and feature comparison in the class uses this, so the tokens match whatever
        /// the letter case of the key.
        /// </summary>
        private const StringComparison KeyComparison = StringComparison.InvariantCultureIgnoreCase;

        /// <summary>
        /// Removes every match of one regex pattern, then passes the result through orrbcy.sjykcv
        /// with two more strings. Every positional split in the class runs on this output, so the
        /// piece indexes depend on this cleanup happening first.
        /// </summary>
        private static string NormalizeLicenseKey(string key)
        {
            string cleaned = System.Text.RegularExpressions.Regex.Replace(key, orrbkm.jcomod(7213), ""); // 7213
            cleaned = orrbcy.sjykcv(cleaned, orrbkm.jcomod(7207), orrbkm.jcomod(7176)); // 7207, 7176
            return cleaned;
        }

        /// <summary>
        /// Keeps only the trailing pieces, as many as orrbkn.jcomog(3), in their original order.
        /// For pieces p1..p5, the first Reverse gives p5..p1, Take keeps the leading k, and the
        /// second Reverse restores left-to-right order before joining.
        /// </summary>
        private static string TakeLastThreeParts(string value)
        {
            string[] parts = value.Split((char)orrbkn.jcomog(145));
            return string.Join(orrbkm.jcomod(7180), parts.Reverse().Take(orrbkn.jcomog(3)).Reverse().ToArray()); // 7180
        }

        /// <summary>
        /// Any failure, whether from the trimming or from ParseExact, is logged in red and rethrown
        /// as a LicensingException. Only the inner exception's message is kept, together with the
        /// untrimmed input text.
        /// </summary>
        private static DateTime ParseExpirationDate(string expDateString)
        {
            try
            {
                // Leading pieces are dropped first, so the ParseExact format only has to describe
                // the trailing pieces.
                string adjustedDateString = TakeLastThreeParts(expDateString);
                DateTime expirationDate = DateTime.ParseExact(adjustedDateString, orrbkm.jcomod(7406), CultureInfo.InvariantCulture); // 7406
                return expirationDate;
            }
            catch (System.Exception e)
            {
                string message = orrbkm.jcomod(7362) // 7362
                    + e.Message                      // dynamic
                    + orrbkm.jcomod(7388)            // 7388
                    + expDateString                  // dynamic
                    + orrbkm.jcomod(7522);           // 7522

                Log(message, ConsoleColor.Red);
                throw new LicensingException(message);
            }
        }

        /// <summary>
        /// legacyKey is set only for orrbdj.ak1k1b keys and stays null otherwise.
        /// CheckLicenseKeyAttributes and VersionTarget branch on that null.
        /// </summary>
        private readonly orrbdn   legacyKey;
        private readonly string   key;
        private readonly orrbdj   keyType;
        private readonly orrash   context;
        private readonly string   issuer;
        private readonly string   reference;
        private readonly string   serial;
        private readonly string   payload;
        private readonly string   issuerVersion;
        private readonly string   tier;
        private readonly string   features;
        private readonly string   expirationText;
        private readonly DateTime expirationDate;

        public string       Key                 => this.key;
        public orrbdj       KeyType             => this.keyType;
        public orrash       Context             => this.context;
        public string       Issuer              => this.issuer;
        public string       Reference           => this.reference;
        public string       Serial              => this.serial;
        public string       Payload             => this.payload;
        public string       IssuerVersion       => this.issuerVersion;
        public string       Tier                => this.tier;
        public string       Features            => this.features;
        public string       ExpirationText      => this.expirationText;
        public DateTime     ExpirationDate      => this.expirationDate;

        // Key characteristics
        public bool IsTierA
        {
            get
            {
                // A prefix test, so a tier text that has extra characters after the token still
                // counts as this tier.
                return this.Tier.StartsWith(TIER_A, KeyComparison);
            }
        }
        public bool IsTierB
        {
            get
            {
                return this.Tier.StartsWith(TIER_B, KeyComparison);
            }
        }
        public bool IsTierC
        {
            get
            {
                return this.Tier.StartsWith(TIER_C, KeyComparison);
            }
        }

        public bool HasFeatureA
        {
            get
            {
                return HasFeature(FEATURE_A);
            }
        }

        /// <summary>
        /// Accepts either the main token or its alternative spelling. Several combined predicates
        /// below build on this one.
        /// </summary>
        public bool HasFeatureAOrAlt
        {
            get
            {
                return HasFeature(FEATURE_A) || HasFeature(FEATURE_A_ALT);
            }
        }

        /// <summary>
        /// The token checked depends on the layout: FEATURE_B_LEGACY for orrbdj.ak1k1b keys and
        /// FEATURE_B for the rest, as chosen by GetEditionFeature.
        /// </summary>
        public bool HasFeatureB
        {
            get
            {
                return HasFeature(GetEditionFeature(this.KeyType));
            }
        }

        public bool HasFeatureC
        {
            get
            {
                return HasFeature(FEATURE_C);
            }
        }

        /// <summary>
        /// Only tier B keys read a version. A legacy key uses legacyKey.tgursz, while a delimited
        /// key has a null legacyKey, so GetVersionTarget parses Features instead. Every other tier
        /// gets orrbkn.jcomog(1).
        /// </summary>
        public int VersionTarget
        {
            get
            {
                if (this.IsTierB) return GetVersionTarget(this.legacyKey, this.Features); else return orrbkn.jcomog(1);
            }
        }

        public bool IsTierAWithoutFeatureA
        {
            get
            {
                return !this.HasFeatureAOrAlt && this.IsTierA;
            }
        }

        public bool IsTierAWithoutFeatureAOrB
        {
            get
            {
                return !this.HasFeatureAOrAlt && !this.HasFeatureB && this.IsTierA;
            }
        }

        public bool IsFeatureAOrTierB
        {
            get
            {
                // Tier A wins over tier B here, so a tier text that starts with both tokens is not
                // counted through the tier branch.
                return this.HasFeatureAOrAlt || (!this.IsTierA && this.IsTierB);
            }
        }

        public bool IsFeatureBWithoutTierAOrFeatureA
        {
            get
            {
                // Only the main FEATURE_A token is checked, not the alternative spelling that
                // HasFeatureAOrAlt also accepts.
                return !this.IsTierA && !this.HasFeatureA && this.HasFeatureB;
            }
        }

        /// <summary>
        /// A null or empty key is logged and rejected, but a whitespace-only key goes on to
        /// parsing. Legacy keys get empty serial, payload and issuer version. In the delimited
        /// branch, the first three pieces are taken from the front and the rest are counted from
        /// the end.
        /// </summary>
        public LicenseKey(string key, orrash context)
        {
            // empty checker
            if (key == null || key == "")
            {
                string message = orrbkm.jcomod(1754); // 1754
                Log(message, ConsoleColor.Red);
                throw new LicensingException(message);
            }

            this.key = key;
            this.context = context;

            // This classification picks the branch below, and HasFeature, GetEditionFeature and
            // IsOnOrAfterExpiration all branch on it again later.
            this.keyType = orrbdk.yctayn(key);
            if (this.KeyType == orrbdj.ak1k1b)
            {
                this.legacyKey = ReadLegacyKey(key, context);
                this.issuer = this.legacyKey.tgurst;
                // Reference joins two legacy fields with a separator string.
                this.reference = this.legacyKey.tgursu + orrbkm.jcomod(1678) + this.legacyKey.tgursv; // 1678
                this.features = this.legacyKey.tgursw;
                this.expirationText = this.legacyKey.tgurtb;
                this.expirationDate = this.legacyKey.tgursy;
                this.tier = GetTierName(this.legacyKey.tgursx);
                this.serial = string.Empty;
                this.payload = string.Empty;
                this.issuerVersion = string.Empty;
            }
            else
            {
                string verifiedKey = ValidateKeyFormat(key, context);
                // ValidateKeyFormat has already required at least orrbkn.jcomog(77) pieces, and
                // the fixed indexes below rely on that count.
                string[] attrs = verifiedKey.Split(new[] { (char)orrbkn.jcomog(95) });

                this.issuer = attrs[0];
                this.reference = attrs[1];
                this.serial = attrs[2];
                // Joins the middle pieces after the first three, attrs.Length minus
                // orrbkn.jcomog(55) of them, and then reverses the whole string character by
                // character. For example, writing the separator as S, "ab" and "cd" join to
                // "abScd", which reversal turns into "dcSba".
                this.payload = new string(string.Join(orrbkm.jcomod(1671), attrs.Skip(orrbkn.jcomog(3)).Take(attrs.Length - orrbkn.jcomog(55))).Reverse().ToArray()); // 1671
                this.issuerVersion = attrs[attrs.Length - orrbkn.jcomog(4)];
                this.tier = attrs[attrs.Length - orrbkn.jcomog(3)];
                this.features = attrs[attrs.Length - orrbkn.jcomog(0)];
                this.expirationText = attrs[attrs.Length - orrbkn.jcomog(2)];
                // The date is parsed immediately, so bad date text makes construction throw a
                // LicensingException.
                this.expirationDate = ParseExpirationDate(this.ExpirationText);
            }
        }

        /// <summary>
        /// Reads a license key.
        /// </summary>
        /// <param name="key">License key</param>
        /// <param name="context">Context of the license key</param>
        /// <returns>Returns null if provided key is invalid for any reason.</returns>
        public static LicenseKey TryReadKey(string key, orrash context)
        {
            // Catches every exception from the constructor, including ArgumentOutOfRangeException
            // from GetTierName and LicensingException from validation. Only the exception message
            // is logged.
            try
            {
                return new LicenseKey(key, context);
            }
            catch (System.Exception e)
            {
                Log(orrbkm.jcomod(1874) + e.Message + orrbkm.jcomod(2028), ConsoleColor.Red); // 1874, 2028
            }
            return null;
        }

        /// <summary>
        /// Convenience overload that discards the error detail.
        /// </summary>
        public bool CheckLicenseKeyAttributes(orrbeh currentLicense = null)
        {
            orrbdl _;
            return this.CheckLicenseKeyAttributes(out _, currentLicense);
        }

        /// <summary>
        /// err keeps its default unless the legacy check sets it. When currentLicense is null,
        /// orrbeh.goocct is passed in its place.
        /// </summary>
        internal bool CheckLicenseKeyAttributes(out orrbdl err, orrbeh currentLicense = null)
        {
            err = default(orrbdl);

            if (this.legacyKey != null)
            {
                return this.legacyKey.ojfyhx(currentLicense ?? orrbeh.goocct, out err);
            }

            // Delimited keys have a null legacyKey, so no attribute check runs for them and they
            // get this fixed result.
            return orrbkn.jcomog(1) != 0;
        }

        // Computes a hash of the License Key and returns it
        //  if the key is a legacy key that can be read,
        //  or an empty hash otherwise
        public static bool TryGetHash(string licenseKey, out string hash)
        {
            // The hash stays empty on the early return, which covers both non-legacy keys and
            // legacy keys that produced no object.
            hash = string.Empty;

            orrbdn lic;
            if (!TryReadLegacyKey(licenseKey, out lic) || lic == null) return orrbkn.jcomog(1) != 0;

            using (var sha256 = System.Security.Cryptography.SHA256.Create())
            {
                // Hashes the bytes from lic.ojfyht() with SHA-256, converts them with
                // orrbco.qwubqr, and keeps a fixed-length slice of that text.
                hash = orrbco.qwubqr(sha256.ComputeHash(lic.ojfyht())).Substring(orrbkn.jcomog(1), orrbkn.jcomog(56));
                return orrbkn.jcomog(2) != 0;
            }

        }

        /// <summary>
        /// Only readable legacy keys are checked, through lic.ojfyhw against currentLicense or
        /// orrbeh.goocct. Every other key gets the fixed result.
        /// </summary>
        public static bool IsCurrentVersionKey(string licenseKey, orrbeh currentLicense = null)
        {
            orrbdn lic;
            if (TryReadLegacyKey(licenseKey, out lic) && lic != null)
            {
                return lic.ojfyhw(currentLicense ?? orrbeh.goocct);
            }
            return orrbkn.jcomog(1) != 0;
        }

        /// <summary>
        /// Fails in two ways. If orrbdn.ojfyhu cannot read the key, the exception text includes the
        /// context's uqotxq and a masked key, never the full key. If a context is given and
        /// lic.ojfyhy rejects its uqotxq, a second exception is thrown. With a null context the
        /// second check is skipped.
        /// </summary>
        private static orrbdn ReadLegacyKey(string key, orrash context)
        {
            orrbdn lic;
            if (!orrbdn.ojfyhu(key, out lic))
            {
                string message = orrbkm.jcomod(2046); // 2046
                Log(message, ConsoleColor.Red);

                throw new LicensingException(
                    orrbkm.jcomod(2005) // 2005
                    + (context != null ? context.uqotxq : null)
                    + orrbkm.jcomod(1964)    // 1964
                    + MaskKey(key)           // dynamic
                    + orrbkm.jcomod(1923)    // 1923
                    );
            }
            else if (context != null && !lic.ojfyhy(context.uqotxq))
            {
                string message = orrbkm.jcomod(205); // 205
                Log(message, ConsoleColor.Red);
                throw new LicensingException(message);
            }
            return lic;
        }

        /// <summary>
        /// The two returns separate legacy-layout keys from all others, and the read result of
        /// ojfyhu is ignored. Callers therefore still null-check lic.
        /// </summary>
        private static bool TryReadLegacyKey(string key, out orrbdn lic)
        {
            lic = null;
            if (orrbdk.yctayn(key) != orrbdj.ak1k1b) return orrbkn.jcomog(1) != 0;
            orrbdn.ojfyhu(key, out lic);
            return orrbkn.jcomog(2) != 0;
        }

        /// <summary>
        /// Only three legacy tier values are mapped. Any other value throws, which makes the
        /// constructor fail and TryReadKey return null.
        /// </summary>
        private static string GetTierName(orrbdm legacyTier)
        {
            switch (legacyTier)
            {
                case orrbdm.rfhrfg:
                    return TIER_C;
                case orrbdm.rfhrfh:
                    return TIER_B;
                case orrbdm.rfhrfi:
                    return TIER_A;
                default:
                    throw new ArgumentOutOfRangeException(orrbkm.jcomod(165)); // 165
            }
        }

        /// <summary>
        /// A null key or one of up to 8 characters is fully hidden, while a longer key keeps its
        /// first 4 characters. For example, "ABCDEFGHIJ" becomes "ABCD****".
        /// </summary>
        private static string MaskKey(string key)
        {
            if (key == null || key.Length <= 8) return "****";
            return key.Substring(0, 4) + "****";
        }

        /// <summary>
        /// Unlike the constructor, the delimited path here skips ValidateKeyFormat, so the key's
        /// prefix is never checked. Only the piece count and the tier piece are tested.
        /// </summary>
        public static bool IsTierBKey(string licenseKey)
        {
            if (licenseKey == null || licenseKey == "") return orrbkn.jcomog(1) != 0;

            orrbdn lic;
            if (TryReadLegacyKey(licenseKey, out lic))
            {
                if (lic == null) return orrbkn.jcomog(1) != 0;
                return lic.tgursx == orrbdm.rfhrfh;
            }

            licenseKey = NormalizeLicenseKey(licenseKey);
            string[] keyParts = licenseKey.Split((char)orrbkn.jcomog(95));
            if (keyParts.Length < orrbkn.jcomog(77)) return orrbkn.jcomog(1) != 0;
            string tierFlag = keyParts[keyParts.Length - orrbkn.jcomog(3)];
            return tierFlag.StartsWith(TIER_B, KeyComparison);
        }

        public static bool IsFeatureAKey(string licenseKey)
        {
            if (licenseKey == null || licenseKey == "") return orrbkn.jcomog(1) != 0;

            orrbdn lic;
            if (TryReadLegacyKey(licenseKey, out lic))
            {
                if (lic == null) return orrbkn.jcomog(1) != 0;
                // Legacy keys use whole-segment matching, while the delimited path below uses
                // orrbcy.sjykcy with KeyComparison.
                return ContainsSegment(lic.tgursw, FEATURE_A)
                    || ContainsSegment(lic.tgursw, FEATURE_A_ALT);
            }

            licenseKey = NormalizeLicenseKey(licenseKey);
            string[] keyParts = licenseKey.Split((char)orrbkn.jcomog(95));

            if (keyParts.Length < orrbkn.jcomog(77)) return orrbkn.jcomog(1) != 0;

            string featureFlags = keyParts[keyParts.Length - orrbkn.jcomog(0)];

            return orrbcy.sjykcy(featureFlags, FEATURE_A, KeyComparison) || orrbcy.sjykcy(featureFlags, FEATURE_A_ALT, KeyComparison);
        }

        /// <summary>
        /// A key counts only if it is tier A and has none of the A, B or C feature tokens. The B
        /// token is FEATURE_B_LEGACY for legacy keys and FEATURE_B for delimited ones, and the
        /// alternative A spelling is not excluded.
        /// </summary>
        public static bool IsPlainTierAKey(string licenseKey)
        {
            if (licenseKey == null || licenseKey == "") return orrbkn.jcomog(1) != 0;

            orrbdn lic;
            if (TryReadLegacyKey(licenseKey, out lic))
            {
                if (lic != null
                    && !ContainsSegment(lic.tgursw, FEATURE_A)
                    && !ContainsSegment(lic.tgursw, FEATURE_B_LEGACY)
                    && !ContainsSegment(lic.tgursw, FEATURE_C))
                {
                    return lic.tgursx == orrbdm.rfhrfi;
                }
                // Reached when the legacy read gave no object or any excluded feature is present.
                return orrbkn.jcomog(1) != 0;
            }
            licenseKey = NormalizeLicenseKey(licenseKey);
            string[] keyParts = licenseKey.Split((char)orrbkn.jcomog(95));
            if (keyParts.Length < orrbkn.jcomog(77)) return orrbkn.jcomog(1) != 0;

            string tierFlag = keyParts[keyParts.Length - orrbkn.jcomog(3)];
            string featureFlags = keyParts[keyParts.Length - orrbkn.jcomog(0)];
            return !orrbcy.sjykcy(featureFlags, FEATURE_A, KeyComparison)
                && !orrbcy.sjykcy(featureFlags, FEATURE_B, KeyComparison)
                && !orrbcy.sjykcy(featureFlags, FEATURE_C, KeyComparison)
                && tierFlag.StartsWith(TIER_A, KeyComparison);
        }

        /// <summary>
        /// Requires tier A plus the C feature in both layouts. A legacy key that is unreadable or
        /// of another tier gets the fixed result.
        /// </summary>
        public static bool IsTierAWithFeatureCKey(string licenseKey)
        {
            if (licenseKey == null || licenseKey == "") return orrbkn.jcomog(1) != 0;

            orrbdn lic;
            if (TryReadLegacyKey(licenseKey, out lic))
            {
                if (lic != null && lic.tgursx == orrbdm.rfhrfi)
                {
                    return ContainsSegment(lic.tgursw, FEATURE_C);
                }
                return orrbkn.jcomog(1) != 0;
            }
            licenseKey = NormalizeLicenseKey(licenseKey);
            string[] keyParts = licenseKey.Split((char)orrbkn.jcomog(95));
            if (keyParts.Length < orrbkn.jcomog(77)) return orrbkn.jcomog(1) != 0;
            string tierFlag = keyParts[keyParts.Length - orrbkn.jcomog(3)];
            string featureFlags = keyParts[keyParts.Length - orrbkn.jcomog(0)];
            return tierFlag.StartsWith(TIER_A, KeyComparison) && orrbcy.sjykcy(featureFlags, FEATURE_C, KeyComparison);
        }

        /// <summary>
        /// Returns one of several fixed description strings, or null for empty, unreadable, short
        /// or unmatched keys. Tiers are tested in the order A, B, C, so a tier text that starts
        /// with several tokens gets the first match.
        /// </summary>
        public static string GetKeyDescriptionOrNull(string licenseKey)
        {
            if (licenseKey == null || licenseKey == "") return null;

            orrbdn lic;
            if (TryReadLegacyKey(licenseKey, out lic))
            {
                if (lic != null) return DescribeLegacyKey(lic);
                return null;
            }

            licenseKey = NormalizeLicenseKey(licenseKey);
            string[] keyParts = licenseKey.Split((char)orrbkn.jcomog(95));
            if (keyParts.Length < orrbkn.jcomog(77)) return null;

            string tierFlag = keyParts[keyParts.Length - orrbkn.jcomog(3)];
            string featureFlags = keyParts[keyParts.Length - orrbkn.jcomog(0)];

            if (tierFlag.StartsWith(TIER_A, KeyComparison))
            {
                if (!orrbcy.sjykcy(featureFlags, FEATURE_C, KeyComparison)) return orrbkm.jcomod(180); // 180
                else return orrbkm.jcomod(142); // 142
            }
            else if (tierFlag.StartsWith(TIER_B, KeyComparison))
            {
                return orrbkm.jcomod(134); // 134
            }
            else if (tierFlag.StartsWith(TIER_C, KeyComparison))
            {
                // Within tier C, the A feature is checked before the B feature.
                if (orrbcy.sjykcy(featureFlags, FEATURE_A, KeyComparison)) return orrbkm.jcomod(365); // 365
                else if (orrbcy.sjykcy(featureFlags, FEATURE_B, KeyComparison)) return orrbkm.jcomod(368); // 368
                else return orrbkm.jcomod(329); // 329
            }

            return null;
        }

        public static bool IsFeatureCKey(string licenseKey)
        {
            if (licenseKey == null || licenseKey == "") return orrbkn.jcomog(1) != 0;

            orrbdn lic;
            if (TryReadLegacyKey(licenseKey, out lic))
            {
                if (lic != null) return ContainsSegment(lic.tgursw, FEATURE_C);
                return orrbkn.jcomog(1) != 0;
            }

            licenseKey = NormalizeLicenseKey(licenseKey);
            string[] keyParts = licenseKey.Split((char)orrbkn.jcomog(95));
            if (keyParts.Length < orrbkn.jcomog(77)) return orrbkn.jcomog(1) != 0;

            string featureFlags = keyParts[keyParts.Length - orrbkn.jcomog(0)];
            return orrbcy.sjykcy(featureFlags, FEATURE_C, KeyComparison);
        }

        /// <summary>
        /// Unlike the VersionTarget property, this applies no tier check. Any key with the right
        /// shape has its feature text parsed for a version.
        /// </summary>
        public static int GetVersionTargetOrDefault(string licenseKey)
        {
            if (licenseKey == null || licenseKey == "") return orrbkn.jcomog(1);

            orrbdn lic;
            if (TryReadLegacyKey(licenseKey, out lic))
            {
                // lic may be null here, and GetVersionTarget handles that case.
                return GetVersionTarget(lic, lic?.tgursw);
            }

            licenseKey = NormalizeLicenseKey(licenseKey);

            string[] keyParts = licenseKey.Split((char)orrbkn.jcomog(95));
            if (keyParts.Length < orrbkn.jcomog(77)) return orrbkn.jcomog(1);

            string featureFlags = keyParts[keyParts.Length - orrbkn.jcomog(0)];

            return ParseVersion(featureFlags);
        }

        /// <summary>
        /// With a legacy object, a missing tgursz becomes 0 through GetValueOrDefault, which
        /// differs from the orrbkn.jcomog(1) fallback used when there is no object.
        /// </summary>
        private static int GetVersionTarget(orrbdn lk, string versionField)
        {
            if (lk == null)
            {
                return versionField == null ? orrbkn.jcomog(1) : ParseVersion(versionField);
            }
            return lk.tgursz.GetValueOrDefault();
        }

        /// <summary>
        /// Despite the name, a delimited key with unparsable date text makes ParseExpirationDate
        /// throw instead of returning null. An unreadable legacy key gives null through lic?.
        /// </summary>
        public static DateTime? GetExpirationOrNull(string licenseKey)
        {
            if (licenseKey == null || licenseKey == "") return null;

            orrbdn lic;
            if (TryReadLegacyKey(licenseKey, out lic))
            {
                return lic?.tgursy;
            }

            licenseKey = NormalizeLicenseKey(licenseKey);

            string[] keyParts = licenseKey.Split((char)orrbkn.jcomog(95));
            if (keyParts.Length < orrbkn.jcomog(77)) return null;
            string expDate = keyParts[keyParts.Length - orrbkn.jcomog(2)];
            return ParseExpirationDate(expDate);
        }

        /// <summary>
        /// Delimited keys and tier B keys return the fixed result without comparing dates. Tier A
        /// ignores the argument and uses today's UTC date. Both sides drop the time of day, so an
        /// expiry at 15:00 and a date at 09:00 on the same day compare equal and count as reached.
        /// </summary>
        internal bool IsOnOrAfterExpiration(DateTime date)
        {
            if (this.KeyType != orrbdj.ak1k1b || this.IsTierB)
                return orrbkn.jcomog(1) != 0;

            DateTime checkedDate = this.IsTierA ? DateTime.UtcNow.Date : date.Date;

            return checkedDate >= this.ExpirationDate.Date;
        }

        /// <summary>
        /// Same ordering as the delimited branch of GetKeyDescriptionOrNull, but with legacy enum
        /// tiers. Tier A is split by the C feature, tier B has one description, and the rest are
        /// split first by the A feature and then by FEATURE_B_LEGACY.
        /// </summary>
        private static string DescribeLegacyKey(orrbdn lk)
        {
            if (lk.tgursx == orrbdm.rfhrfi)
            {
                if (!ContainsSegment(lk.tgursw, FEATURE_C))
                {
                    return orrbkm.jcomod(280); // 280
                }
                else
                    return orrbkm.jcomod(481); // 481
            }
            if (lk.tgursx == orrbdm.rfhrfh)
            {
                return orrbkm.jcomod(505); // 505
            }

            if (ContainsSegment(lk.tgursw, FEATURE_A))
            {
                return orrbkm.jcomod(455); // 455
            }
            if (!ContainsSegment(lk.tgursw, FEATURE_B_LEGACY))
            {
                return orrbkm.jcomod(431);// 431
            }
            else
                return orrbkm.jcomod(388);// 388
        }

        private static string GetEditionFeature(orrbdj type)
        {
            if (type != orrbdj.ak1k1b) return FEATURE_B;
            return FEATURE_B_LEGACY;
        }

        /// <summary>
        /// Legacy feature lists are matched as whole segments, while other keys go through
        /// orrbcy.sjykcy.
        /// </summary>
        private bool HasFeature(string value)
        {
            if (this.KeyType != orrbdj.ak1k1b) return orrbcy.sjykcy(this.Features, value, KeyComparison);
            return ContainsSegment(this.Features, value);
        }

        /// <summary>
        /// Wraps both the list and the token in the same delimiter string, so only a whole segment
        /// matches. For example, writing the delimiter as |, "AB|CD" becomes "|AB|CD|", which
        /// contains "|CD|" but not "|C|". A null list gets the fixed result.
        /// </summary>
        private static bool ContainsSegment(string haystack, string needle)
        {
            if(haystack == null) return orrbkn.jcomog(1) != 0;

            return (orrbkm.jcomod(403) + haystack + orrbkm.jcomod(403)).IndexOf(orrbkm.jcomod(403) + needle + orrbkm.jcomod(403), KeyComparison) >= orrbkn.jcomog(1);
        }

        private static int ParseVersion(string ver)
        {
            string verRegex = orrbkm.jcomod(401);
            var m = Regex.Match(ver, verRegex, (RegexOptions)orrbkn.jcomog(52));
            // NumberStyles.None rejects signs, spaces and group separators, and an out-of-range
            // number also fails TryParse. A missing match or a failed parse falls back to
            // orrbkn.jcomog(1).
            if(!m.Success || !int.TryParse(m.Groups[orrbkn.jcomog(2)].Value, NumberStyles.None, CultureInfo.InvariantCulture, out int intVal))
            {
                return orrbkn.jcomog(1);
            }
            return intVal;

        }

        /// <summary>
        /// Returns the normalized key, which the constructor then splits. Without a context, the
        /// expected prefix is the key's own first piece, uppercased and trimmed. With a context, it
        /// is the uqotxq value, uppercased, trimmed and with one substring replaced. A key passes
        /// if it starts with that prefix or with one other fixed string.
        /// </summary>
        private string ValidateKeyFormat(string key, orrash context)
        {
            string initialKey = key;
            key = NormalizeLicenseKey(key);
            string prefix;
            if (context == null)
            {
                prefix = key.Split((char)orrbkn.jcomog(95)).First().ToUpperInvariant().Trim();
            }
            else
            {
                prefix = context.uqotxq.ToUpperInvariant().Trim().Replace(orrbkm.jcomod(580), orrbkm.jcomod(515));
            }

            if (!key.StartsWith(prefix, KeyComparison) && !key.StartsWith(orrbkm.jcomod(513), KeyComparison))
            {
                string message = orrbkm.jcomod(739); // 739
                Log(message, ConsoleColor.Red);

                throw new LicensingException(message);
            }
            // Too few pieces is rejected here, so the constructor's fixed indexes never run on a
            // short key. The exception text shows only the masked original key.
            if (key.Split((char)orrbkn.jcomog(95)).Count() < orrbkn.jcomog(77))
            {
                Log(orrbkm.jcomod(685), ConsoleColor.Red); // 685
                throw new LicensingException(
                    orrbkm.jcomod(858) // 858
                    + (context != null ? context.uqotxq : null)
                    + orrbkm.jcomod(855)    // 855
                    + MaskKey(initialKey)   // dynamic
                    + orrbkm.jcomod(786)    // 786
                    );

            }
            return key;
        }
    }
}
