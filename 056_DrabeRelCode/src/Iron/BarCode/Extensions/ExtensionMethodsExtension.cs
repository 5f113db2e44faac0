/*
 * Runs a seed through a fixed chain of thirty static steps, each of which either returns early or
 * forwards to the next, and the last step hands everything to rnfekf.plyxaz. Every step reduces
 * its own copy of seed modulo a value from rnfewk.wpckdb. Only when the result is below a second
 * looked-up bound does a step possibly XOR the seed, format and hash a further remainder, and stop
 * the chain if a length test fails. Each step forwards its reduced seed rather than the caller's
 * original, so its input depends on every earlier step. No step reads text or context, and since
 * every method returns void, a caller cannot tell whether the chain finished or stopped partway.
 */
using System;
using System.Linq;
using Iron.BarCode.Extensions;


#nullable enable
namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// CheckStep02 through CheckStep30 are each reached only from the step before them, while
    /// CheckStep01 is called from nowhere in this file, so the starting seed comes from the caller.
    /// </summary>
    internal static class CheckStep01
    {
        /// <summary>
        /// seed is a value parameter, so the modulo and XOR below change only this method's copy,
        /// and that changed copy is what gets forwarded.
        /// </summary>
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            // The reduction comes first so that every test below works on a value smaller than the
            // modulus. With a modulus of 10, a seed of 27 becomes 7. A modulus of zero would make
            // this line throw DivideByZeroException, as any ulong remainder by zero does.
            seed %= (ulong)rnfewk.wpckdb(368);
            // Seeds at or above this bound skip the whole block and go straight to the next step.
            // Only seeds under the bound can end the chain here.
            if (seed < (ulong)rnfewk.wpckdb(369))
            {
                // The XOR is applied only when seed modulo a third value is below a fourth. With a
                // modulus of 5 and a threshold of 2, seeds 10 and 11 (remainders 0 and 1) are
                // XORed and 12 is not. The XOR runs before the hash, so it changes both the hashed
                // text and the seed passed on, and it can push the seed back above the bound just
                // tested.
                if (seed % (ulong)rnfewk.wpckdb(370) < (ulong)rnfewk.wpckdb(67)) seed ^= (ulong)rnfewk.wpckdb(371);
                // The remainder is formatted with a pattern string from rnfewj.wpckcy and hashed
                // with string.GetHashCode. That hash is not guaranteed to be the same across
                // processes or runtimes, so the outcome of the next test may differ between runs.
                // A pattern that ulong.ToString rejects would raise FormatException.
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(372)).ToString(rnfewj.wpckcy(44991))).GetHashCode();
                // ToArray().Count() is just the character count of the int's decimal text plus the
                // appended string. For example, -123 gives "-123", four characters before the
                // suffix. An int's text is 1 to 11 characters, so only the suffix length and the
                // limit decide how often this fails. Falling short returns, and then no later step
                // and not rnfekf.plyxaz runs.
                if ((((hashCode.ToString() + rnfewj.wpckcy(44934))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            // This line is reached either when the seed was not below the bound or when the length
            // test passed. Forwarding is a nested call, so a full pass stacks every Pass frame
            // before the final call runs.
            CheckStep02.Pass(seed, text, context);
        }
    }
    /// <summary>
    /// The same shape as CheckStep01, with its own lookup indices and suffix strings. Only the
    /// length-limit index, 4, is shared by every step.
    /// </summary>
    internal static class CheckStep02
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            // The incoming seed was reduced by CheckStep01 but may have been XORed since, so it
            // can still exceed that step's modulus. This line bounds it again before the tests.
            seed %= (ulong)rnfewk.wpckdb(373);
            if (seed < (ulong)rnfewk.wpckdb(374))
            {
                if (seed % (ulong)rnfewk.wpckdb(163) < (ulong)rnfewk.wpckdb(65)) seed ^= (ulong)rnfewk.wpckdb(375);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(376)).ToString(rnfewj.wpckcy(44958))).GetHashCode();
                // The suffix differs from step to step, so the text length needed to continue
                // changes even though every limit comes from index 4.
                if ((((hashCode.ToString() + rnfewj.wpckcy(45026))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep03.Pass(seed, text, context);
        }
    }
    internal static class CheckStep03
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(377);
            if (seed < (ulong)rnfewk.wpckdb(378))
            {
                // This XOR threshold uses index 65, as do CheckStep02, CheckStep06 and
                // CheckStep11, while the mask index is this step's own.
                if (seed % (ulong)rnfewk.wpckdb(379) < (ulong)rnfewk.wpckdb(65)) seed ^= (ulong)rnfewk.wpckdb(380);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(381)).ToString(rnfewj.wpckcy(45036))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44994))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep04.Pass(seed, text, context);
        }
    }
    internal static class CheckStep04
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(382);
            if (seed < (ulong)rnfewk.wpckdb(383))
            {
                // Index 52 is the XOR threshold here and also in CheckStep07 and CheckStep24.
                if (seed % (ulong)rnfewk.wpckdb(384) < (ulong)rnfewk.wpckdb(52)) seed ^= (ulong)rnfewk.wpckdb(385);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(386)).ToString(rnfewj.wpckcy(45001))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(45008))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep05.Pass(seed, text, context);
        }
    }
    internal static class CheckStep05
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(387);
            if (seed < (ulong)rnfewk.wpckdb(388))
            {
                // Index 67 sets the threshold here, as in CheckStep01, CheckStep13, CheckStep17
                // and CheckStep20. The mask always comes from a fresh index.
                if (seed % (ulong)rnfewk.wpckdb(389) < (ulong)rnfewk.wpckdb(67)) seed ^= (ulong)rnfewk.wpckdb(390);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(391)).ToString(rnfewj.wpckcy(45023))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44582))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep06.Pass(seed, text, context);
        }
    }
    internal static class CheckStep06
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(392);
            if (seed < (ulong)rnfewk.wpckdb(393))
            {
                if (seed % (ulong)rnfewk.wpckdb(394) < (ulong)rnfewk.wpckdb(65)) seed ^= (ulong)rnfewk.wpckdb(395);
                // The hash modulus here comes from index 152 rather than the next index in
                // sequence. The formatting and hashing are otherwise the same as in the other
                // steps.
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(152)).ToString(rnfewj.wpckcy(44591))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44595))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep07.Pass(seed, text, context);
        }
    }
    internal static class CheckStep07
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(396);
            if (seed < (ulong)rnfewk.wpckdb(397))
            {
                if (seed % (ulong)rnfewk.wpckdb(398) < (ulong)rnfewk.wpckdb(52)) seed ^= (ulong)rnfewk.wpckdb(399);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(400)).ToString(rnfewj.wpckcy(44605))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44545))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep08.Pass(seed, text, context);
        }
    }
    internal static class CheckStep08
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(401);
            if (seed < (ulong)rnfewk.wpckdb(402))
            {
                // The XOR threshold reuses index 4, the lookup that every length limit uses. If
                // wpckdb returns the same value for the same index, the two tests share one
                // number.
                if (seed % (ulong)rnfewk.wpckdb(403) < (ulong)rnfewk.wpckdb(4)) seed ^= (ulong)rnfewk.wpckdb(404);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(405)).ToString(rnfewj.wpckcy(44562))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44566))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep09.Pass(seed, text, context);
        }
    }
    internal static class CheckStep09
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(406);
            // This bound comes from index 63 instead of the next in sequence, but seeds at or
            // above it still go straight to CheckStep10.
            if (seed < (ulong)rnfewk.wpckdb(63))
            {
                if (seed % (ulong)rnfewk.wpckdb(407) < (ulong)rnfewk.wpckdb(64)) seed ^= (ulong)rnfewk.wpckdb(408);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(409)).ToString(rnfewj.wpckcy(45003))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(45007))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep10.Pass(seed, text, context);
        }
    }
    internal static class CheckStep10
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(410);
            if (seed < (ulong)rnfewk.wpckdb(411))
            {
                // Index 57 appears only in this step's XOR threshold.
                if (seed % (ulong)rnfewk.wpckdb(412) < (ulong)rnfewk.wpckdb(57)) seed ^= (ulong)rnfewk.wpckdb(413);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(414)).ToString(rnfewj.wpckcy(45017))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(45021))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep11.Pass(seed, text, context);
        }
    }
    internal static class CheckStep11
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(415);
            if (seed < (ulong)rnfewk.wpckdb(416))
            {
                // Index 65 again decides when the mask from index 418 is applied.
                if (seed % (ulong)rnfewk.wpckdb(417) < (ulong)rnfewk.wpckdb(65)) seed ^= (ulong)rnfewk.wpckdb(418);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(419)).ToString(rnfewj.wpckcy(44589))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44596))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep12.Pass(seed, text, context);
        }
    }
    internal static class CheckStep12
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(420);
            if (seed < (ulong)rnfewk.wpckdb(421))
            {
                // Index 35 is the XOR modulus here, with index 4 as the threshold, the same
                // pairing of threshold used by CheckStep08.
                if (seed % (ulong)rnfewk.wpckdb(35) < (ulong)rnfewk.wpckdb(4)) seed ^= (ulong)rnfewk.wpckdb(422);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(423)).ToString(rnfewj.wpckcy(44547))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44554))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep13.Pass(seed, text, context);
        }
    }
    internal static class CheckStep13
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(424);
            if (seed < (ulong)rnfewk.wpckdb(425))
            {
                if (seed % (ulong)rnfewk.wpckdb(426) < (ulong)rnfewk.wpckdb(67)) seed ^= (ulong)rnfewk.wpckdb(427);
                // The hash modulus index 428 is used only in this step.
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(428)).ToString(rnfewj.wpckcy(44560))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44575))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep14.Pass(seed, text, context);
        }
    }
    internal static class CheckStep14
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(429);
            if (seed < (ulong)rnfewk.wpckdb(430))
            {
                // Index 431 is the XOR modulus, shared with CheckStep16, with threshold index 33.
                if (seed % (ulong)rnfewk.wpckdb(431) < (ulong)rnfewk.wpckdb(33)) seed ^= (ulong)rnfewk.wpckdb(432);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(433)).ToString(rnfewj.wpckcy(44645))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44652))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep15.Pass(seed, text, context);
        }
    }
    internal static class CheckStep15
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(434);
            if (seed < (ulong)rnfewk.wpckdb(435))
            {
                if (seed % (ulong)rnfewk.wpckdb(436) < (ulong)rnfewk.wpckdb(2)) seed ^= (ulong)rnfewk.wpckdb(437);
                // The hash modulus comes from index 87 and the format pattern from index 44661.
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(87)).ToString(rnfewj.wpckcy(44661))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44665))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep16.Pass(seed, text, context);
        }
    }
    internal static class CheckStep16
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(438);
            if (seed < (ulong)rnfewk.wpckdb(439))
            {
                // The XOR modulus index 431 is the same as CheckStep14's, but the threshold index
                // is 2 instead of 33 and the mask differs. So the two steps can XOR under
                // different conditions even when their seeds match.
                if (seed % (ulong)rnfewk.wpckdb(431) < (ulong)rnfewk.wpckdb(2)) seed ^= (ulong)rnfewk.wpckdb(440);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(441)).ToString(rnfewj.wpckcy(44619))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44623))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep17.Pass(seed, text, context);
        }
    }
    internal static class CheckStep17
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(442);
            if (seed < (ulong)rnfewk.wpckdb(443))
            {
                if (seed % (ulong)rnfewk.wpckdb(444) < (ulong)rnfewk.wpckdb(67)) seed ^= (ulong)rnfewk.wpckdb(445);
                // Index 135 supplies the hash modulus here. As everywhere, only the hash's text
                // length matters, not its value.
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(135)).ToString(rnfewj.wpckcy(44624))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44639))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep18.Pass(seed, text, context);
        }
    }
    internal static class CheckStep18
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(446);
            if (seed < (ulong)rnfewk.wpckdb(447))
            {
                // Threshold index 33 is shared with CheckStep14, CheckStep22, CheckStep25 and
                // CheckStep30.
                if (seed % (ulong)rnfewk.wpckdb(448) < (ulong)rnfewk.wpckdb(33)) seed ^= (ulong)rnfewk.wpckdb(449);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(450)).ToString(rnfewj.wpckcy(44710))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44717))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep19.Pass(seed, text, context);
        }
    }
    internal static class CheckStep19
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(451);
            if (seed < (ulong)rnfewk.wpckdb(452))
            {
                // Threshold index 4 appears again, as in CheckStep08, CheckStep12, CheckStep23 and
                // CheckStep29.
                if (seed % (ulong)rnfewk.wpckdb(453) < (ulong)rnfewk.wpckdb(4)) seed ^= (ulong)rnfewk.wpckdb(454);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(455)).ToString(rnfewj.wpckcy(44725))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44729))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep20.Pass(seed, text, context);
        }
    }
    internal static class CheckStep20
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(456);
            if (seed < (ulong)rnfewk.wpckdb(457))
            {
                // Index 28 is the XOR modulus, with threshold index 67.
                if (seed % (ulong)rnfewk.wpckdb(28) < (ulong)rnfewk.wpckdb(67)) seed ^= (ulong)rnfewk.wpckdb(458);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(459)).ToString(rnfewj.wpckcy(44683))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44687))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep21.Pass(seed, text, context);
        }
    }
    internal static class CheckStep21
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(460);
            if (seed < (ulong)rnfewk.wpckdb(461))
            {
                // Threshold index 3 is used here and in CheckStep26 and CheckStep28.
                if (seed % (ulong)rnfewk.wpckdb(462) < (ulong)rnfewk.wpckdb(3)) seed ^= (ulong)rnfewk.wpckdb(463);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(464)).ToString(rnfewj.wpckcy(44703))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44772))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep22.Pass(seed, text, context);
        }
    }
    internal static class CheckStep22
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(465);
            if (seed < (ulong)rnfewk.wpckdb(466))
            {
                // The XOR modulus comes from index 88 and the threshold from index 33.
                if (seed % (ulong)rnfewk.wpckdb(88) < (ulong)rnfewk.wpckdb(33)) seed ^= (ulong)rnfewk.wpckdb(467);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(468)).ToString(rnfewj.wpckcy(44787))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44791))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep23.Pass(seed, text, context);
        }
    }
    internal static class CheckStep23
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(469);
            if (seed < (ulong)rnfewk.wpckdb(470))
            {
                if (seed % (ulong)rnfewk.wpckdb(471) < (ulong)rnfewk.wpckdb(4)) seed ^= (ulong)rnfewk.wpckdb(472);
                // A seed that passes here has been reduced by twenty-three moduli and possibly
                // XORed several times.
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(473)).ToString(rnfewj.wpckcy(44749))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44753))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep24.Pass(seed, text, context);
        }
    }
    internal static class CheckStep24
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(474);
            if (seed < (ulong)rnfewk.wpckdb(475))
            {
                if (seed % (ulong)rnfewk.wpckdb(476) < (ulong)rnfewk.wpckdb(52)) seed ^= (ulong)rnfewk.wpckdb(477);
                // Index 206 is the hash modulus, and the pattern and suffix come from indices
                // 44335 and 44339.
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(206)).ToString(rnfewj.wpckcy(44335))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44339))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep25.Pass(seed, text, context);
        }
    }
    internal static class CheckStep25
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(478);
            if (seed < (ulong)rnfewk.wpckdb(479))
            {
                if (seed % (ulong)rnfewk.wpckdb(480) < (ulong)rnfewk.wpckdb(33)) seed ^= (ulong)rnfewk.wpckdb(481);
                // The formatted remainder depends on the seed after this step's XOR, so a change
                // in any earlier mask changes the text hashed here.
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(482)).ToString(rnfewj.wpckcy(44647))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44651))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep26.Pass(seed, text, context);
        }
    }
    internal static class CheckStep26
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(483);
            if (seed < (ulong)rnfewk.wpckdb(484))
            {
                // Threshold index 3 controls the XOR with the mask from index 486.
                if (seed % (ulong)rnfewk.wpckdb(485) < (ulong)rnfewk.wpckdb(3)) seed ^= (ulong)rnfewk.wpckdb(486);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(487)).ToString(rnfewj.wpckcy(44667))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44610))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep27.Pass(seed, text, context);
        }
    }
    internal static class CheckStep27
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(488);
            if (seed < (ulong)rnfewk.wpckdb(489))
            {
                // Index 64 is the XOR threshold, shared with CheckStep09.
                if (seed % (ulong)rnfewk.wpckdb(490) < (ulong)rnfewk.wpckdb(64)) seed ^= (ulong)rnfewk.wpckdb(491);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(492)).ToString(rnfewj.wpckcy(44617))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44630))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep28.Pass(seed, text, context);
        }
    }
    internal static class CheckStep28
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(493);
            if (seed < (ulong)rnfewk.wpckdb(494))
            {
                // Threshold index 3 again, with its own modulus and mask indices.
                if (seed % (ulong)rnfewk.wpckdb(495) < (ulong)rnfewk.wpckdb(3)) seed ^= (ulong)rnfewk.wpckdb(496);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(497)).ToString(rnfewj.wpckcy(44704))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44708))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep29.Pass(seed, text, context);
        }
    }
    internal static class CheckStep29
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(498);
            if (seed < (ulong)rnfewk.wpckdb(499))
            {
                if (seed % (ulong)rnfewk.wpckdb(500) < (ulong)rnfewk.wpckdb(4)) seed ^= (ulong)rnfewk.wpckdb(501);
                // The hash modulus index 423 is the same as CheckStep12's, while the format
                // pattern differs.
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(423)).ToString(rnfewj.wpckcy(44731))).GetHashCode();
                if ((((hashCode.ToString() + rnfewj.wpckcy(44674))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            CheckStep30.Pass(seed, text, context);
        }
    }
    internal static class CheckStep30
    {
        internal static void Pass(ulong seed, string text, rnfefz context)
        {
            seed %= (ulong)rnfewk.wpckdb(502);
            // This is the last bound test. Seeds at or above it always reach the final call.
            if (seed < (ulong)rnfewk.wpckdb(503))
            {
                if (seed % (ulong)rnfewk.wpckdb(504) < (ulong)rnfewk.wpckdb(33)) seed ^= (ulong)rnfewk.wpckdb(505);
                int hashCode = ((seed % (ulong)rnfewk.wpckdb(506)).ToString(rnfewj.wpckcy(44681))).GetHashCode();
                // This is the last point where the chain can stop before rnfekf.plyxaz.
                if ((((hashCode.ToString() + rnfewj.wpckcy(44695))).ToArray()).Count() < (int)rnfewk.wpckdb(4)) return;
            }
            // Control leaves the chain with the seed as changed by all thirty steps. text and
            // context are still exactly as the caller of CheckStep01 passed them.
            rnfekf.plyxaz(seed, text, context);
        }
    }
}
#nullable disable
