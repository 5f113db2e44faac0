/*
 * Two chains of static steps pass a ulong seed, a key string and an mkoufv product from one step
 * to the next. The registration chain, Step01 to Step15, reduces the seed modulo a per-step
 * constant, may XOR it, and may return early after a text-length test. If it does not return
 * early, it ends in LicenseRegistrationFinalStep, which calls mkoupm.eygovi with the key and
 * product unless the shared static Skip flag is true. LicenseValidator.Validate starts the 23-step
 * validation chain with a fixed seed; any step may return false, the last returns mkoula.ivlbjm's
 * result, and any exception reaches the caller as a LicensingException.
 */
using System;
using System.Linq;
using IronSoftware.Exceptions;


namespace Iron.BarCode.Extensions
{
    internal static class LicenseRegistrationStep01
    {
        /// <summary>
        /// Reduces the seed modulo 105929 and tests only values below 10178 further. For example,
        /// seed 0 gives 0 % 54 = 0, below 6, so the seed becomes 0 ^ 1188 = 1188. Whatever this
        /// step leaves in seed, XORed or not, is what Step02 receives.
        /// </summary>
        internal static void Run(ulong seed, string key, mkoufv product)
        {
            seed %= 105929UL;
            if (seed < 10178)
            {
                if (seed % 54 < 6)
                {
                    seed ^= 1188;
                }
                // The remainder is formatted with a string from mkoutv.njytvz, and that text's
                // hash code is turned back into decimal text. An int's decimal text is 1 to 11
                // characters long.
                int hashcode = (seed % 337).ToString(mkoutv.njytvz(6001)).GetHashCode();
                // Stops the whole registration, so that mkoupm.eygovi is not called, only when the
                // hash text plus another mkoutv.njytvz string is shorter than three characters.
                // Because the hash text has at least one character, the added string would have to
                // be empty or one character long.
                if ((hashcode.ToString() + mkoutv.njytvz(5896)).ToArray().Count() < 3)
                {
                    return;
                }
            }
            // Carrying on, the seed from the example is 1188, which Step02 reduces modulo 93909
            // and leaves at 1188.
            LicenseRegistrationStep02.Run(seed, key, product);
        }
    }
    internal static class LicenseRegistrationStep02
    {
        /// <summary>
        /// The example seed 1188 is below 2510, so it enters the branch. But 1188 % 661 = 527,
        /// which is not below 3, so no XOR is applied and the value stays 1188.
        /// </summary>
        internal static void Run(ulong seed, string key, mkoufv product)
        {
            seed %= 93909UL;
            if (seed < 2510)
            {
                if (seed % 661 < 3)
                {
                    seed ^= 9625;
                }
                int hashcode = (seed % 604).ToString(mkoutv.njytvz(5888)).GetHashCode();
                if ((hashcode.ToString() + mkoutv.njytvz(5892)).ToArray().Count() < 3)
                {
                    return;
                }
            }
            LicenseRegistrationStep03.Run(seed, key, product);
        }
    }
    internal static class LicenseRegistrationStep03
    {
        /// <summary>
        /// 1188 modulo 22185 is still 1188, which is below 5064. Since 1188 % 1026 = 162 is not
        /// below 8, the seed is passed on unchanged.
        /// </summary>
        internal static void Run(ulong seed, string key, mkoufv product)
        {
            seed %= 22185UL;
            if (seed < 5064)
            {
                if (seed % 1026 < 8)
                {
                    seed ^= 207;
                }
                int hashcode = (seed % 1030).ToString(mkoutv.njytvz(5931)).GetHashCode();
                if ((hashcode.ToString() + mkoutv.njytvz(5921)).ToArray().Count() < 3)
                {
                    return;
                }
            }
            LicenseRegistrationStep04.Run(seed, key, product);
        }
    }
    internal static class LicenseRegistrationStep04
    {
        internal static void Run(ulong seed, string key, mkoufv product)
        {
            // After reduction modulo 6857 the seed is at most 6856, so it is below 10830 and the
            // branch body runs for every input. For 1188, 1188 % 157 = 89, which is not below 2.
            seed %= 6857;
            if (seed < 10830)
            {
                if (seed % 157 < 2)
                {
                    seed ^= 4024;
                }
                int hashcode = (seed % 129).ToString(mkoutv.njytvz(5946)).GetHashCode();
                if ((hashcode.ToString() + mkoutv.njytvz(5950)).ToArray().Count() < 3)
                {
                    return;
                }
            }
            LicenseRegistrationStep05.Run(seed, key, product);
        }
    }
    internal static class LicenseRegistrationStep05
    {
        /// <summary>
        /// The example seed 1188 is below 3323. Since 1188 % 1110 = 78 is not below 4, the seed is
        /// not XORed.
        /// </summary>
        internal static void Run(ulong seed, string key, mkoufv product)
        {
            seed %= 103487UL;
            if (seed < 3323)
            {
                if (seed % 1110 < 4)
                {
                    seed ^= 337;
                }
                int hashcode = (seed % 140).ToString(mkoutv.njytvz(5837)).GetHashCode();
                if ((hashcode.ToString() + mkoutv.njytvz(5851)).ToArray().Count() < 3)
                {
                    return;
                }
            }
            LicenseRegistrationStep06.Run(seed, key, product);
        }
    }
    internal static class LicenseRegistrationStep06
    {
        internal static void Run(ulong seed, string key, mkoufv product)
        {
            // 1188 modulo 31787 stays 1188, which is not below 436. The branch is skipped and the
            // seed goes straight to Step07.
            seed %= 31787;
            if (seed < 436)
            {
                if (seed % 273 < 2)
                {
                    seed ^= 4954;
                }
                int hashcode = (seed % 86).ToString(mkoutv.njytvz(5842)).GetHashCode();
                if ((hashcode.ToString() + mkoutv.njytvz(5864)).ToArray().Count() < 3)
                {
                    return;
                }
            }
            LicenseRegistrationStep07.Run(seed, key, product);
        }
    }
    internal static class LicenseRegistrationStep07
    {
        internal static void Run(ulong seed, string key, mkoufv product)
        {
            // 1188 is below the modulus 7711, so it is unchanged. It is not below 959, so there is
            // no branch and no early return.
            seed %= 7711;
            if (seed < 959)
            {
                if (seed % 366 < 6)
                {
                    seed ^= 10556;
                }
                int hashcode = (seed % 1210).ToString(mkoutv.njytvz(5857)).GetHashCode();
                if ((hashcode.ToString() + mkoutv.njytvz(5861)).ToArray().Count() < 3)
                {
                    return;
                }
            }
            LicenseRegistrationStep08.Run(seed, key, product);
        }
    }
    internal static class LicenseRegistrationStep08
    {
        internal static void Run(ulong seed, string key, mkoufv product)
        {
            // A seed between 471 and 117006 skips the branch. Only seeds 0 to 470 can be XORed
            // with 8877 or cause an early return.
            seed %= 117007UL;
            if (seed < 471)
            {
                if (seed % 501 < 6)
                {
                    seed ^= 8877;
                }
                int hashcode = (seed % 1144).ToString(mkoutv.njytvz(5878)).GetHashCode();
                if ((hashcode.ToString() + mkoutv.njytvz(5773)).ToArray().Count() < 3)
                {
                    return;
                }
            }
            LicenseRegistrationStep09.Run(seed, key, product);
        }
    }
    internal static class LicenseRegistrationStep09
    {
        internal static void Run(ulong seed, string key, mkoufv product)
        {
            // For 1188, the bound 11306 is met, but 1188 % 499 = 190 is not below 10, so no XOR is
            // applied.
            seed %= 116938UL;
            if (seed < 11306)
            {
                if (seed % 499 < 10)
                {
                    seed ^= 2097;
                }
                int hashcode = (seed % 702).ToString(mkoutv.njytvz(5909)).GetHashCode();
                if ((hashcode.ToString() + mkoutv.njytvz(5929)).ToArray().Count() < 3)
                {
                    return;
                }
            }
            LicenseRegistrationStep10.Run(seed, key, product);
        }
    }
    internal static class LicenseRegistrationStep10
    {
        internal static void Run(ulong seed, string key, mkoufv product)
        {
            // 1188 is below 7845. Since 1188 % 1137 = 51 is not below 10, the seed is left as is.
            seed %= 115322UL;
            if (seed < 7845)
            {
                if (seed % 1137 < 10)
                {
                    seed ^= 4683;
                }
                int hashcode = (seed % 372).ToString(mkoutv.njytvz(5944)).GetHashCode();
                if ((hashcode.ToString() + mkoutv.njytvz(5943)).ToArray().Count() < 3)
                {
                    return;
                }
            }
            LicenseRegistrationStep11.Run(seed, key, product);
        }
    }
    internal static class LicenseRegistrationStep11
    {
        internal static void Run(ulong seed, string key, mkoufv product)
        {
            // 1188 is below 7543. Since 1188 % 724 = 464 is not below 8, there is no XOR.
            seed %= 46287;
            if (seed < 7543)
            {
                if (seed % 724 < 8)
                {
                    seed ^= 9539;
                }
                int hashcode = (seed % 1014).ToString(mkoutv.njytvz(5839)).GetHashCode();
                if ((hashcode.ToString() + mkoutv.njytvz(5827)).ToArray().Count() < 3)
                {
                    return;
                }
            }
            LicenseRegistrationStep12.Run(seed, key, product);
        }
    }
    internal static class LicenseRegistrationStep12
    {
        internal static void Run(ulong seed, string key, mkoufv product)
        {
            // 1188 is below 10254. Since 1188 % 772 = 416 is not below 7, there is no XOR.
            seed %= 98718;
            if (seed < 10254)
            {
                if (seed % 772 < 7)
                {
                    seed ^= 1434;
                }
                int hashcode = (seed % 462).ToString(mkoutv.njytvz(5852)).GetHashCode();
                if ((hashcode.ToString() + mkoutv.njytvz(5840)).ToArray().Count() < 3)
                {
                    return;
                }
            }
            LicenseRegistrationStep13.Run(seed, key, product);
        }
    }
    internal static class LicenseRegistrationStep13
    {
        internal static void Run(ulong seed, string key, mkoufv product)
        {
            // 1188 is below 6100. Since 1188 % 941 = 247 is not below 5, the seed is unchanged.
            seed %= 28522;
            if (seed < 6100)
            {
                if (seed % 941 < 5)
                {
                    seed ^= 2210;
                }
                int hashcode = (seed % 973).ToString(mkoutv.njytvz(5863)).GetHashCode();
                if ((hashcode.ToString() + mkoutv.njytvz(5887)).ToArray().Count() < 3)
                {
                    return;
                }
            }
            LicenseRegistrationStep14.Run(seed, key, product);
        }
    }
    internal static class LicenseRegistrationStep14
    {
        internal static void Run(ulong seed, string key, mkoufv product)
        {
            // 1188 is below 10078. Since 1188 % 307 = 267 is not below 4, the seed is unchanged.
            seed %= 14736;
            if (seed < 10078)
            {
                if (seed % 307 < 4)
                {
                    seed ^= 6121;
                }
                int hashcode = (seed % 922).ToString(mkoutv.njytvz(5872)).GetHashCode();
                if ((hashcode.ToString() + mkoutv.njytvz(5876)).ToArray().Count() < 3)
                {
                    return;
                }
            }
            LicenseRegistrationStep15.Run(seed, key, product);
        }
    }
    internal static class LicenseRegistrationStep15
    {
        internal static void Run(ulong seed, string key, mkoufv product)
        {
            // The last reducing step before the final step. For 1188, 1188 % 790 = 398, so 1188
            // reaches LicenseRegistrationFinalStep unless an early return was taken.
            seed %= 54592;
            if (seed < 4631)
            {
                if (seed % 790 < 7)
                {
                    seed ^= 8467;
                }
                int hashcode = (seed % 135).ToString(mkoutv.njytvz(5764)).GetHashCode();
                if ((hashcode.ToString() + mkoutv.njytvz(5806)).ToArray().Count() < 3)
                {
                    return;
                }
            }
            // Every registration path that does not return early passes through here. This is the
            // only call into the final step shown.
            LicenseRegistrationFinalStep.Run(seed, key, product);
        }
    }
    internal static class LicenseRegistrationFinalStep
    {
        /// <summary>
        /// Static, so it is shared by every registration in the process. Nothing here sets it back
        /// to false, so once true, all later runs return before mkoupm.eygovi. Being internal,
        /// other code in the assembly can also read or set it.
        /// </summary>
        internal static bool Skip;
        internal static void Run(ulong seed, string key, mkoufv product)
        {
            // Adds the current millisecond, 0 to 999. With the example seed 1188, the value lies
            // in 1188..2187 and can differ from one call to the next.
            seed += (ulong)DateTime.Now.Millisecond;
            // Joins the seed's decimal text, a decoded string, the key and another decoded string.
            // A null key adds nothing to the concatenation.
            string text = seed.ToString() + mkoutv.njytvz(5813) + key + mkoutv.njytvz(5705);
            if (!Skip)
            {
                // Only evaluated while Skip is still false. The joined text is compared with the
                // seed formatted by a third mkoutv.njytvz string, and a match turns Skip on for
                // good.
                Skip = text == seed.ToString(mkoutv.njytvz(5739));
            }
            if (Skip)
            {
                return;
            }
            // Reached only with Skip false. The seed is not passed on; only the key and product
            // are.
            mkoupm.eygovi(key, product);
        }
    }
    internal static class LicenseValidator
    {
        /// <summary>
        /// The result is false if some validation step returns early. Otherwise it is whatever
        /// mkoula.ivlbjm returns at the end of the chain.
        /// </summary>
        public static bool Validate(string key, mkoufv product)
        {
            try
            {
                // Fixed starting seed. Traced through the chain below, it reaches mkoula.ivlbjm as
                // 319.
                ulong num = 10115849UL;
                return LicenseValidationStep01.Run(num, key, product);
            }
            catch (Exception ex)
            {
                // Converts any exception from the chain, including from mkoutv.njytvz or
                // mkoula.ivlbjm, into a LicensingException that carries the product. A null
                // message becomes empty text, and surrounding whitespace is trimmed.
                throw new LicensingException(product, (ex.Message ?? "").Trim());
            }
        }
    }
    internal static class LicenseValidationStep01
    {
        /// <summary>
        /// From Validate this receives 10115849. Since 103477 × 97 = 10037269, the remainder is
        /// 78580, which is not below 117, so the branch is skipped and 78580 goes to Step02.
        /// </summary>
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            seed %= 103477UL;
            if (seed < 117UL)
            {
                // Any seed entering the branch is below 117, and its remainder modulo 47 is at
                // most 46, so the XOR with 18229 is applied whenever the branch runs.
                if (seed % 47 < 189)
                {
                    seed ^= 18229;
                }
                // Unlike the registration steps, this measures the formatted remainder directly,
                // with no hash code in between.
                string text = (seed % 10536).ToString(mkoutv.njytvz(5756));
                if ((text + mkoutv.njytvz(5632)).ToArray().Count() < 3)
                {
                    // Returning false here makes Validate return false, and no later step or
                    // mkoula.ivlbjm runs.
                    return false;
                }
            }
            return LicenseValidationStep02.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep02
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 78580 modulo 26087 is 319, since 26087 × 3 = 78261. 319 is not below 15, so 319
            // passes on.
            seed %= 26087UL;
            if (seed < 15UL)
            {
                if (seed % 246 < 34)
                {
                    seed ^= 19622;
                }
                string text = (seed % 54855).ToString(mkoutv.njytvz(5654));
                if ((text + mkoutv.njytvz(5674)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep03.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep03
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is below 33473 and so unchanged. It is not below 100, so the branch is skipped.
            seed %= 33473UL;
            if (seed < 100UL)
            {
                if (seed % 124 < 91)
                {
                    seed ^= 34187;
                }
                string text = (seed % 9339).ToString(mkoutv.njytvz(5580));
                if ((text + mkoutv.njytvz(5584)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep04.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep04
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 stays 319 and is above the bound 122, so no test is made.
            seed %= 125559UL;
            if (seed < 122UL)
            {
                if (seed % 155 < 64)
                {
                    seed ^= 39223;
                }
                string text = (seed % 99249).ToString(mkoutv.njytvz(5605));
                if ((text + mkoutv.njytvz(5625)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep05.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep05
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is less than 10447, so it is unchanged. It is not below 121, so it goes on to
            // Step06.
            seed %= 10447UL;
            if (seed < 121UL)
            {
                if (seed % 66 < 9)
                {
                    seed ^= 4684;
                }
                string text = (seed % 117075).ToString(mkoutv.njytvz(5521));
                if ((text + mkoutv.njytvz(5540)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep06.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep06
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is unchanged and not below 45.
            seed %= 54877UL;
            if (seed < 45UL)
            {
                if (seed % 84 < 47)
                {
                    seed ^= 33999;
                }
                string text = (seed % 21953).ToString(mkoutv.njytvz(5449));
                if ((text + mkoutv.njytvz(5453)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep07.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep07
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is unchanged and not below 59. Only seeds 0 to 58 could be XORed with 116623
            // here.
            seed %= 61952UL;
            if (seed < 59UL)
            {
                if (seed % 234 < 9)
                {
                    seed ^= 116623;
                }
                string text = (seed % 97551).ToString(mkoutv.njytvz(5478));
                if ((text + mkoutv.njytvz(5386)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep08.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep08
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is unchanged and not below 115, so the XOR with 57609 is not reached.
            seed %= 79883UL;
            if (seed < 115UL)
            {
                if (seed % 249 < 210)
                {
                    seed ^= 57609;
                }
                string text = (seed % 25623).ToString(mkoutv.njytvz(5766));
                if ((text + mkoutv.njytvz(5786)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep09.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep09
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is unchanged and not below 36.
            seed %= 57909UL;
            if (seed < 36UL)
            {
                if (seed % 263 < 92)
                {
                    seed ^= 25463;
                }
                string text = (seed % 120753).ToString(mkoutv.njytvz(5800));
                if ((text + mkoutv.njytvz(5799)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep10.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep10
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is below 31423 and so unchanged. It is not below 99.
            seed %= 31423UL;
            if (seed < 99UL)
            {
                if (seed % 251 < 60)
                {
                    seed ^= 95064;
                }
                string text = (seed % 59).ToString(mkoutv.njytvz(5707));
                if ((text + mkoutv.njytvz(5696)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep11.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep11
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is unchanged and not below 16. A seed that did enter the branch would have a
            // remainder modulo 25 of at most 24, so the XOR would apply.
            seed %= 88545UL;
            if (seed < 16UL)
            {
                if (seed % 25 < 88)
                {
                    seed ^= 49929;
                }
                string text = (seed % 30237).ToString(mkoutv.njytvz(5717));
                if ((text + mkoutv.njytvz(5737)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep12.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep12
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // The smallest modulus in the chain. 319 is still below 2125, so it is unchanged, and
            // it is not below 70.
            seed %= 2125UL;
            if (seed < 70UL)
            {
                if (seed % 289 < 4)
                {
                    seed ^= 13903;
                }
                string text = (seed % 18277).ToString(mkoutv.njytvz(5758));
                if ((text + mkoutv.njytvz(5746)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep13.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep13
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is unchanged and not below 22.
            seed %= 111717UL;
            if (seed < 22UL)
            {
                if (seed % 85 < 162)
                {
                    seed ^= 83468;
                }
                string text = (seed % 62367).ToString(mkoutv.njytvz(5652));
                if ((text + mkoutv.njytvz(5695)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep14.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep14
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is unchanged and not below 53.
            seed %= 74956UL;
            if (seed < 53UL)
            {
                if (seed % 65 < 167)
                {
                    seed ^= 89857;
                }
                string text = (seed % 33731).ToString(mkoutv.njytvz(5582));
                if ((text + mkoutv.njytvz(5570)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep15.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep15
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is unchanged and not below 20.
            seed %= 62031UL;
            if (seed < 20UL)
            {
                if (seed % 284 < 120)
                {
                    seed ^= 92059;
                }
                string text = (seed % 80481).ToString(mkoutv.njytvz(5627));
                if ((text + mkoutv.njytvz(5518)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep16.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep16
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is unchanged and not below 37.
            seed %= 29277UL;
            if (seed < 37UL)
            {
                if (seed % 237 < 134)
                {
                    seed ^= 73761;
                }
                string text = (seed % 89134).ToString(mkoutv.njytvz(5523));
                if ((text + mkoutv.njytvz(5527)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep17.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep17
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is unchanged and not below 12.
            seed %= 39642UL;
            if (seed < 12UL)
            {
                if (seed % 134 < 126)
                {
                    seed ^= 78886;
                }
                string text = (seed % 1735).ToString(mkoutv.njytvz(5455));
                if ((text + mkoutv.njytvz(5458)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep18.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep18
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is unchanged and not below 44.
            seed %= 27638UL;
            if (seed < 44UL)
            {
                if (seed % 277 < 132)
                {
                    seed ^= 40269;
                }
                string text = (seed % 89150).ToString(mkoutv.njytvz(5472));
                if ((text + mkoutv.njytvz(5476)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep19.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep19
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is unchanged and not below 52.
            seed %= 36390UL;
            if (seed < 52UL)
            {
                if (seed % 127 < 133)
                {
                    seed ^= 10184;
                }
                string text = (seed % 40614).ToString(mkoutv.njytvz(5421));
                if ((text + mkoutv.njytvz(5409)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep20.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep20
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is unchanged and not below 13.
            seed %= 42186UL;
            if (seed < 13UL)
            {
                if (seed % 269 < 103)
                {
                    seed ^= 99916;
                }
                string text = (seed % 53373).ToString(mkoutv.njytvz(5430));
                if ((text + mkoutv.njytvz(5327)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep21.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep21
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is unchanged and not below 117.
            seed %= 91799UL;
            if (seed < 117UL)
            {
                if (seed % 157 < 188)
                {
                    seed ^= 33290;
                }
                string text = (seed % 84694).ToString(mkoutv.njytvz(5329));
                if ((text + mkoutv.njytvz(5333)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep22.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep22
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is below 15769, so it is unchanged, and it is not below 85.
            seed %= 15769UL;
            if (seed < 85UL)
            {
                if (seed % 313 < 223)
                {
                    seed ^= 62783;
                }
                string text = (seed % 52390).ToString(mkoutv.njytvz(5372));
                if ((text + mkoutv.njytvz(5249)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            return LicenseValidationStep23.Run(seed, key, product);
        }
    }
    internal static class LicenseValidationStep23
    {
        internal static bool Run(ulong seed, string key, mkoufv product)
        {
            // 319 is unchanged and not below 93, so the seed arrives at mkoula.ivlbjm as 319.
            seed %= 96592UL;
            if (seed < 93UL)
            {
                if (seed % 317 < 10)
                {
                    seed ^= 116530;
                }
                string text = (seed % 15771).ToString(mkoutv.njytvz(5270));
                if ((text + mkoutv.njytvz(5290)).ToArray().Count() < 3)
                {
                    return false;
                }
            }
            // The end of the chain. mkoula.ivlbjm receives the seed, key and product, and its bool
            // becomes Validate's result. Any exception it throws is wrapped by Validate.
            return mkoula.ivlbjm(seed, key, product);
        }
    }
}
