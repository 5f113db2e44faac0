/*
 * Starts a second seed chain from a fixed seed and turns any exception from it into a
 * LicensingException for the given product. pssbtv.ceimuk clears message and calls pssbtw.rvxftc,
 * which passes the seed through eight steps before pssbue.ivyyud. Each step reduces the seed, may
 * XOR it, hashes the formatted remainder and tests the length of the hash text plus a suffix. An
 * early return sets message from the seed and returns psscfa.kwbmit(1) != 0; otherwise the seed
 * and the out parameter pass on.
 */
using System;
using IronSoftware.Exceptions;
namespace Iron.BarCode.Extensions {
	internal static class pssbtv {
		public static bool ceimuk(String licenseKey, pssbop product, out String message) {
			// Assigning message before the try lets the catch block read it; because an out
			// argument is passed by reference, the catch sees whatever a step wrote before the
			// throw, or this empty string.
			message = "";
			try {
				// The starting seed is fixed, unlike the caller-supplied seed of pssbtb.fumxhk, so
				// within one process the early-return decisions of this chain repeat from call to
				// call.
				ulong seed = (ulong)psscfa.kwbmit(635);
				return pssbtw.rvxftc(seed, licenseKey, product, out message);
			} catch (Exception ex) {
				// The exception message joins the current message, the separator from
				// psscez.kwbmiq(13271) and the inner message; when message is empty, the trimmed
				// result starts with the separator.
				throw new LicensingException(product, (message + psscez.kwbmiq(13271) + ex.Message).Trim());
			}
		}
	}
	internal static class pssbtw {
		internal static bool rvxftc(ulong seed, string licenseKey, pssbop product, out string message) {
			// As in the sibling chain the modulus bounds the seed, but here the threshold
			// comparison is done directly in ulong.
			seed %= ((ulong)psscfa.kwbmit(636));
			if (seed < (ulong)psscfa.kwbmit(637)) {
				if (seed % ((ulong)psscfa.kwbmit(507)) < ((ulong)psscfa.kwbmit(55))) {
					seed ^= ((ulong)psscfa.kwbmit(638));
				}
				// string.GetHashCode is not guaranteed to be stable across processes or runtimes,
				// so this hash, and the length test below, can differ between runs.
				int hash = (seed % ((ulong)psscfa.kwbmit(639))).ToString(psscez.kwbmiq(13268)).GetHashCode();
				// hash.ToString() is 1 to 11 characters long ("0" up to "-2147483648"), so with a
				// k-character suffix the count lies between 1 + k and 11 + k.
				if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(hash.ToString() + psscez.kwbmiq(13266))) < psscfa.kwbmit(4)) {
					// message carries the seed after the optional XOR, not the starting seed.
					message = System.String.Format(psscez.kwbmiq(13259), seed);
					message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
					return psscfa.kwbmit(1) != 0;
				}
			}
			// The out parameter is forwarded, so the step that finally returns decides message.
			return pssbtx.chltwf(seed, licenseKey, product, out message);
		}
	}
	internal static class pssbtx {
		internal static bool chltwf(ulong seed, string licenseKey, pssbop product, out string message) {
			seed %= ((ulong)psscfa.kwbmit(640));
			if (seed < (ulong)psscfa.kwbmit(641)) {
				if (seed % ((ulong)psscfa.kwbmit(592)) < ((ulong)psscfa.kwbmit(64))) {
					seed ^= ((ulong)psscfa.kwbmit(642));
				}
				int hash = (seed % ((ulong)psscfa.kwbmit(522))).ToString(psscez.kwbmiq(13306)).GetHashCode();
				if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(hash.ToString() + psscez.kwbmiq(13304))) < psscfa.kwbmit(4)) {
					message = System.String.Format(psscez.kwbmiq(13297), seed);
					message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
					return psscfa.kwbmit(1) != 0;
				}
			}
			return pssbty.yxsgsm(seed, licenseKey, product, out message);
		}
	}
	internal static class pssbty {
		internal static bool yxsgsm(ulong seed, string licenseKey, pssbop product, out string message) {
			// psscfa.kwbmit(8) is the modulus here, and the reduced seed then gates on index 643.
			seed %= ((ulong)psscfa.kwbmit(8));
			if (seed < (ulong)psscfa.kwbmit(643)) {
				if (seed % ((ulong)psscfa.kwbmit(85)) < ((ulong)psscfa.kwbmit(55))) {
					seed ^= ((ulong)psscfa.kwbmit(644));
				}
				int hash = (seed % ((ulong)psscfa.kwbmit(645))).ToString(psscez.kwbmiq(13281)).GetHashCode();
				if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(hash.ToString() + psscez.kwbmiq(13215))) < psscfa.kwbmit(4)) {
					message = System.String.Format(psscez.kwbmiq(13207), seed);
					message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
					return psscfa.kwbmit(1) != 0;
				}
			}
			return pssbtz.qemsud(seed, licenseKey, product, out message);
		}
	}
	internal static class pssbtz {
		internal static bool qemsud(ulong seed, string licenseKey, pssbop product, out string message) {
			seed %= ((ulong)psscfa.kwbmit(646));
			if (seed < (ulong)psscfa.kwbmit(647)) {
				// The XOR cutoff index 3 here is reused in pssbub.tuhwhv, and index 2 serves the
				// same role in pssbua and pssbuc.
				if (seed % ((ulong)psscfa.kwbmit(648)) < ((ulong)psscfa.kwbmit(3))) {
					seed ^= ((ulong)psscfa.kwbmit(649));
				}
				int hash = (seed % ((ulong)psscfa.kwbmit(650))).ToString(psscez.kwbmiq(13190)).GetHashCode();
				if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(hash.ToString() + psscez.kwbmiq(13188))) < psscfa.kwbmit(4)) {
					message = System.String.Format(psscez.kwbmiq(13245), seed);
					message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
					return psscfa.kwbmit(1) != 0;
				}
			}
			return pssbua.rjgjjo(seed, licenseKey, product, out message);
		}
	}
	internal static class pssbua {
		internal static bool rjgjjo(ulong seed, string licenseKey, pssbop product, out string message) {
			seed %= ((ulong)psscfa.kwbmit(651));
			if (seed < (ulong)psscfa.kwbmit(652)) {
				if (seed % ((ulong)psscfa.kwbmit(653)) < ((ulong)psscfa.kwbmit(2))) {
					seed ^= ((ulong)psscfa.kwbmit(654));
				}
				// The hash input reduces the seed by psscfa.kwbmit(389), a divisor separate from
				// this step's modulus 651.
				int hash = (seed % ((ulong)psscfa.kwbmit(389))).ToString(psscez.kwbmiq(13228)).GetHashCode();
				if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(hash.ToString() + psscez.kwbmiq(13226))) < psscfa.kwbmit(4)) {
					message = System.String.Format(psscez.kwbmiq(13219), seed);
					message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
					return psscfa.kwbmit(1) != 0;
				}
			}
			return pssbub.tuhwhv(seed, licenseKey, product, out message);
		}
	}
	internal static class pssbub {
		internal static bool tuhwhv(ulong seed, string licenseKey, pssbop product, out string message) {
			seed %= ((ulong)psscfa.kwbmit(655));
			if (seed < (ulong)psscfa.kwbmit(656)) {
				if (seed % ((ulong)psscfa.kwbmit(657)) < ((ulong)psscfa.kwbmit(3))) {
					seed ^= ((ulong)psscfa.kwbmit(658));
				}
				int hash = (seed % ((ulong)psscfa.kwbmit(659))).ToString(psscez.kwbmiq(13138)).GetHashCode();
				if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(hash.ToString() + psscez.kwbmiq(13136))) < psscfa.kwbmit(4)) {
					message = System.String.Format(psscez.kwbmiq(13129), seed);
					message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
					return psscfa.kwbmit(1) != 0;
				}
			}
			return pssbuc.yifccs(seed, licenseKey, product, out message);
		}
	}
	internal static class pssbuc {
		internal static bool yifccs(ulong seed, string licenseKey, pssbop product, out string message) {
			// Same shape as the earlier steps with indexes 660 to 664; only the resulting seed and
			// message flow onward.
			seed %= ((ulong)psscfa.kwbmit(660));
			if (seed < (ulong)psscfa.kwbmit(661)) {
				if (seed % ((ulong)psscfa.kwbmit(662)) < ((ulong)psscfa.kwbmit(2))) {
					seed ^= ((ulong)psscfa.kwbmit(663));
				}
				int hash = (seed % ((ulong)psscfa.kwbmit(664))).ToString(psscez.kwbmiq(13176)).GetHashCode();
				if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(hash.ToString() + psscez.kwbmiq(13174))) < psscfa.kwbmit(4)) {
					message = System.String.Format(psscez.kwbmiq(13168), seed);
					message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
					return psscfa.kwbmit(1) != 0;
				}
			}
			return pssbud.bjcooo(seed, licenseKey, product, out message);
		}
	}
	internal static class pssbud {
		internal static bool bjcooo(ulong seed, string licenseKey, pssbop product, out string message) {
			seed %= ((ulong)psscfa.kwbmit(665));
			if (seed < (ulong)psscfa.kwbmit(666)) {
				if (seed % ((ulong)psscfa.kwbmit(382)) < ((ulong)psscfa.kwbmit(72))) {
					seed ^= ((ulong)psscfa.kwbmit(667));
				}
				int hash = (seed % ((ulong)psscfa.kwbmit(668))).ToString(psscez.kwbmiq(13152)).GetHashCode();
				if (System.Linq.Enumerable.Count(System.Linq.Enumerable.ToArray<char>(hash.ToString() + psscez.kwbmiq(13086))) < psscfa.kwbmit(4)) {
					message = System.String.Format(psscez.kwbmiq(13079), seed);
					message.Substring(psscfa.kwbmit(1), message.Length - psscfa.kwbmit(0));
					return psscfa.kwbmit(1) != 0;
				}
			}
			// Last step shown in this file: pssbue.ivyyud receives the seed as reduced and
			// possibly XORed here, along with the key, product and out message.
			return pssbue.ivyyud(seed, licenseKey, product, out message);
		}
	}
}
