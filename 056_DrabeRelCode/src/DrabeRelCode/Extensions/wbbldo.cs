/*
 * Turns the key held in _key into a wbblij, which pairs a text label with a byte array and is the
 * same kind of object that wbbldp reads. When the key reports xdfpkt, EncodePrivateKey chooses a
 * label prefix from the key's algorithm identifier and supplies the inner encoded bytes, and a
 * fixed suffix completes the label. Otherwise a fixed label is paired with the bytes produced by
 * wbblhz.rkdxmz. The static methods xynhko and xynhkp are not on that path: each maps one integer
 * to another, the first through a single offset switch and the second through a loop of states
 * that it leaves only by returning.
 */
namespace DrabeRelCode.Extensions
{
    sealed class wbbldo: wbblik
    {
        /// <summary>
        /// Set once by the constructor and read on every xynhkq call, so one instance always
        /// encodes the same key.
        /// </summary>
        private wbbljd _key;

        public wbbldo(wbbljd key)
        {
            _key = key;
        }

        /// <summary>
        /// Each call builds a new wbblij from the current key; it keeps no state, so repeated calls
        /// give equal label and content.
        /// </summary>
        public wbblij xynhkq()
        {
            string label;
            byte[] content;

            // The label and the byte source both depend on this flag, so the two branches produce
            // labels that the reader in wbbldp can tell apart: only the first branch appends the
            // shared suffix after an algorithm-specific prefix.
            if (_key.xdfpkt)
            {
                string algorithm;
                content = EncodePrivateKey(_key, out algorithm);
                // The label is the prefix chosen by EncodePrivateKey followed by one fixed suffix.
                // Because of this, a reader can test the ending alone to detect this branch,
                // whatever the prefix is.
                label = algorithm + wbblpp.rdcboz(wbbqea.ivdtrb("", 59189), wbbqdx.ivdtqr(589));
            }
            else
            {
                label = wbblpp.rdcboz(wbbqea.ivdtrb("", 63469), wbbqdx.ivdtqr(590));
                // In this branch there is no algorithm prefix, and the content comes entirely from
                // wbblhz.rkdxmz, not from the wbblpe info used in the other branch.
                content = wbblhz.rkdxmz(_key).tvcefs();
            }

            return new wbblij(label, content);
        }

        /// <summary>
        /// Gets the wbblpe info for the key, reads the algorithm identifier from
        /// info.sxstlo.rmifje, and maps it to a label prefix through the out parameter. It returns
        /// only the inner bytes from info.sxstlp, not the whole info structure.
        /// </summary>
        private byte[] EncodePrivateKey(wbbljd key, out string algorithm)
        {
            wbblpe info = wbblit.acgudq(key);
            wbblnc algorithmId = info.sxstlo.rmifje;

            // Three identifiers are accepted. wbblpd.cqojar gets one prefix, and wbblpi.vfvxgt and
            // wbblor.arbxva share a second prefix, so two identifiers give the same label.
            if (algorithmId.Equals(wbblpd.cqojar))
            {
                algorithm = wbblpp.rdcboz(wbbqea.ivdtrb("", 60473), wbbqdx.ivdtqr(591));
            }
            else if (algorithmId.Equals(wbblpi.vfvxgt) || algorithmId.Equals(wbblor.arbxva))
            {
                algorithm = wbblpp.rdcboz(wbbqea.ivdtrb("", 58279), wbbqdx.ivdtqr(592));
            }
            else
            {
                // Any other identifier stops encoding before any bytes are returned. The message
                // ends with the key's runtime type name, not the identifier, so the type name is
                // what shows up in the error.
                throw new System.ArgumentException(wbblpp.rdcboz(wbbqea.ivdtrb("", 61414), wbbqdx.ivdtqr(593)) + key.GetType().FullName);
            }

            // This runs only after one of the accepted branches has assigned algorithm, which the
            // out parameter requires on every path that returns.
            return info.sxstlp.tvcefq();
        }

