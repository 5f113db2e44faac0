/*
 * Runs a chain of ten generic classes, each with one Loop method, that pass a ulong, a key, a
 * product name, an assembly and an out message, starting at kytbsq and ending with a call into
 * kytbta. Each Loop reduces the number modulo a value from kytdkl.bpqynq and steps through a
 * switch-driven loop that may XOR the number or hand everything to the next class. It then runs a
 * second switch loop that may format Message, hash the remainder and forward again. A Loop that
 * does not forward returns kytdkl.bpqynq(3) != 0, so the chain's result is either that or what a
 * later class returns. Key, Product and AssemblyBeingLicensed reach each class unchanged.
 */
using System;
using System.Linq;
using System.Reflection;

namespace DrabeRelCode.Extensions {
	internal static class kytbsq<TLicense> where TLicense : kytbpn, new() {
		/// <summary>
		/// Gets its result either from its own final case or from a call into kytbsr.Loop, which
		/// then also fills Message. Only the number is changed before it is passed on: it is
		/// reduced here and sometimes XORed.
		/// </summary>
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message) {
			// Message must be assigned before any return that does not go through a forwarding
			// call, so it starts as null and stays null unless the formatting case runs.
			Message = null;
			// hash is read in the length-check case, so it needs an initial value for definite
			// assignment. If that case ran before the hashing case it would see 0, whose text "0"
			// is one character long.
			int hash = default;
			// Keeps the number below the looked-up divisor. A negative int cast to ulong becomes a
			// very large divisor, and a zero divisor throws DivideByZeroException.
			pointless_number %= (ulong) kytdkl.bpqynq(3423 );
			// Entry state for the first loop. The default case resets to this same value, so any
			// unmatched state restarts the sequence from here.
			int dispatch = kytdkl.bpqynq(164 );
			bool hashing = false;
			while (!hashing) {
				// The same XOR is applied on every pass, so each literal assigned in a case is
				// stored in its pre-XOR form. For example, the 52 set below is read on the next
				// pass as 52 XOR that value.
				dispatch ^= kytdkl.bpqynq(2514 );
				// Case n matches when the XORed state equals 234 + n, so only XORed values 234 to
				// 237 do work and all others fall to default.
				switch (dispatch - 234) {
				case 0:
					dispatch = kytdkl.bpqynq(117 );
					break;
				case 1:
					// Leaves the loop without XORing the number when its remainder meets the
					// threshold; otherwise it moves on through state 52.
					if (pointless_number % (ulong) kytdkl.bpqynq(3425 ) >= (ulong) kytdkl.bpqynq(98 )) {
						hashing = true;
						break;
					}
					dispatch = 52;
					break;
				case 2:
					// Numbers at or above this bound are handed to kytbsr with the already reduced
					// value, and this method's own loops are not finished.
					if (pointless_number >= (ulong) kytdkl.bpqynq(3424 )) {
						return kytbsr<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					dispatch = 50;
					break;
				case 3:
					pointless_number ^= (ulong) kytdkl.bpqynq(3426 );
					hashing = true;
					break;
				default:
					dispatch = kytdkl.bpqynq(164 );
					break;
				}
			}
			// remainder is taken from the number after any XOR, and it is this remainder, not the
			// number itself, that is hashed later.
			ulong remainder = pointless_number % (ulong) kytdkl.bpqynq(2665 );
			// The second loop has no exit condition, so it ends only through one of the returns in
			// its cases.
			int state = kysyjs.wayemu(155 );
			while (true) {
				state ^= kytdkl.bpqynq(2521 );
				switch (state) {
				case -229:
					// Compares the concatenated text's character count with the threshold.
					// hash.ToString() alone contributes 1 to 11 characters, from "0" up to
					// "-2147483648", so the outcome depends on both the hash and the appended
					// string.
					if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 61855))) >= kytdkl.bpqynq(20 ))
						return kytbsr<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					state = -57;
					break;
				case -228:
					// Message is built from the number as reduced and possibly XORed, not the
					// caller's original value.
					Message = string.Format(kytdko.bpqyoa("", 58961), pointless_number);
					state = -60;
					break;
				case -227:
					state = -58;
					break;
				case -226:
					// The remainder is formatted before hashing. On .NET Core, string.GetHashCode
					// is randomized per process, so there the length check can change between
					// runs.
					hash = remainder.ToString(kytdko.bpqyoa("", 61151)).GetHashCode();
					state = -64;
					break;
				case -225:
					// Final result when no forwarding happens: true exactly when the looked-up
					// value is non-zero.
					return kytdkl.bpqynq(3 ) != 0;
				default:
					state = kysyjs.wayemu(155 );
					break;
				}
			}
		}
	}

	internal static class kytbsr<TLicense> where TLicense : kytbpn, new() {
		/// <summary>
		/// Same two-loop shape as kytbsq.Loop, forwarding to kytbss.Loop instead. Its first loop
		/// tests dispatch + 231, so the working cases match XORed values -231 to -228.
		/// </summary>
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message) {
			Message = null;
			int hash = default;
			pointless_number %= (ulong) kytdkl.bpqynq(3427 );
			// The entry state comes from kytcwz.xvitcx.keuqjc rather than kytdkl.bpqynq, and
			// default resets to it.
			int dispatch = kytcwz.xvitcx.keuqjc(140 );
			bool hashing = false;
			while (!hashing) {
				dispatch ^= kytdkl.bpqynq(1760 );
				switch (dispatch + 231) {
				case 0:
					if (pointless_number >= (ulong) kytdkl.bpqynq(3428 )) {
						return kytbss<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					dispatch = -5;
					break;
				case 1:
					dispatch = -6;
					break;
				case 2:
					// The modulo test here uses a different divisor from the bound check in case
					// 0, so passing one says nothing about the other.
					if (pointless_number % (ulong) kytdkl.bpqynq(2620 ) >= (ulong) kytdkl.bpqynq(98 )) {
						hashing = true;
						break;
					}
					dispatch = -4;
					break;
				case 3:
					pointless_number ^= (ulong) kytdkl.bpqynq(3429 );
					hashing = true;
					break;
				default:
					dispatch = kytcwz.xvitcx.keuqjc(140 );
					break;
				}
			}
			ulong remainder = pointless_number % (ulong) kytdkl.bpqynq(3430 );
			// Second-loop entry. Cases 221 to 225 are matched directly on the XORed state, with no
			// offset.
			int state = kytdkl.bpqynq(99 );
			while (true) {
				state ^= kytdkl.bpqynq(2521 );
				switch (state) {
				case 221:
					hash = remainder.ToString(kytdko.bpqyoa("", 58967)).GetHashCode();
					state = 59;
					break;
				case 222:
					// The only case in this loop whose next state comes from a lookup instead of a
					// literal.
					state = kytdkl.bpqynq(29 );
					break;
				case 223:
					Message = string.Format(kytdko.bpqyoa("", 62401), pointless_number);
					state = 58;
					break;
				case 224:
					if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 60340))) >= kytdkl.bpqynq(20 ))
						return kytbss<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					state = 4;
					break;
				case 225:
					return kytdkl.bpqynq(3 ) != 0;
				default:
					state = kytdkl.bpqynq(99 );
					break;
				}
			}
		}
	}

	internal static class kytbss<TLicense> where TLicense : kytbpn, new() {
		/// <summary>
		/// Forwards to kytbst.Loop. The first loop subtracts 232, so XORed states 232 to 235 select
		/// the cases.
		/// </summary>
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message) {
			Message = null;
			int hash = default;
			pointless_number %= (ulong) kytdkl.bpqynq(3431 );
			int dispatch = kytdkl.bpqynq(2 );
			bool hashing = false;
			while (!hashing) {
				dispatch ^= kytdkl.bpqynq(3346 );
				switch (dispatch - 232) {
				case 0:
					// The threshold here is bpqynq(4), unlike the bpqynq(98) of the two earlier
					// classes.
					if (pointless_number % (ulong) kytdkl.bpqynq(120 ) >= (ulong) kytdkl.bpqynq(4 )) {
						hashing = true;
						break;
					}
					dispatch = 3;
					break;
				case 1:
					if (pointless_number >= (ulong) kytdkl.bpqynq(3432 )) {
						return kytbst<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					dispatch = 0;
					break;
				case 2:
					dispatch = kytdkl.bpqynq(9 );
					break;
				case 3:
					pointless_number ^= (ulong) kytdkl.bpqynq(3433 );
					hashing = true;
					break;
				default:
					dispatch = kytdkl.bpqynq(2 );
					break;
				}
			}
			ulong remainder = pointless_number % (ulong) kytdkl.bpqynq(3416 );
			int state = kytdkl.bpqynq(117 );
			while (true) {
				// This XOR value, bpqynq(4158), is also used by the second loops of kytbst and
				// kytbsv and by the first loop of kytbsw.
				state ^= kytdkl.bpqynq(4158 );
				switch (state) {
				case 216:
					state = kytdkl.bpqynq(103 );
					break;
				case 217:
					hash = remainder.ToString(kytdko.bpqyoa("", 59367)).GetHashCode();
					state = 48;
					break;
				case 218:
					if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 59732))) >= kytdkl.bpqynq(20 ))
						return kytbst<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					state = 49;
					break;
				case 219:
					// As in each class, formatting Message does not end the loop; control
					// continues to whatever state follows.
					Message = string.Format(kytdko.bpqyoa("", 62482), pointless_number);
					state = 54;
					break;
				case 220:
					return kytdkl.bpqynq(3 ) != 0;
				default:
					state = kytdkl.bpqynq(117 );
					break;
				}
			}
		}
	}

	internal static class kytbst<TLicense> where TLicense : kytbpn, new() {
		/// <summary>
		/// Forwards to kytbsu.Loop. The first loop adds 233, so XORed states -233 to -230 select
		/// the cases.
		/// </summary>
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message) {
			Message = null;
			int hash = default;
			pointless_number %= (ulong) kytdkl.bpqynq(3434 );
			int dispatch = kytcwz.xvitcx.keuqjc(140 );
			bool hashing = false;
			while (!hashing) {
				dispatch ^= kytdkl.bpqynq(2892 );
				switch (dispatch + 233) {
				case 0:
					if (pointless_number % (ulong) kytdkl.bpqynq(3436 ) >= (ulong) kytdkl.bpqynq(81 )) {
						hashing = true;
						break;
					}
					dispatch = -5;
					break;
				case 1:
					if (pointless_number >= (ulong) kytdkl.bpqynq(3435 )) {
						return kytbsu<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					dispatch = -10;
					break;
				case 2:
					// Takes its next state from kysyjs.wayemu rather than a literal. If that XORs
					// into no case, default restarts from the entry value.
					dispatch = kysyjs.wayemu(128 );
					break;
				case 3:
					pointless_number ^= (ulong) kytdkl.bpqynq(3437 );
					hashing = true;
					break;
				default:
					dispatch = kytcwz.xvitcx.keuqjc(140 );
					break;
				}
			}
			ulong remainder = pointless_number % (ulong) kytdkl.bpqynq(3438 );
			// The second-loop entry and its default come from kytckt.ykfdbi, and the cases match
			// -228 to -224.
			int state = kytckt.ykfdbi(104 );
			while (true) {
				state ^= kytdkl.bpqynq(4158 );
				switch (state) {
				case -228:
					if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 57792))) >= kytdkl.bpqynq(20 ))
						return kytbsu<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					state = -12;
					break;
				case -227:
					// hash is assigned only in this case, so the length check reads 0 if it is
					// reached first.
					hash = remainder.ToString(kytdko.bpqyoa("", 63641)).GetHashCode();
					state = -10;
					break;
				case -226:
					Message = string.Format(kytdko.bpqyoa("", 63551), pointless_number);
					state = -54;
					break;
				case -225:
					state = kytckt.ykfdbi(97 );
					break;
				case -224:
					return kytdkl.bpqynq(3 ) != 0;
				default:
					state = kytckt.ykfdbi(104 );
					break;
				}
			}
		}
	}

	internal static class kytbsu<TLicense> where TLicense : kytbpn, new() {
		/// <summary>
		/// Forwards to kytbsv.Loop. The first loop adds 230, so XORed states -230 to -227 select
		/// the cases.
		/// </summary>
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message) {
			Message = null;
			int hash = default;
			pointless_number %= (ulong) kytdkl.bpqynq(3439 );
			int dispatch = kytckt.ykfdbi(109 );
			bool hashing = false;
			while (!hashing) {
				dispatch ^= kytdkl.bpqynq(3134 );
				switch (dispatch + 230) {
				case 0:
					// The bound check is case 0 here while the modulo test is case 1. Which runs
					// first depends on the entry state and the XOR value, not on case order.
					if (pointless_number >= (ulong) kytdkl.bpqynq(3440 )) {
						return kytbsv<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					dispatch = -4;
					break;
				case 1:
					if (pointless_number % (ulong) kytdkl.bpqynq(2609 ) >= (ulong) kytdkl.bpqynq(81 )) {
						hashing = true;
						break;
					}
					dispatch = -6;
					break;
				case 2:
					dispatch = -5;
					break;
				case 3:
					pointless_number ^= (ulong) kytdkl.bpqynq(3441 );
					hashing = true;
					break;
				default:
					dispatch = kytckt.ykfdbi(109 );
					break;
				}
			}
			ulong remainder = pointless_number % (ulong) kytdkl.bpqynq(206 );
			// The second-loop entry and its default come from kytark.pivhhg, and the cases match
			// -216 to -212.
			int state = kytark.pivhhg(159 );
			while (true) {
				state ^= kytdkl.bpqynq(1760 );
				switch (state) {
				case -216:
					state = -56;
					break;
				case -215:
					Message = string.Format(kytdko.bpqyoa("", 60946), pointless_number);
					state = -52;
					break;
				case -214:
					hash = remainder.ToString(kytdko.bpqyoa("", 57441)).GetHashCode();
					state = kytark.pivhhg(166 );
					break;
				case -213:
					if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 57728))) >= kytdkl.bpqynq(20 ))
						return kytbsv<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					state = -55;
					break;
				case -212:
					return kytdkl.bpqynq(3 ) != 0;
				default:
					state = kytark.pivhhg(159 );
					break;
				}
			}
		}
	}

	internal static class kytbsv<TLicense> where TLicense : kytbpn, new() {
		/// <summary>
		/// Forwards to kytbsw.Loop. The first loop adds 216, so XORed states -216 to -213 select
		/// the cases.
		/// </summary>
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message) {
			Message = null;
			int hash = default;
			pointless_number %= (ulong) kytdkl.bpqynq(3442 );
			// The entry state comes from kyszfk.jngjvp, and default resets to it.
			int dispatch = kyszfk.jngjvp(113 );
			bool hashing = false;
			while (!hashing) {
				dispatch ^= kytdkl.bpqynq(3134 );
				switch (dispatch + 216) {
				case 0:
					dispatch = -49;
					break;
				case 1:
					if (pointless_number % (ulong) kytdkl.bpqynq(3444 ) >= (ulong) kytdkl.bpqynq(81 )) {
						hashing = true;
						break;
					}
					dispatch = -52;
					break;
				case 2:
					if (pointless_number >= (ulong) kytdkl.bpqynq(3443 )) {
						return kytbsw<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					dispatch = -50;
					break;
				case 3:
					pointless_number ^= (ulong) kytdkl.bpqynq(3445 );
					hashing = true;
					break;
				default:
					dispatch = kyszfk.jngjvp(113 );
					break;
				}
			}
			ulong remainder = pointless_number % (ulong) kytdkl.bpqynq(2972 );
			// This loop starts from kysyjs.wayemu(150), yet the hashing case picks its next state
			// with kyszfk.jngjvp(122).
			int state = kysyjs.wayemu(150 );
			while (true) {
				state ^= kytdkl.bpqynq(4158 );
				switch (state) {
				case -234:
					Message = string.Format(kytdko.bpqyoa("", 60026), pointless_number);
					state = -16;
					break;
				case -233:
					state = -3;
					break;
				case -232:
					if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 61930))) >= kytdkl.bpqynq(20 ))
						return kytbsw<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					state = -4;
					break;
				case -231:
					hash = remainder.ToString(kytdko.bpqyoa("", 58907)).GetHashCode();
					state = kyszfk.jngjvp(122 );
					break;
				case -230:
					return kytdkl.bpqynq(3 ) != 0;
				default:
					state = kysyjs.wayemu(150 );
					break;
				}
			}
		}
	}

	internal static class kytbsw<TLicense> where TLicense : kytbpn, new() {
		/// <summary>
		/// Forwards to kytbsx.Loop. The first loop adds 223, so XORed states -223 to -220 select
		/// the cases.
		/// </summary>
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message) {
			Message = null;
			int hash = default;
			pointless_number %= (ulong) kytdkl.bpqynq(3446 );
			int dispatch = kytark.pivhhg(166 );
			bool hashing = false;
			while (!hashing) {
				dispatch ^= kytdkl.bpqynq(4158 );
				switch (dispatch + 223) {
				case 0:
					if (pointless_number >= (ulong) kytdkl.bpqynq(3447 )) {
						return kytbsx<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					dispatch = kytark.pivhhg(157 );
					break;
				case 1:
					// The threshold here is bpqynq(10), and the divisor is bpqynq(3448).
					if (pointless_number % (ulong) kytdkl.bpqynq(3448 ) >= (ulong) kytdkl.bpqynq(10 )) {
						hashing = true;
						break;
					}
					dispatch = -50;
					break;
				case 2:
					dispatch = -55;
					break;
				case 3:
					pointless_number ^= (ulong) kytdkl.bpqynq(3449 );
					hashing = true;
					break;
				default:
					dispatch = kytark.pivhhg(166 );
					break;
				}
			}
			ulong remainder = pointless_number % (ulong) kytdkl.bpqynq(3450 );
			// This second loop XORs with bpqynq(1760), although the first loop used bpqynq(4158).
			int state = kytdkl.bpqynq(108 );
			while (true) {
				state ^= kytdkl.bpqynq(1760 );
				switch (state) {
				case 219:
					state = 59;
					break;
				case 220:
					hash = remainder.ToString(kytdko.bpqyoa("", 63162)).GetHashCode();
					state = 61;
					break;
				case 221:
					if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 60117))) >= kytdkl.bpqynq(20 ))
						return kytbsx<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					state = 62;
					break;
				case 222:
					Message = string.Format(kytdko.bpqyoa("", 59167), pointless_number);
					state = kytdkl.bpqynq(182 );
					break;
				case 223:
					return kytdkl.bpqynq(3 ) != 0;
				default:
					state = kytdkl.bpqynq(108 );
					break;
				}
			}
		}
	}

	internal static class kytbsx<TLicense> where TLicense : kytbpn, new() {
		/// <summary>
		/// Forwards to kytbsy.Loop. The first loop subtracts 220, so XORed states 220 to 223 select
		/// the cases.
		/// </summary>
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message) {
			Message = null;
			int hash = default;
			pointless_number %= (ulong) kytdkl.bpqynq(3451 );
			int dispatch = kytdkl.bpqynq(29 );
			bool hashing = false;
			while (!hashing) {
				dispatch ^= kytdkl.bpqynq(2514 );
				switch (dispatch - 220) {
				case 0:
					if (pointless_number >= (ulong) kytdkl.bpqynq(3452 )) {
						return kytbsy<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					dispatch = kytdkl.bpqynq(10 );
					break;
				case 1:
					if (pointless_number % (ulong) kytdkl.bpqynq(3228 ) >= (ulong) kytdkl.bpqynq(15 )) {
						hashing = true;
						break;
					}
					dispatch = 6;
					break;
				case 2:
					dispatch = 7;
					break;
				case 3:
					pointless_number ^= (ulong) kytdkl.bpqynq(3453 );
					hashing = true;
					break;
				default:
					dispatch = kytdkl.bpqynq(29 );
					break;
				}
			}
			// The remainder is taken modulo bpqynq(15), the same lookup used as the threshold in
			// the modulo test of case 1.
			ulong remainder = pointless_number % (ulong) kytdkl.bpqynq(15 );
			int state = kytdkl.bpqynq(119 );
			while (true) {
				state ^= kytdkl.bpqynq(2956 );
				switch (state) {
				case 224:
					state = 63;
					break;
				case 225:
					Message = string.Format(kytdko.bpqyoa("", 61270), pointless_number);
					state = 59;
					break;
				case 226:
					hash = remainder.ToString(kytdko.bpqyoa("", 63719)).GetHashCode();
					state = kytdkl.bpqynq(108 );
					break;
				case 227:
					if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 62956))) >= kytdkl.bpqynq(20 ))
						return kytbsy<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					state = 62;
					break;
				case 228:
					return kytdkl.bpqynq(3 ) != 0;
				default:
					state = kytdkl.bpqynq(119 );
					break;
				}
			}
		}
	}

	internal static class kytbsy<TLicense> where TLicense : kytbpn, new() {
		/// <summary>
		/// Forwards to kytbsz.Loop. The first loop subtracts 228, so XORed states 228 to 231 select
		/// the cases.
		/// </summary>
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message) {
			Message = null;
			int hash = default;
			pointless_number %= (ulong) kytdkl.bpqynq(3454 );
			int dispatch = kytdkl.bpqynq(183 );
			bool hashing = false;
			while (!hashing) {
				dispatch ^= kytdkl.bpqynq(2519 );
				switch (dispatch - 228) {
				case 0:
					if (pointless_number % (ulong) kytdkl.bpqynq(246 ) >= (ulong) kytdkl.bpqynq(29 )) {
						hashing = true;
						break;
					}
					dispatch = kytdkl.bpqynq(74 );
					break;
				case 1:
					dispatch = 56;
					break;
				case 2:
					if (pointless_number >= (ulong) kytdkl.bpqynq(3455 )) {
						return kytbsz<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					dispatch = 57;
					break;
				case 3:
					pointless_number ^= (ulong) kytdkl.bpqynq(3456 );
					hashing = true;
					break;
				default:
					dispatch = kytdkl.bpqynq(183 );
					break;
				}
			}
			// The remainder here uses divisor bpqynq(3457), and the second loop starts from
			// bpqynq(117).
			ulong remainder = pointless_number % (ulong) kytdkl.bpqynq(3457 );
			int state = kytdkl.bpqynq(117 );
			while (true) {
				state ^= kytdkl.bpqynq(2521 );
				switch (state) {
				case 231:
					state = 60;
					break;
				case 232:
					hash = remainder.ToString(kytdko.bpqyoa("", 59980)).GetHashCode();
					state = 50;
					break;
				case 233:
					if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 58858))) >= kytdkl.bpqynq(20 ))
						return kytbsz<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					state = kytdkl.bpqynq(175 );
					break;
				case 234:
					Message = string.Format(kytdko.bpqyoa("", 62387), pointless_number);
					state = 48;
					break;
				case 235:
					return kytdkl.bpqynq(3 ) != 0;
				default:
					state = kytdkl.bpqynq(117 );
					break;
				}
			}
		}
	}

	internal static class kytbsz<TLicense> where TLicense : kytbpn, new() {
		/// <summary>
		/// Last class in the chain. It forwards to kytbta.Loop with the same arguments, so when
		/// either forwarding branch runs, the result and final Message come from there. The first
		/// loop subtracts 221.
		/// </summary>
		internal static bool Loop(ulong pointless_number, string Key, string Product, Assembly AssemblyBeingLicensed, out string Message) {
			Message = null;
			int hash = default;
			pointless_number %= (ulong) kytdkl.bpqynq(3458 );
			int dispatch = kytdkl.bpqynq(3 );
			bool hashing = false;
			while (!hashing) {
				dispatch ^= kytdkl.bpqynq(2519 );
				switch (dispatch - 221) {
				case 0:
					if (pointless_number >= (ulong) kytdkl.bpqynq(3459 )) {
						return kytbta<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					}
					dispatch = 3;
					break;
				case 1:
					if (pointless_number % (ulong) kytdkl.bpqynq(3460 ) >= (ulong) kytdkl.bpqynq(29 )) {
						hashing = true;
						break;
					}
					dispatch = kytdkl.bpqynq(119 );
					break;
				case 2:
					dispatch = 2;
					break;
				case 3:
					pointless_number ^= (ulong) kytdkl.bpqynq(3461 );
					hashing = true;
					break;
				default:
					dispatch = kytdkl.bpqynq(3 );
					break;
				}
			}
			ulong remainder = pointless_number % (ulong) kytdkl.bpqynq(191 );
			int state = kytdkl.bpqynq(99 );
			while (true) {
				// This XOR value, bpqynq(4154), is used by no other loop in the chain.
				state ^= kytdkl.bpqynq(4154 );
				switch (state) {
				case 216:
					hash = remainder.ToString(kytdko.bpqyoa("", 62308)).GetHashCode();
					state = 4;
					break;
				case 217:
					state = 7;
					break;
				case 218:
					if (Enumerable.Count(Enumerable.ToArray(hash.ToString() + kytdko.bpqyoa("", 63639))) >= kytdkl.bpqynq(20 ))
						return kytbta<TLicense>.Loop(pointless_number, Key, Product, AssemblyBeingLicensed, out Message);
					state = kytdkl.bpqynq(29 );
					break;
				case 219:
					Message = string.Format(kytdko.bpqyoa("", 62473), pointless_number);
					state = 2;
					break;
				case 220:
					// As in every class, a run that does not forward ends here.
					return kytdkl.bpqynq(3 ) != 0;
				default:
					state = kytdkl.bpqynq(99 );
					break;
				}
			}
		}
	}
}
