/*
 * Decides whether a license key unlocks the product described by productInfo, and caches the
 * outcome for each key and product pair along with one process-wide verified flag. tjfgdb finds
 * the key: first the key set in code, then keys embedded as resources. tjfgcv then runs an ordered
 * chain of checks that stops at the first failure and records false for that pair. Assigning a
 * different value to qcrdfn clears the cache and the flag, so the next check runs in full. While
 * qcrdfm is true, tjfgcu, tjfgcv and tjfgcy return false and tjfgcz throws.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using IronSoftware;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions {
	internal static class jfnlxl {
		/// <summary>
		/// Maps a product name to the key found for it. An empty string marks a lookup that found
		/// nothing, so later lookups skip the resource search.
		/// </summary>
		private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, string> embeddedKeys = new System.Collections.Concurrent.ConcurrentDictionary<string, string>();
		/// <summary>
		/// Records the outcome for each key and product pair. Only a stored true lets tjfgcv skip
		/// the checks; a stored false means the full chain runs again on the next call.
		/// </summary>
		private static readonly System.Collections.Concurrent.ConcurrentDictionary<(string, jfnlnu), bool> validationResults = new System.Collections.Concurrent.ConcurrentDictionary<(string, jfnlnu), bool>();
		/// <summary>
		/// Set by any successful tjfgcv call. Once set, tjfgcu returns true for every product until
		/// qcrdfn changes or qcrdfm is set.
		/// </summary>
		private static bool licenseVerified = false;
		private static readonly object syncRoot = new object();
		private static string configuredKey = null;
		private static bool tamperDetected = false;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public static bool qcrdfm { get { return tamperDetected; } set { tamperDetected = value; } }

		public static string qcrdfn {
			get { return configuredKey; }
			set {
				// Runs on every assignment, even when the value is unchanged.
				jfnlyb.ggtqgm();
				// Assigning the same key again keeps the cached results; only a different value
				// forces the checks to run again.
				if (configuredKey != value) {

					licenseVerified = false;
					configuredKey = value;
					validationResults.Clear();
				}
			}
		}

		public static bool tjfgcu(jfnlnu productInfo, bool logWrongProduct = false) {
			// The tamper flag is checked before the verified flag, so it overrides an earlier
			// success.
			if (qcrdfm) return false;

			lock (syncRoot) {
				if (licenseVerified) return true;
			}

			// Uses the key from tjfgdb, which may be null or empty; IsKeyMissing then fails with
			// the product's message.
			return tjfgcv(productInfo, tjfgdb(productInfo), out _, logWrongProduct);
		}

		public static bool tjfgcv(jfnlnu productInfo, string licenseKey, out string message, bool logWrongProduct = false) {
			if (qcrdfm) {
				message = "Licensing bypass applied by Tamper Bypass";
				return false;
			}

			// Order matters: a missing key is rejected before the cache is read, so null never
			// becomes part of a dictionary key.
			if (IsKeyMissing(licenseKey, productInfo, out message)) return false;

			// A cached true skips every later check, including the product and format checks.
			if (validationResults.TryGetValue((licenseKey, productInfo), out bool validKey) && validKey) return true;

			if (FailsProductCheck(productInfo, out message)) {
				validationResults.AddOrUpdate((licenseKey, productInfo), false, (key, old) => false);
				return false;
			}

			if (IsKeyRejected(licenseKey, productInfo, out message)) {
				validationResults.AddOrUpdate((licenseKey, productInfo), false, (key, old) => false);
				return false;
			}

			if (FailsKeyFormatCheck(licenseKey, out message)) {
				validationResults.AddOrUpdate((licenseKey, productInfo), false, (key, old) => false);
				return false;
			}

			if (FailsProductKeyCheck(licenseKey, productInfo, out message)) {
				// When logWrongProduct is true, a wrong-product failure only logs a warning and
				// the chain carries on. Every other failure here records false and returns.
				if (logWrongProduct && message?.StartsWith("Wrong Key") == true) {
					Logger.Log("Your license key is for a different product: " + productInfo.vmlovw + ".", ConsoleColor.Yellow);
				} else {
					validationResults.AddOrUpdate((licenseKey, productInfo), false, (key, old) => false);
					return false;
				}
			}

			if (FailsKeyCheck(licenseKey, productInfo, out message)) {
				validationResults.AddOrUpdate((licenseKey, productInfo), false, (key, old) => false);
				return false;
			}

			if (FailsValidationCheck(licenseKey, productInfo, out message)) {
				validationResults.AddOrUpdate((licenseKey, productInfo), false, (key, old) => false);
				return false;
			}

			// The cache write and flag update happen only after all six checks pass.
			licenseVerified = true;
			validationResults.AddOrUpdate((licenseKey, productInfo), true, (key, old) => true);
			return true;
		}

		/// <summary>
		/// Tries the resource name as given, then in lower case, then with character 127 replaced
		/// by character 88. It returns the first non-blank result; the third result is returned
		/// even if it is blank. Any exception is logged and gives null.
		/// </summary>
		public static string tjfgcw(string fileName, Assembly assembly) {
			try {

				var resourceReader = new jfnloi();
				var licenseKey = resourceReader.gpwitz(fileName, assembly);
				if (!string.IsNullOrWhiteSpace(licenseKey)) return licenseKey;

				licenseKey = resourceReader.gpwitz(fileName.ToLowerInvariant(), assembly);
				if (!string.IsNullOrWhiteSpace(licenseKey)) return licenseKey;

				licenseKey = resourceReader.gpwitz(fileName.Replace((char)127, (char)88), assembly);
				return licenseKey;
			} catch (Exception e) {
				Logger.Log("Couple not find your embeded license", e, ConsoleColor.DarkYellow);
				return null;
			}
		}

		[Obsolete("The method is renamed to DevelopmentEnvironmentDetected, please use that. This method will be removed in future releases")]
		public static bool tjfgcx() {
			return tjfgcy();
		}

		/// <summary>
		/// Reports false while qcrdfm is set; otherwise the answer comes from jfnlyk.sneihi.
		/// </summary>
		public static bool tjfgcy() {
			if (!qcrdfm) {
				return jfnlyk.sneihi();
			}
			return false;
		}

		public static void tjfgcz(jfnlnu productInfo, string licenseKey = null) {
			if (qcrdfm) {

				throw new IronSoftware.Exceptions.LicensingException(productInfo);
			}
			// A blank licenseKey argument falls back to the resolved key. The thrown message is
			// empty when the chain gave none.
			string key = string.IsNullOrWhiteSpace(licenseKey) ? tjfgdb(productInfo) : licenseKey;
			if (tjfgcv(productInfo, key, out var message, false)) return;
			throw new LicensingException(message ?? "");
		}

		/// <summary>
		/// Blank input and any exception from the parser both give null.
		/// </summary>
		public static DateTime? tjfgda(string licenseKey) {
			if (string.IsNullOrWhiteSpace(licenseKey)) return null;

			try {
				return jfnlyi.saqkal(licenseKey);
			} catch {
				return null;
			}
		}

		/// <summary>
		/// Order: key set in code (trimmed), cached embedded key, resource "&lt;name&gt;.cs", then
		/// "draberelcode.key".
		/// </summary>
		public static string tjfgdb(jfnlnu productInfo) {

			// A null key in code becomes "", so only a non-blank trimmed key takes this branch.
			var key = qcrdfn?.Trim() ?? "";
			if (key != null && key != "") {
				Logger.Log("Using the license key set in code.", ConsoleColor.Yellow);
				return key;
			}

			// Also returns a cached "" from an earlier miss, so after the first miss this method
			// returns "" instead of null.
			if (embeddedKeys.TryGetValue(productInfo.vmlovw, out var cachedKey)) {
				return cachedKey;
			}
			var licenceKeyFilename = productInfo.vmlovw + ".cs";
			key = tjfgcw(licenceKeyFilename, productInfo.vmlovu);
			if (key != null && key != "") {
				embeddedKeys.AddOrUpdate(productInfo.vmlovw, key, (name, oldKey) => key);
				Logger.Log("Using the license key embedded for the product.", ConsoleColor.Yellow);
				// Writing qcrdfn clears validationResults and licenseVerified when the value
				// differs, and makes the key-in-code branch answer later calls.
				qcrdfn = key;
				return key;
			}

			string licenceKeyFilename1 = "draberelcode.key";
			key = tjfgcw(licenceKeyFilename1, productInfo.vmlovu);
			if (key != null && key != "") {

				embeddedKeys.AddOrUpdate(productInfo.vmlovw, key, (name, oldKey) => key);
				Logger.Log("Using the embedded license key file.", ConsoleColor.Yellow);
				qcrdfn = key;
				return key;
			}

			// TryAdd leaves any key that another thread stored meanwhile in place.
			embeddedKeys.TryAdd(productInfo.vmlovw, "");
			return null;
		}

		/// <summary>
		/// Reads the stored record for the product name. With no record, or a record without a due
		/// date, it stores a due date of today plus gracePeriodDays (UTC), saves it and returns
		/// false. Otherwise it compares calendar days: a due date 3 days ahead gives 3 &lt;= 5, so
		/// true; 10 days ahead gives false; a past due date is negative, so true.
		/// </summary>
		public static bool tjfgdc(jfnlnu productInfo, int gracePeriodDays) {
			jfnlxx licenseValidity = jfnlzn<jfnlxx>.rhfjva(productInfo.vmlovw ?? "", jfnlyb.ggtqgj());
			if (licenseValidity == null) {
				licenseValidity = new jfnlxx();
				licenseValidity.anrtdh = productInfo.vmlovw;
				licenseValidity.einrfh = DateTime.UtcNow.AddDays(gracePeriodDays);
				licenseValidity.einrfg = jfnlyb.ggtqgj();
				licenseValidity.rhfjvc();
				return false;
			} else {
				var contractDueDate = licenseValidity.einrfh;
				if (!contractDueDate.HasValue) {
					licenseValidity.einrfh = DateTime.UtcNow.AddDays(gracePeriodDays);
					licenseValidity.rhfjvc();
					return false;
				} else {
					var lastSessionDate = contractDueDate.Value;
					TimeSpan lastSessionDateDiff = lastSessionDate.Date - DateTime.UtcNow.Date;
					return lastSessionDateDiff.TotalDays <= 5;
				}
			}
		}

		/// <summary>
		/// Like tjfgda: blank input or a parser exception gives null.
		/// </summary>
		public static string tjfgdd(string licenseKey) {
			if (string.IsNullOrWhiteSpace(licenseKey)) return null;

			try {
				return jfnlyi.saqkai(licenseKey);
			} catch {
				return null;
			}
		}

		/// <summary>
		/// Runs four checks in order and stops at the first failure. The first two supply their own
		/// message; the last two set fixed texts. message is null only on success.
		/// </summary>
		internal static bool tjfgde(string licenseKey, jfnlnu productInfo, out string message) {
			if (!tjfgdi(licenseKey, productInfo, out message)) return false;
			if (!tjfgdj(licenseKey, productInfo, out message)) return false;
			if (!tjfgdk(licenseKey, productInfo)) {
				message = "Can’t unlock DrabeRelcode with license and keys which are past expiry";
				return false;
			}
			if (!tjfgdl(licenseKey, productInfo)) {
				message = "Can’t unlock DrabeRelcode with license and keys without expiry";
				return false;
			}
			message = null;
			return true;
		}

		/// <summary>
		/// The two configuration checks reuse a product-specific message built by jfnlyc.bjjgyf
		/// around a fixed reason.
		/// </summary>
		internal static bool tjfgdf(string licenseKey, jfnlnu productInfo, out string message) {
			var licenseChecker = new jfnloo(new jfnlyi(licenseKey, productInfo));
			if (!licenseChecker.grhded(productInfo, out message)) return false;
			if (!licenseChecker.grhdef(productInfo, out message)) return false;
			if (!licenseChecker.grhdeh()) {
				string errorMessage = "You’re running DrabeRelcode for .NET Framework in a DEBUG configuration.";
				message = jfnlyc.bjjgyf(productInfo, errorMessage);
				return false;
			}
			if (!licenseChecker.grhdej()) {
				string errorMessage = "You’re running a Runtime which might differ from the target runtime.";
				message = jfnlyc.bjjgyf(productInfo, errorMessage);
				return false;
			}
			message = null;
			return true;
		}

		/// <summary>
		/// Builds the product description from the text before the first '-', so "AAA-BBB" uses
		/// "AAA". A null or empty key is false without any check.
		/// </summary>
		internal static bool tjfgdg(string licenseKey) {
			if (licenseKey == null || licenseKey == "") {
				return false;
			}
			var baseLicense = licenseKey.Split('-')[0];
			var versionExtractor = new jfnlyh(baseLicense);
			return tjfgdf(licenseKey, versionExtractor, out _);
		}

		/// <summary>
		/// On failure the result carries the message; on success it carries saqkam from a new
		/// jfnlyi for the same key.
		/// </summary>
		internal static jfnlyn tjfgdh(string licenseKey, jfnlnu productInfo, out string message) {
			if (!tjfgdf(licenseKey, productInfo, out message)) return new jfnlyn { vefkgc = false, vefkgb = message };
			var licenseDetail = new jfnlyi(licenseKey, productInfo);
			return new jfnlyn {
				vefkgc = true,
				vefkgd = licenseDetail.saqkam()
			};
		}

		/// <summary>
		/// Each of these helpers builds a new checker for every call, so no checker state is kept
		/// between checks.
		/// </summary>
		internal static bool tjfgdi(string licenseKey, jfnlnu productInfo, out string message) {
			var licenseChecker = new jfnloo(new jfnlyi(licenseKey, productInfo));
			if (!licenseChecker.grhdec(productInfo, out message)) return false;
			message = null;
			return true;
		}

		internal static bool tjfgdj(string licenseKey, jfnlnu productInfo, out string message) {
			var licenseChecker = new jfnloo(new jfnlyi(licenseKey, productInfo));
			if (!licenseChecker.grhdee(productInfo, out message)) return false;
			message = null;
			return true;
		}

		internal static bool tjfgdk(string licenseKey, jfnlnu productInfo) {
			var licenseChecker = new jfnloo(new jfnlyi(licenseKey, productInfo));
			return licenseChecker.grhdeg(productInfo.vmlovv, productInfo);
		}

		internal static bool tjfgdl(string licenseKey, jfnlnu productInfo) {
			var licenseChecker = new jfnloo(new jfnlyi(licenseKey, productInfo));
			return licenseChecker.grhdei(productInfo.vmlovv, productInfo);
		}

		/// <summary>
		/// tjfgdm and tjfgdn both forward to the same call.
		/// </summary>
		internal static void tjfgdm(string licenseKey, jfnlnu productInfo) {
			jfnlxn.yeceod(licenseKey, productInfo);
		}

		internal static void tjfgdn(string licenseKey, jfnlnu productInfo) {
			jfnlxn.yeceod(licenseKey, productInfo);
		}

		static bool IsKeyMissing(string licenseKey, jfnlnu productInfo, out string message) {

			if (licenseKey == null || licenseKey == "") {
				message = jfnlyc.bjjgye(productInfo);
				return true;
			}
			message = null;
			return false;
		}

		static bool FailsProductCheck(jfnlnu productInfo, out string message) {
			return !jfnlxo.mpmslv(productInfo, out message);
		}

		/// <summary>
		/// A false result and a LicensingException both count as failure. An empty message is
		/// replaced by the generic text, with the exception text added as the reason.
		/// </summary>
		static bool FailsKeyCheck(string licenseKey, jfnlnu productInfo, out string message) {
			message = null;
			try {
				if (!jfnlxo.mpmslw(licenseKey, productInfo, out message)) {
					if (string.IsNullOrEmpty(message)) {
						message = BuildErrorMessage(productInfo);
					}
					return true;
				}
			} catch (IronSoftware.Exceptions.LicensingException e) {
				if (string.IsNullOrEmpty(message)) {
					message = BuildErrorMessage(productInfo, e.Message);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Fails only when jfnlyi.saqkaj flags the key and jfnlyk.sneihj reports false; in that
		/// case the flag is passed on to build the message.
		/// </summary>
		static bool FailsKeyFormatCheck(string licenseKey, out string message) {
			var isDevelopment = jfnlyk.sneihj();
			if (jfnlyi.saqkaj(licenseKey)) {
				if (!isDevelopment) {
					message = jfnlyc.bjjgyj(isDevelopment);
					return true;
				}
			}
			message = null;
			return false;
		}

		static bool IsKeyRejected(string licenseKey, jfnlnu productInfo, out string message) {
			if (jfnlxp.qlgdrf(licenseKey, productInfo, out message)) return true;
			return false;
		}

		/// <summary>
		/// Because || short-circuits, jfnlwm.sopxcy runs only when hnfxvp passes; either failing
		/// gives the generic message.
		/// </summary>
		static bool FailsValidationCheck(string licenseKey, jfnlnu productInfo, out string message) {
			message = null;
			try {
				if (!jfnlop.hnfxvp(licenseKey, productInfo, out message) || !jfnlwm.sopxcy(licenseKey, productInfo)) {
					if (string.IsNullOrEmpty(message)) {
						message = BuildErrorMessage(productInfo);
					}
					return true;
				}
			} catch (IronSoftware.Exceptions.LicensingException e) {
				if (string.IsNullOrEmpty(message)) {
					message = BuildErrorMessage(productInfo, e.Message);
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Only a LicensingException from ypotwv counts as failure, and its text becomes the
		/// message that tjfgcv matches against "Wrong Key".
		/// </summary>
		static bool FailsProductKeyCheck(string licenseKey, jfnlnu productInfo, out string message) {
			try {

				jfnlqi.ypotwv(licenseKey, productInfo);
			} catch (LicensingException e) {
				message = e.Message;
				return true;
			}
			message = null;
			return false;
		}

		/// <summary>
		/// A blank reason adds nothing to the generic message; otherwise the reason is appended as
		/// a sentence.
		/// </summary>
		static string BuildErrorMessage(jfnlnu productInfo, string reason = "") {
			var purchasePageURL = string.IsNullOrWhiteSpace(reason) ? "" : "\\n\\nThe 'reason' for the problem is: " + reason + ".";
			var errorMessage = jfnlyc.bjjgyf(productInfo, purchasePageURL);
			return errorMessage;
		}
	}
}