        /// <summary>
        /// Subtracts a computed offset from value and uses the difference to choose a result. Nine
        /// differences (0, 7, 8, 10, 11, 12, 13, 15 and 16) each have their own expression, and
        /// every other difference, negative ones included, shares the default expression.
        /// </summary>
        internal static int xynhko(int value)
        {
            // C# evaluates the unary operators first, then the right shift, then the left shift.
            // The whole offset is therefore worked out before it is subtracted from value.
            switch (value - (~-(-wbbqdx.ivdtqr(594) >> wbbqdx.ivdtqr(29)) << wbbqdx.ivdtqr(2)))
            {
                case 0:
                    return (-(wbbqdx.ivdtqr(595) << wbbqdx.ivdtqr(20)) << wbbqdx.ivdtqr(10)) - wbbqdx.ivdtqr(596) + wbbqdx.ivdtqr(597);
                case 12:
                    return -(wbbqdx.ivdtqr(598) - wbbqdx.ivdtqr(599)) - wbbqdx.ivdtqr(600) >> wbbqdx.ivdtqr(50);
                case 10:
                    return (~wbbqdx.ivdtqr(601) << wbbqdx.ivdtqr(20) >> wbbqdx.ivdtqr(9)) + wbbqdx.ivdtqr(602);
                case 15:
                    return -~wbbqdx.ivdtqr(603) + wbbqdx.ivdtqr(604);
                case 11:
                    return wbbqdx.ivdtqr(605) - wbbqdx.ivdtqr(606) ^ wbbqdx.ivdtqr(607);
                case 7:
                    return -(-wbbqdx.ivdtqr(608) >> wbbqdx.ivdtqr(2)) - wbbqdx.ivdtqr(609);
                case 16:
                    return ~(wbbqdx.ivdtqr(610) ^ wbbqdx.ivdtqr(611)) >> wbbqdx.ivdtqr(9);
                case 8:
                    return -(wbbqdx.ivdtqr(612) ^ wbbqdx.ivdtqr(613));
                case 13:
                    return -(wbbqdx.ivdtqr(614) + wbbqdx.ivdtqr(615) - wbbqdx.ivdtqr(616)) ^ wbbqdx.ivdtqr(617);
                // Differences from 1 to 6, 9 and 14, as well as all values outside the listed
                // range, end up here.
                default:
                    return ~(wbbqdx.ivdtqr(618) + wbbqdx.ivdtqr(619));
            }
        }

