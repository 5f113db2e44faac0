/*
 * Decides whether a product may run by passing a license key through a fixed chain of checks and
 * keeping the first failure's message. On success the static isValidated flag is set, so later
 * IsLicensed calls return true without repeating the chain. The key comes from the LicenseKey
 * property first, then from a per-product cache, and then from two assembly resources. Setting
 * LicenseKey to a different value clears the flag, and IsBlocked makes every check fail. The
 * internal helpers build new aieuqg and aieugu wrappers around the key on each call and report the
 * result of each step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using IronSoftware.Exceptions;
using IronSoftware;
using Newtonsoft.Json;


namespace Iron.BarCode.Extensions
{
	/// <summary>
	/// License validation helpers
	/// </summary>
	internal static class LicenseValidator
	{
        /// <summary>
        /// Maps a product's uqhewv to the key found for it. An empty string is stored before the
        /// resources are read, so a product whose lookup found nothing keeps returning the empty
        /// string.
        /// </summary>
        private static readonly Dictionary<string, string> licenseKeyCache = new Dictionary<string, string>();
        /// <summary>
        /// Set only at the end of a fully passing IsLicensed chain. Cleared when LicenseKey
        /// receives a different value.
        /// </summary>
        private static bool isValidated = false;
        private static readonly object syncRoot = new object();
        private static string licenseKey = null;

        /// <summary>
        /// When this flag is set, every license check fails.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static bool IsBlocked { get; set; } = false;

        public static string LicenseKey
        {
            get { 
                return licenseKey; 
            }
            set {
                // Only a different value clears the flag, so assigning the same key again keeps an
                // earlier success.
                if (licenseKey != value)
                {
                    isValidated = false;
                    licenseKey = value;
                }
            }
        }

        /// <summary>
		/// Validates the license key of the product and returns True/False value.
		/// </summary>
		/// <param name="product"></param>
		/// <returns></returns>
		public static bool IsLicensed(aieuga product)
        {
            // Checked before the cached flag, so blocking overrides an earlier success.
            if (IsBlocked)
                return false;
            // The lock covers only the read of isValidated. The full check below runs outside it.
            lock (syncRoot)
            if(isValidated)
            return true;
            // The message is discarded. The resolved key may be null or empty, and IsKeyMissing
            // then fails the chain.
            return IsLicensed(product, GetLicenseKey(product), out var message);
        }

		/// <summary>
		/// Validates the license key and returns True/False value and out message.
		/// </summary>
		/// <param name="product"></param>
		/// <param name="key"></param>
		/// <param name="message"></param>
		/// <returns></returns>
		public static bool IsLicensed(aieuga product, string key, out string message)
        {
            message = "";

            if (IsBlocked)
            {
                message = aieuwh.lnhjeq(15423);
                return false;
            }

            // The checks run in a fixed order and stop at the first failure, whose message is
            // returned. Because the missing-key check comes first, the later checks never see a
            // null or empty key.
            if (IsKeyMissing(key, product, out message))
                return false;

            // This check takes only the product, not the key.
            if (FailsMachineCheck(product, out message))
                return false;

            if (FailsPlatformCheck(key, product, out message))
                return false;

            if (FailsDevelopmentCheck(key, out message))
                return false;

            if (FailsProductCheck(key, product, out message))
                return false;

            if (FailsHardwareCheck(key, product, out message))
                return false;

            if (FailsCommercialCheck(key, product, out message))
                return false;

            //all the checks have been passed, cache credentials and return True
            isValidated = true;         
            return true;
        }


        /// <summary>
        /// Reads the named resource from the assembly, trying the name as given, in lower case and with underscores.
        /// </summary>
        public static string? ReadResource(string name, Assembly assembly)
        {
            try
            {
                // Tries three spellings of the name in turn, for example "A.B.Key", then
                // "a.b.key", then "A_B_Key".
                var stream = new aieugo();

                string lngIn = stream.lrmgds(name, assembly);
                if(!string.IsNullOrWhiteSpace(lngIn))
                    return lngIn;

                // check lower case
                lngIn = stream.lrmgds(name.ToLowerInvariant() , assembly);
                if (!string.IsNullOrWhiteSpace(lngIn))
                    return lngIn;

                // check underscore
                lngIn = stream.lrmgds(name.Replace('.', '_'), assembly);
                // The third result is returned as it is, even if it is blank.
                return lngIn;

            }
            catch (Exception ex)
            {
                // Any exception is logged and turned into a null result.
                Logger.Log(aieuwh.lnhjeq(15844), ex, ConsoleColor.DarkRed);
            }
            return null;
        }

        #region API helper methods        
        /// <summary>
        /// Former name of DevelopmentEnvironmentDetected.
        /// </summary>
        /// <returns></returns>
        [Obsolete("The method is renamed to DevelopmentEnvironmentDetected, please use that. This method will be removed in future releases")]
        public static bool RehostedEnvironmentDetected() => DevelopmentEnvironmentDetected();


        /// <summary>
        /// Detects whether the code runs in a development environment, unless license checks are blocked.
        /// </summary>
        /// <returns></returns>
        public static bool DevelopmentEnvironmentDetected() => !IsBlocked && aieuqi.yqxidq();

        /// <summary>
		/// Validates the license key of the product and throws a LicensingException if it is invalid.
		/// </summary>
		/// <param name="product"></param>
		/// <param name="key">The license key; when empty, the configured key is used.</param>
		public static void ValidateLicense(aieuga product, string? key = null)
        {
            // A blocked state throws at once, using the exception's product constructor.
            if (IsBlocked)
                throw new LicensingException(product);

            // A null or whitespace key is replaced by the resolved key, which can still be null.
            if (string.IsNullOrWhiteSpace( key))
                key = GetLicenseKey(product);

            string message;
            // A null message becomes an empty exception message.
            if (!IsLicensed(product, key, out message))
                throw new LicensingException(message ?? "");
        }


		/// <summary>
		/// This static helper method helps to check the validity and extract datetime in a given string
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static DateTime? ParseExpiryDate (string value)
		{
			// Null and blank input give null without calling the parser.
			if (string.IsNullOrWhiteSpace(value))
				return null;

            DateTime? result;
			try
			{
				// Any exception from parsing is swallowed, so invalid text also yields null.
				result = aieuqg.cpkwxs(value);
			}
			catch
			{
				result = null;
			}
			return result;
		}

		/// <summary>
		/// This method gets the license key from the set value, the cache or the product's resources
		/// </summary>
		/// <param name="product"></param>
		/// <returns>the license key, or null if none was found</returns>
		public static string? GetLicenseKey(aieuga product)
        {
            // An explicitly set key always wins and is returned trimmed. A whitespace-only key
            // counts as unset.
            var balnkey = LicenseValidator.LicenseKey?.Trim() ?? "";
            if (!string.IsNullOrWhiteSpace(balnkey)) {
                Logger.Log(aieuwh.lnhjeq(15089), ConsoleColor.DarkYellow);
                return balnkey;
            }

            // A cached entry is returned even when it is the empty placeholder, so the resources
            // are read at most once per product.
            if (licenseKeyCache.ContainsKey(product.uqhewv))
            {
                return licenseKeyCache[product.uqhewv];
            }
            licenseKeyCache.Add(product.uqhewv, "");

            string? lngIn = product.uqhewv + aieuwh.lnhjeq(15055);
            // The first resource name is built from the product's uqhewv, and the resource is read
            // from the product's uqhewt assembly.
            var result = ReadResource(lngIn, product.uqhewt);
            if (result != null && result != "")
            {
                licenseKeyCache[product.uqhewv] = result;
                // Storing the key in LicenseKey makes later calls take the first branch above.
                LicenseKey = result;
                Logger.Log(aieuwh.lnhjeq(15163), ConsoleColor.DarkYellow);
                return result;
            }

            // The fallback name does not depend on the product.
            lngIn = aieuwh.lnhjeq(15119);
            result = ReadResource(lngIn, product.uqhewt);
            if (result != null && result != "")
            {
                licenseKeyCache[product.uqhewv] = result;
                LicenseKey = result;
                Logger.Log(aieuwh.lnhjeq(15215), ConsoleColor.DarkYellow);
                return result;
            }

            return null;
        }
		#endregion




		#region License Cache Miss Check
		/// <summary>
		/// License has cache hit timer.
		/// Returns true once the cached expiry date has been reached.
		/// </summary>
		public static bool HasCacheExpired(aieuga product, int days)
		{
            // Loads the stored entry for this product's uqhewv together with the value from
            // aieupz.swgcpj.
            var licenseCache = aieurg<aieuro>.haffua(product.uqhewv ?? "", aieupz.swgcpj());
            if (licenseCache == null)
            {
                // The first call creates an entry due in days days, calls haffuc on it and reports
                // the cache as not expired.
                licenseCache = new aieuro();
                licenseCache.uromow = DateTime.UtcNow.AddDays(days);
                licenseCache.tqcwuy = product.uqhewv;
                licenseCache.uromov = aieupz.swgcpj();
                licenseCache.haffuc();
                return false;
            }
            else
            {
				if (!licenseCache.uromow.HasValue)
				{
					// An entry with no due date gets one in the same way and is likewise not
					// expired.
					licenseCache.uromow = DateTime.UtcNow.AddDays(days);
                    licenseCache.haffuc();
					return false;
				}

				var extendcache = licenseCache.uromow.Value;
                // Only calendar dates are compared, so the entry counts as expired on its due day.
                // For example, due today at 23:00 UTC and now today at 01:00 gives 0 days, which
                // returns true.
                var extendinterval = extendcache.Date - DateTime.UtcNow.Date;
                return extendinterval.TotalDays <= 0;
            }

		}
		#endregion

		#region Internal methods
		internal static bool CheckLicenseKey(string key, aieuga product, out string? message)
		{
            // Runs format, signature, version and edition in that order. Each step builds its own
            // wrappers, and the first failure sets the message.
            if (!CheckKeyFormat(key, product, out message))
                return false;

            if (!CheckKeySignature(key, product, out message))
                return false;

            if (!MatchesProductVersion(key, product))
            {
                message = aieuwh.lnhjeq(15336);
                return false;
            }

            if (!MatchesProductEdition(key, product))
            {
                message = aieuwh.lnhjeq(14353);
                return false;
            }

			message = null;
			return true;
		}

		internal static bool ValidateKey(string key, aieuga product, out string? message)
		{
			// A new aieuqg/aieugu pair is built for each call. The four checks run in order, and
			// the first two supply their own message.
			var cached = new aieuqg(key, product);
            var onnet = new aieugu(cached);
			 
			if (!onnet.sjiqrk(product, out message))
			{
				return false;
			}
            
            if (!onnet.sjiqrm(product, out message))
            {
                return false;
            }

            if (!onnet.sjiqro())
            {
                // The last two checks have no message of their own, so one is built from a fixed
                // text and the product.
                var lngIn = aieuwh.lnhjeq(14439);
                var lngOut = aieuqa.vlxmdn(product, lngIn);
                message = lngOut;
                return false;
            }

            if (!onnet.sjiqrq())
            {
                var lngIn = aieuwh.lnhjeq(14517);
                var lngOut = aieuqa.vlxmdn(product, lngIn);
                message = lngOut;
                return false;
            }

			message = null;
			return true;
		}

		internal static bool IsKeyValid(string key)
		{
			var result = false;

            if (!string.IsNullOrEmpty(key))
            {
                // The product is built from the text before the first '.', so "ABC.DEF" gives
                // "ABC". A key with no '.' is used whole.
                string padd1 = key.Split('.')[0];
                var product = new aieuqf(padd1);

                string? message;
                result = ValidateKey(key, product, out message);
            }
			return result;
		}

		internal static aieuql GetLicenseInfo(string key, aieuga product, out string? message)
		{
            if (!ValidateKey(key, product, out message))
            {
                // On failure only mxjixp and the message are set.
                return new aieuql() { mxjixp = false, mxjixo = message };
            }

            var cached = new aieuqg(key, product);
            // On success the key is parsed again into a new aieuqg to read its details.
            return new aieuql() { mxjixp = true, mxjixq = cached.cpkwxt() };
		}

        internal static bool CheckKeyFormat(string key, aieuga product, out string? message)
        {
            var cached = new aieuqg(key, product);
            var onnet = new aieugu(cached);
             
            if (!onnet.sjiqrj(product, out message))
            {
                return false;
            }

            message = null;
            return true;
        }

        internal static bool CheckKeySignature(string key, aieuga product, out string? message)
        {
            var cached = new aieuqg(key, product);
            var onnet = new aieugu(cached);
             
            if (!onnet.sjiqrl(product, out message))
            {
                return false;
            }

              message = null;
            return true;
        }

        internal static bool MatchesProductVersion(string key, aieuga product)
		{
            var cached = new aieuqg(key, product);
            var onnet = new aieugu(cached);
            // Both the version check and the edition check below pass product.uqhewu along with
            // the product.
            return onnet.sjiqrn(product.uqhewu, product);
		}

        internal static bool MatchesProductEdition(string key, aieuga product)
        {
            var cached = new aieuqg(key, product);
			var onnet = new aieugu(cached); 
            return onnet.sjiqrp(product.uqhewu, product);
		}

        internal static void ApplyLicense(string key, aieuga product)
		{
            // ApplyLicense and ApplyLicenseKey both forward the key and product to aieupt.uxwskl.
            aieupt.uxwskl(key, product);
		}

        internal static void ApplyLicenseKey(string key, aieuga product)
		{
            aieupt.uxwskl(key, product);
		}
        #endregion





        #region Hardware machine checks

        /// <summary>
        /// Returns true with a message when no license key is given.
        /// </summary>
        private static bool IsKeyMissing(string? key, aieuga product, out string? message)
		{
            if (string.IsNullOrEmpty(key))
            {
                // Null and empty keys are caught here. A whitespace key passes on to the later
                // checks.
                message = aieuqa.vlxmdm(product);
                return true;
            }

            message = null;
            return false;
        }

        private static bool FailsMachineCheck(aieuga product, out string? message)
        {
			// The result of mpcjpj is inverted, so that true means failure, matching the other
			// Fails methods.
			return !aieupu.mpcjpj(product, out message);
        }

   

        /// <summary>
        /// Returns true with a message when the hardware check fails.
        /// This call doesnt throw licensing exceptions.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="product"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private static bool FailsHardwareCheck(string? key, aieuga product, out string? message)
        {
			message = null;
			try
			{
				// A message already set by the call is kept. Otherwise a generic invalid message
				// is built.
				if (!aieupu.mpcjpk(key, product, out message))
				{
                    if (message == null)
                    {
                        message = BuildInvalidMessage(product);
                    }
					return true; 
				}

			}
			catch (LicensingException ex)
			{
				if(message == null)
				{
                    message = BuildInvalidMessage(product, ex.Message);
                }
				return true;
			}

			return false;
        }

        /// <summary>
        /// Returns true with a message when the key does not pass its check outside of a development environment.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        private static bool FailsDevelopmentCheck(string? key, out string? message)
        {
            var isDev = DevelopmentEnvironmentDetected();

            // Only keys for which cpkwxq returns true are restricted, and they fail outside a
            // development environment. isDev is always false when vlxmdr is called here.
            if (aieuqg.cpkwxq(key))
            {
                if (!isDev)
                {
                    message = aieuqa.vlxmdr(isDev);
                    return true;
                }
            }
			message = null;
			return false;

        }

        #endregion




        #region Commercial feature checks...
        private static bool FailsPlatformCheck(string? key, aieuga product, out string? message)
        {
            // A true result from edhpty is the failure, and its message is passed through
            // unchanged.
            if (aieupv.edhpty(key, product, out message))
            {
                return true;
            }
            return false;
        }

        private static bool FailsCommercialCheck(string? key, aieuga product, out string? message)
        {
            message = null;
			try
			{
				// The || short-circuits, so kbiiio runs only after ghpajy has passed.
				if (!aieugv.ghpajy(key, product, out message) || !aieuos.kbiiio(key, product))
                {
					if (message == null)
						message = BuildInvalidMessage(product);
					return true;
				}
			}
			catch (LicensingException ex)
			{
				if (message == null)
				{
					message = BuildInvalidMessage(product, ex.Message);
				}
				return true;
			}
			

			return false;
        }
        private static bool FailsProductCheck(string? key, aieuga product, out string? message)
        {
            try
            {
                // xfsscq signals failure only by throwing LicensingException, whose text becomes
                // the message. Other exceptions propagate.
                aieuio.xfsscq(key, product);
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
        /// prepares license invalid message
        /// </summary>
        /// <param name="product"></param>
        /// <param name="detail"></param>
        /// <returns></returns>
        private static string BuildInvalidMessage(aieuga product, string detail = "")
        {
            // A blank detail adds no extra text. Otherwise the detail is placed between two fixed
            // strings before vlxmdn builds the final message.
            string errorMessage = string.IsNullOrWhiteSpace(detail) ? "" : aieuwh.lnhjeq(14467) + detail + aieuwh.lnhjeq(14473);
            return aieuqa.vlxmdn(product, errorMessage);
        }
        #endregion
    }
}