        /// <summary>
        /// Runs a state machine inside an endless loop. It exits only through a return statement in
        /// FirstRange, Bounds, SecondRange or the default branch. The states pass branch, selector
        /// and step between them, so the path taken depends on both the helper values and value.
        /// </summary>
        internal static int xynhkp(int value)
        {
            // These constants are state labels for the switch below. Fallback has no case of its
            // own, so choosing it reaches the default branch.
            const int Restart = 0;
            const int NextSelector = 1;
            const int NextStep = 2;
            const int Advance = 3;
            const int Reset = 4;
            const int Select = 5;
            const int Flip = 6;
            const int FirstRange = 7;
            const int Bounds = 8;
            const int SecondRange = 9;
            const int Fallback = 10;

            // All three locals are given their first real values by Restart, and every run starts
            // there.
            int branch = 0;
            int selector = 0;
            int step = 0;
            int state = Restart;

            while (true)
            {
                switch (state)
                {
                    // Starts branch from a helper value and selector from 11, then moves on to
                    // change selector.
                    case Restart:
                        branch = wbbqdx.ivdtqr(116);
                        selector = 11;
                        state = NextSelector;
                        break;

                    case NextSelector:
                        // The XOR is applied each time this state is entered. Entering it again
                        // from Select or Advance therefore changes selector again instead of
                        // resetting it.
                        selector ^= wbbqdx.ivdtqr(11);
                        state = NextStep;
                        break;

                    case NextStep:
                        // Each pass through NextStep takes a fresh step value from wbbmhj.odipdl,
                        // replacing whatever Reset or Select had set.
                        step = wbbmhj.odipdl(63);
                        state = Advance;
                        break;

                    case Advance:
                        // The XOR is applied before the test, so a value set directly (such as
                        // -12, -9 or -22) is transformed first. Once transformed, a step of -145
                        // gives case 0 (Reset), -144 gives Select, -143 loops back here, and -142
                        // goes to NextSelector.
                        step ^= wbbqdx.ivdtqr(278);
                        switch (step + 145)
                        {
                            case 0:
                                state = Reset;
                                break;
                            case 1:
                                state = Select;
                                break;
                            case 2:
                                // Advance is entered again with -12, so the same XOR is applied to
                                // this new value on the next pass.
                                step = -12;
                                state = Advance;
                                break;
                            case 3:
                                state = NextSelector;
                                break;
                            default:
                                state = NextStep;
                                break;
                        }
                        break;

                    case Reset:
                        // Replaces selector with a helper value, sets step to -9 and goes back to
                        // Advance, where the XOR decides the next state.
                        selector = wbbqdx.ivdtqr(56);
                        step = -9;
                        state = Advance;
                        break;

                    // Only selector 139 lets branch choose one of the value-testing states.
                    // Selector 140 restarts the whole run, 138 sets selector to 12 before changing
                    // it again, 141 goes to Flip, and any other selector goes back to Advance with
                    // -22.
                    case Select:
                        switch (selector)
                        {
                            case 138:
                                selector = 12;
                                state = NextSelector;
                                break;
                            case 139:
                                // Branch 140, 142 and 143 lead to FirstRange, Bounds and
                                // SecondRange. Branch 144 leads to the default return, and branch
                                // 141 is replaced with 30 before Flip.
                                switch (branch)
                                {
                                    case 140:
                                        state = FirstRange;
                                        break;
                                    case 141:
                                        branch = 30;
                                        state = Flip;
                                        break;
                                    case 142:
                                        state = Bounds;
                                        break;
                                    case 143:
                                        state = SecondRange;
                                        break;
                                    case 144:
                                        state = Fallback;
                                        break;
                                    default:
                                        // If branch matches none of these, selector is given a new
                                        // base and changed again, so the run starts another round
                                        // instead of returning.
                                        selector = wbbqdx.ivdtqr(15);
                                        state = NextSelector;
                                        break;
                                }
                                break;
                            case 140:
                                state = Restart;
                                break;
                            case 141:
                                state = Flip;
                                break;
                            default:
                                step = -22;
                                state = Advance;
                                break;
                        }
                        break;

                    case Flip:
                        // Changes branch with an XOR and then goes through Reset. That lets a
                        // later visit to Select see a different branch.
                        branch ^= wbbqdx.ivdtqr(316);
                        state = Reset;
                        break;

                    case FirstRange:
                        // The result is chosen by value minus an offset. Differences 0, 3, 4, 6
                        // and 8 return directly, 1, 2, 5 and 7 lead to the default return, and any
                        // other difference sets branch and tries again through Flip.
                        switch (value - ((~((wbbqdx.ivdtqr(623) ^ wbbqdx.ivdtqr(624)) - wbbqdx.ivdtqr(625)) ^ wbbqdx.ivdtqr(626)) >> wbbqdx.ivdtqr(10)))
                        {
                            case 0:
                                return ~wbbqdx.ivdtqr(636) + wbbqdx.ivdtqr(637) - wbbqdx.ivdtqr(638) ^ wbbqdx.ivdtqr(639);
                            case 3:
                                return ~(~wbbqdx.ivdtqr(640) >> wbbqdx.ivdtqr(2) ^ wbbqdx.ivdtqr(641)) + wbbqdx.ivdtqr(642);
                            case 4:
                                return ~(wbbqdx.ivdtqr(643) + wbbqdx.ivdtqr(644)) - wbbqdx.ivdtqr(645);
                            case 8:
                                return wbbqdx.ivdtqr(646) - wbbqdx.ivdtqr(647) << wbbqdx.ivdtqr(20);
                            case 6:
                                return -(wbbqdx.ivdtqr(656) >> wbbqdx.ivdtqr(20)) + wbbqdx.ivdtqr(657) >> wbbqdx.ivdtqr(77);
                            case 1:
                            case 2:
                            case 5:
                            case 7:
                                state = Fallback;
                                break;
                            // Unmatched values do not fail: branch is given a new base and the run
                            // loops to choose again.
                            default:
                                branch = wbbqdx.ivdtqr(101);
                                state = Flip;
                                break;
                        }
                        break;

                    case Bounds:
                        // A value at or below this bound is not tested for equality. It sets
                        // branch to 31 and goes back through Flip.
                        if (value <= (wbbqdx.ivdtqr(620) - wbbqdx.ivdtqr(621) ^ wbbqdx.ivdtqr(622)))
                        {
                            branch = 31;
                            state = Flip;
                            break;
                        }
                        // Two exact values above the bound each return their own result. All other
                        // values go to the default return.
                        if (value == ((wbbqdx.ivdtqr(629) >> wbbqdx.ivdtqr(9)) + wbbqdx.ivdtqr(630) ^ wbbqdx.ivdtqr(631)) >> wbbqdx.ivdtqr(50))
                        {
                            return (wbbqdx.ivdtqr(658) ^ wbbqdx.ivdtqr(659)) + wbbqdx.ivdtqr(660);
                        }
                        if (value == wbbqdx.ivdtqr(632) + wbbqdx.ivdtqr(633) - wbbqdx.ivdtqr(634) + wbbqdx.ivdtqr(635))
                        {
                            return (-wbbqdx.ivdtqr(661) ^ wbbqdx.ivdtqr(662)) >> wbbqdx.ivdtqr(10);
                        }
                        state = Fallback;
                        break;

                    case SecondRange:
                        // Differences 0, 2, 3 and 5 return directly, 1 and 4 lead to the default
                        // return, and other differences set branch to 3 and loop through Flip.
                        switch (value - (wbbqdx.ivdtqr(627) ^ wbbqdx.ivdtqr(628)))
                        {
                            case 5:
                                return -~wbbqdx.ivdtqr(201);
                            case 3:
                                return -wbbqdx.ivdtqr(648) + wbbqdx.ivdtqr(649);
                            case 0:
                                return (~(-wbbqdx.ivdtqr(650) - wbbqdx.ivdtqr(651)) ^ wbbqdx.ivdtqr(652)) + wbbqdx.ivdtqr(653);
                            case 2:
                                return ~wbbqdx.ivdtqr(654) >> wbbqdx.ivdtqr(9) ^ wbbqdx.ivdtqr(655);
                            case 1:
                            case 4:
                                state = Fallback;
                                break;
                            default:
                                branch = 3;
                                state = Flip;
                                break;
                        }
                        break;

                    default:
                        // Reached through the unused Fallback label or any state outside the named
                        // cases. It returns the same expression whatever value is.
                        return ~(-(wbbqdx.ivdtqr(663) + wbbqdx.ivdtqr(664)) >> wbbqdx.ivdtqr(77));
                }
            }
        }
    }
}
