/*
 * Converts a two-dimensional block of source data into int entries of dest, one row at a time,
 * using five static routines that all share the parameter list of the ivsdbi delegate. Each
 * routine runs a numbered state machine: a loop switches on step, every case picks the next step,
 * and a negative step ends the call. Within a row, values are read from source, or from a short
 * array derived from it, at up to four offsets, combined through oenmuh, oenmul or oenmug, and
 * written at destIndex. After each row, sourceSkip and destSkip move the offsets to the next row.
 * The routines differ in whether channels are multiplied by the index3 sample, whether they read
 * bytes or shorts, and whether a converter object transforms three channels first.
 */
namespace DrabeRelCode.Extensions {
    internal sealed partial class upnmya {
        /// <summary>
        /// Takes a upnmya, an int array, six ints, a byte array and two trailing ints, and returns
        /// nothing. It has the same leading shape as ivsdbi but carries two ints after the byte
        /// array instead of five.
        /// </summary>
        public delegate void ivsdbh (upnmya gez, int[] gfa, int gfb, int gfc, int gfd, int gfe, int gff, int gfg, byte[] gfh, int gfi, int gfj);
        /// <summary>
        /// Its parameters line up one to one with those of oenmwg, oenmwh, oenmwj, oenmwk and
        /// oenmwl: converter, dest, destIndex, destSkip, column, row, width, height, source, four
        /// source offsets and sourceSkip. A method group of any of those five converts to this
        /// type.
        /// </summary>
        public delegate void ivsdbi (upnmya gfm, int[] gfn, int gfo, int gfp, int gfq, int gfr, int gfs, int gft, byte[] gfu, int gfv, int gfw, int gfx, int gfy, int gfz);
        /// <summary>
        /// Returns bool and takes a upnmya, an int array and three ints. None of the five routines
        /// in this part has this shape.
        /// </summary>
        public delegate bool ivsdbj (upnmya ggc, int[] ggd, int gge, int ggf, int ggg);
        /// <summary>
        /// Copies four-channel byte data into dest through oenmuh with no scaling. Within a row it
        /// handles entries in groups: case 14 counts lane up to upnrho.qvqupb(4) per group, and
        /// whatever count is left after the groups goes to a separate tail loop in case 15. Because
        /// the write-and-advance work appears in both paths, a change to how offsets move must be
        /// made in both.
        /// </summary>
        private static void oenmwg(upnmya converter, int[] dest, int destIndex, int destSkip, int column, int row, int width, int height, byte[] source, int index0, int index1, int index2, int index3, int sourceSkip) {
            // count holds the entries still to do in the current row, and lane holds the position
            // inside the current group. laneState, tailState and rowState each drive a small inner
            // chain of states that advances the offsets.
            int count = 0, lane = 0, tail, laneState = 0, tailState, rowState = 0, rowsLeft;
            bool advanced;
            // Starting at 25 means the height test runs before any entry is read or written.
            int step = 25;
            // Any negative step ends the loop. In this routine only case 25 sets step to -1, so
            // the routine returns only from the row test.
            while (step >= 0) {
                switch (step) {
                    case 0: {
                            // Reached at the start of each row from case 25, so count is reset to
                            // the full width every row.
                            count = width;
                            step = 15;
                            break;
                        }
                    case 1: {
                            // Reset at the start of every group, so each group runs lane from
                            // upnrho.qvqupb(3) while it stays below upnrho.qvqupb(4).
                            lane = upnrho.qvqupb(3);
                            step = 14;
                            break;
                        }
                    case 3: {
                            // Each pass XORs laneState with upnrho.qvqupb(190), and the result
                            // offset by 86 picks the next case. Every case then stores the value
                            // that the next XOR turns into its successor. Changing any stored
                            // constant or the XOR key reorders the chain, or sends it through
                            // default, which restarts it.
                            laneState ^= upnrho.qvqupb(190);
                            switch (laneState + 86) {
                                case 0: {
                                        index1 += upnrho.qvqupb(2);
                                        laneState = -5;
                                        break;
                                    }
                                case 1: {
                                        index0 += upnrho.qvqupb(2);
                                        laneState = -4;
                                        break;
                                    }
                                case 2: {
                                        destIndex += upnrho.qvqupb(2);
                                        laneState = -3;
                                        break;
                                    }
                                case 3: {
                                        index2 += upnrho.qvqupb(2);
                                        laneState = -8;
                                        break;
                                    }
                                case 4: {
                                        index3 += upnrho.qvqupb(2);
                                        laneState = upnmvr.tpuqkp(53);
                                        break;
                                    }
                                case 5: {
                                        laneState = -7;
                                        break;
                                    }
                                case 6: {
                                        // This case is the only way out of the lane chain: it
                                        // advances lane and returns to the group test in case 14.
                                        lane += upnrho.qvqupb(2);
                                        step = 14;
                                        break;
                                    }
                                default: {
                                        // An unrecognised state reseeds laneState with the same
                                        // upnojs.icisvv(91) value used after a write, so the chain
                                        // starts over instead of stopping.
                                        laneState = upnojs.icisvv(91);
                                        break;
                                    }
                            }
                            break;
                        }
                    case 14: {
                            if (lane < upnrho.qvqupb(4)) {
                                // Reads the four source offsets as they stand before the lane
                                // chain moves them, so the write always uses the current entry's
                                // values.
                                dest[destIndex] = oenmuh(source[index0], source[index1], source[index2], source[index3]);
                                laneState = upnojs.icisvv(91);
                                step = 3;
                            } else {
                                // A full group is finished, so count drops by the group size and
                                // control goes back to case 15 to choose another group, the tail,
                                // or the end of the row.
                                count -= upnrho.qvqupb(4);
                                step = 15;
                            }
                            break;
                        }
                    case 15: {
                            // As long as at least a whole group remains, another group runs. Only
                            // a smaller remainder reaches the tail code below.
                            if (count >= upnrho.qvqupb(4)) {
                                step = 1;
                                break;
                            }
                            // The test on upnrho.qvqupb(3) appears twice, and the upper bound is
                            // upnrho.qvqupb(48). A remainder outside this range skips the tail,
                            // and control goes straight to the row advance.
                            if (count > upnrho.qvqupb(3) && count <= upnrho.qvqupb(48) && count > upnrho.qvqupb(3)) {
                                for (tail = count; tail > upnrho.qvqupb(3); tail -= upnrho.qvqupb(2)) {
                                    // The tail writes one entry per iteration and counts tail down
                                    // by upnrho.qvqupb(2) from the remainder.
                                    dest[destIndex] = oenmuh(source[index0], source[index1], source[index2], source[index3]);
                                    tailState = upnmvr.tpuqkp(57);
                                    advanced = false;
                                    // The tail has its own chain, seeded from upnmvr.tpuqkp(57)
                                    // and keyed by upnrho.qvqupb(225). It finishes only when
                                    // tailState becomes -77, and default reseeds it.
                                    while (!advanced) {
                                        tailState ^= upnrho.qvqupb(225);
                                        switch (tailState) {
                                            case -77: {
                                                    advanced = true;
                                                    break;
                                                }
                                            case -83: {
                                                    tailState = -13;
                                                    break;
                                                }
                                            case -82: {
                                                    index3 += upnrho.qvqupb(2);
                                                    tailState = -19;
                                                    break;
                                                }
                                            case -81: {
                                                    destIndex += upnrho.qvqupb(2);
                                                    tailState = -20;
                                                    break;
                                                }
                                            case -80: {
                                                    index2 += upnrho.qvqupb(2);
                                                    tailState = -16;
                                                    break;
                                                }
                                            case -79: {
                                                    index1 += upnrho.qvqupb(2);
                                                    tailState = upnoxw.ctosmp(76);
                                                    break;
                                                }
                                            case -78: {
                                                    index0 += upnrho.qvqupb(2);
                                                    tailState = -17;
                                                    break;
                                                }
                                            default: {
                                                    tailState = upnmvr.tpuqkp(57);
                                                    break;
                                                }
                                        }
                                    }
                                }
                            }
                            // End of the row: index0 moves by sourceSkip here, and the row chain
                            // in case 18 moves the other offsets and destIndex. Only the destSkip
                            // case leads back to the height test.
                            index0 += sourceSkip;
                            rowState = upnour.omedsk(63);
                            step = 18;
                            break;
                        }
                    case 18: {
                            // XORing with upnrho.qvqupb(186) selects the next row-advance case.
                            // The chain is seeded from upnour.omedsk(63), and default restarts it
                            // from that seed.
                            rowState ^= upnrho.qvqupb(186);
                            switch (rowState) {
                                case -93: {
                                        index3 += sourceSkip;
                                        rowState = upnmvr.tpuqkp(49);
                                        break;
                                    }
                                case -92: {
                                        index1 += sourceSkip;
                                        rowState = -14;
                                        break;
                                    }
                                case -91: {
                                        rowState = -15;
                                        break;
                                    }
                                case -90: {
                                        index2 += sourceSkip;
                                        rowState = -9;
                                        break;
                                    }
                                case -89: {
                                        // destIndex moves by destSkip rather than sourceSkip, so
                                        // source and dest rows can have different padding.
                                        destIndex += destSkip;
                                        step = 25;
                                        break;
                                    }
                                default: {
                                        rowState = upnour.omedsk(63);
                                        break;
                                    }
                            }
                            break;
                        }
                    case 25: {
                            // rowsLeft keeps height from before the decrement, so the comparison
                            // behaves like a post-decrement test of height against
                            // upnrho.qvqupb(3). The decremented value carries over into the next
                            // row's test.
                            rowsLeft = height;
                            height = rowsLeft - upnrho.qvqupb(2);
                            step = rowsLeft > upnrho.qvqupb(3) ? 0 : -1;
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Handles one entry per column with no grouping. The sample at index3 is read as alpha,
        /// and the samples at index0, index1 and index2 are each multiplied by it, increased by
        /// upnrho.qvqupb(279) and integer-divided by upnrho.qvqupb(27). oenmuh then receives the
        /// three results plus the unscaled alpha.
        /// </summary>
        private static void oenmwh(upnmya converter, int[] dest, int destIndex, int destSkip, int column, int row, int width, int height, byte[] source, int index0,
            int index1, int index2, int index3, int sourceSkip) {
            // first, second and third hold the scaled channels between states until the write
            // state in case 6 uses them.
            int alpha = 0, first = default(int), second = default(int), third = default(int);
            // actionState chooses what case 6 does next. dispatchState decides whether case 3 goes
            // on to case 6 to act, or through case 2 to advance actionState first.
            int actionState = 0, dispatchState = 0, rowState = 0, columnsLeft, rowsLeft;
            int step = 29;
            while (step >= 0) {
                switch (step) {
                    case 0: {
                            column = width;
                            step = 21;
                            break;
                        }
                    case 2: {
                            // Moves the action chain one step by XOR with upnrho.qvqupb(230), then
                            // reseeds dispatchState so case 3 can route again.
                            actionState ^= upnrho.qvqupb(230);
                            dispatchState = upnrho.qvqupb(3);
                            step = 3;
                            break;
                        }
                    case 3: {
                            dispatchState ^= upnrho.qvqupb(202);
                            switch (dispatchState - 95) {
                                case 0: {
                                        step = 6;
                                        break;
                                    }
                                case 1: {
                                        dispatchState = 63;
                                        break;
                                    }
                                case 2: {
                                        actionState = upnoxw.ctosmp(85);
                                        dispatchState = 61;
                                        break;
                                    }
                                case 3: {
                                        step = 2;
                                        break;
                                    }
                                default: {
                                        dispatchState = upnrho.qvqupb(3);
                                        break;
                                    }
                            }
                            break;
                        }
                    case 6: {
                            // Actions are chosen by actionState plus 85: compute a scaled channel,
                            // write the entry, or advance an offset. Offset 9, which advances
                            // index3, is the only case that returns to the column test.
                            switch (actionState + 85) {
                                case 0: {
                                        // alpha goes in unscaled as the fourth value, while the
                                        // other three have already been multiplied by it.
                                        dest[destIndex] = oenmuh(first, second, third, alpha);
                                        actionState = -11;
                                        step = 2;
                                        break;
                                    }
                                case 1: {
                                        // The product of two byte values fits easily in an int.
                                        // Adding upnrho.qvqupb(279) before dividing shifts where
                                        // the integer division truncates.
                                        second = (source[index1] * alpha + upnrho.qvqupb(279)) / upnrho.qvqupb(27);
                                        actionState = -9;
                                        step = 2;
                                        break;
                                    }
                                case 2: {
                                        third = (source[index2] * alpha + upnrho.qvqupb(279)) / upnrho.qvqupb(27);
                                        actionState = -15;
                                        step = 2;
                                        break;
                                    }
                                case 3: {
                                        index1 += upnrho.qvqupb(2);
                                        actionState = upnoxw.ctosmp(79);
                                        step = 2;
                                        break;
                                    }
                                case 4: {
                                        destIndex += upnrho.qvqupb(2);
                                        actionState = -21;
                                        step = 2;
                                        break;
                                    }
                                case 5: {
                                        index2 += upnrho.qvqupb(2);
                                        actionState = -18;
                                        step = 2;
                                        break;
                                    }
                                case 6: {
                                        index0 += upnrho.qvqupb(2);
                                        actionState = -12;
                                        step = 2;
                                        break;
                                    }
                                case 7: {
                                        actionState = -24;
                                        step = 2;
                                        break;
                                    }
                                case 8: {
                                        first = (source[index0] * alpha + upnrho.qvqupb(279)) / upnrho.qvqupb(27);
                                        actionState = -10;
                                        step = 2;
                                        break;
                                    }
                                case 9: {
                                        index3 += upnrho.qvqupb(2);
                                        step = 21;
                                        break;
                                    }
                                default: {
                                        dispatchState = upnrho.qvqupb(165);
                                        step = 3;
                                        break;
                                    }
                            }
                            break;
                        }
                    case 21: {
                            // Uses the same post-decrement pattern as the row test, applied to
                            // column. alpha is read here, before the action chain advances index3,
                            // so all three channels of an entry are scaled by that entry's own
                            // alpha.
                            columnsLeft = column;
                            column = columnsLeft - upnrho.qvqupb(2);
                            if (columnsLeft > upnrho.qvqupb(3)) {
                                alpha = source[index3];
                                actionState = upnoxw.ctosmp(85);
                                dispatchState = 61;
                                step = 3;
                            } else {
                                // At the end of a row, index0 moves by sourceSkip immediately, and
                                // the case 22 chain, keyed by upnrho.qvqupb(203), moves index1 to
                                // index3 and destIndex.
                                index0 += sourceSkip;
                                rowState = upnoxw.ctosmp(74);
                                step = 22;
                            }
                            break;
                        }
                    case 22: {
                            rowState ^= upnrho.qvqupb(203);
                            switch (rowState) {
                                case -80: {
                                        index1 += sourceSkip;
                                        rowState = -22;
                                        break;
                                    }
                                case -79: {
                                        index2 += sourceSkip;
                                        rowState = -24;
                                        break;
                                    }
                                case -78: {
                                        rowState = upnoxw.ctosmp(85);
                                        break;
                                    }
                                case -77: {
                                        index3 += sourceSkip;
                                        rowState = -17;
                                        break;
                                    }
                                case -76: {
                                        // This is the only exit from the row chain. It applies
                                        // destSkip and returns to the height test at step 29.
                                        destIndex += destSkip;
                                        step = 29;
                                        break;
                                    }
                                default: {
                                        rowState = upnoxw.ctosmp(74);
                                        break;
                                    }
                            }
                            break;
                        }
                    case 29: {
                            // Same post-decrement height test as in oenmwg. A false result sets
                            // step to -1 and ends the call.
                            rowsLeft = height;
                            height = rowsLeft - upnrho.qvqupb(2);
                            step = rowsLeft > upnrho.qvqupb(3) ? 0 : -1;
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Reads 16-bit samples instead of bytes. upnmxg.tsotms turns source into a short array,
        /// the four offsets are divided by upnrho.qvqupb(9) once before the first row, and each
        /// entry is written by oenmul from four shorts with no alpha scaling.
        /// </summary>
        private static void oenmwj(upnmya converter, int[] dest, int destIndex, int destSkip, int column, int row, int width, int height, byte[] source,
            int index0, int index1, int index2, int index3, int sourceSkip) {
            // The short array is built once per call from the whole source, from upnrho.qvqupb(3)
            // to source.Length, and every row reads from it instead of from source.
            short[] samples = upnmxg.tsotms(source, upnrho.qvqupb(3), source.Length);
            int setupState = 0, laneState, rowState = 0, rowsLeft;
            bool advanced;
            // Begins with setup: case 2 seeds setupState, and the case 0 chain divides each
            // offset. Its offset-5 case leads to the height test at step 20.
            int step = 2;
            while (step >= 0) {
                switch (step) {
                    case 2: {
                            setupState = upnour.omedsk(64);
                            step = 0;
                            break;
                        }
                    case 0: {
                            setupState ^= upnrho.qvqupb(203);
                            switch (setupState + 86) {
                                case 0: {
                                        // Only the four offsets are divided. sourceSkip and the
                                        // per-entry increments added later are used exactly as
                                        // given.
                                        index1 /= upnrho.qvqupb(9);
                                        setupState = -16;
                                        break;
                                    }
                                case 1: {
                                        index2 /= upnrho.qvqupb(9);
                                        setupState = -10;
                                        break;
                                    }
                                case 2: {
                                        index0 /= upnrho.qvqupb(9);
                                        setupState = -15;
                                        break;
                                    }
                                case 3: {
                                        index3 /= upnrho.qvqupb(9);
                                        setupState = upnour.omedsk(72);
                                        break;
                                    }
                                case 4: {
                                        setupState = -11;
                                        break;
                                    }
                                case 5: {
                                        step = 20;
                                        break;
                                    }
                                default: {
                                        setupState = upnour.omedsk(64);
                                        break;
                                    }
                            }
                            break;
                        }
                    case 10: {
                            // Reuses the column parameter as the loop counter, running it from
                            // upnrho.qvqupb(3) up to width. Whatever value the caller passed for
                            // column is overwritten.
                            for (column = upnrho.qvqupb(3); column < width; column += upnrho.qvqupb(2)) {
                                dest[destIndex] = oenmul(samples[index0], samples[index1], samples[index2], samples[index3]);
                                laneState = upnrho.qvqupb(138);
                                advanced = false;
                                // This chain is seeded with upnrho.qvqupb(138), keyed by
                                // upnrho.qvqupb(186), and ends when laneState becomes 98. Default
                                // reseeds it.
                                while (!advanced) {
                                    laneState ^= upnrho.qvqupb(186);
                                    switch (laneState) {
                                        case 98: {
                                                advanced = true;
                                                break;
                                            }
                                        case 92: {
                                                laneState = 8;
                                                break;
                                            }
                                        case 93: {
                                                index2 += upnrho.qvqupb(2);
                                                laneState = 10;
                                                break;
                                            }
                                        case 94: {
                                                index3 += upnrho.qvqupb(2);
                                                laneState = 54;
                                                break;
                                            }
                                        case 95: {
                                                index1 += upnrho.qvqupb(2);
                                                laneState = 9;
                                                break;
                                            }
                                        case 96: {
                                                destIndex += upnrho.qvqupb(2);
                                                laneState = 53;
                                                break;
                                            }
                                        case 97: {
                                                index0 += upnrho.qvqupb(2);
                                                laneState = 11;
                                                break;
                                            }
                                        default: {
                                                laneState = upnrho.qvqupb(138);
                                                break;
                                            }
                                    }
                                }
                            }
                            // The row advance follows the same pattern as the other routines:
                            // index0 moves here, and the case 13 chain moves the rest and applies
                            // destSkip.
                            index0 += sourceSkip;
                            rowState = upnour.omedsk(65);
                            step = 13;
                            break;
                        }
                    case 13: {
                            rowState ^= upnrho.qvqupb(186);
                            switch (rowState) {
                                case -87: {
                                        index3 += sourceSkip;
                                        rowState = -7;
                                        break;
                                    }
                                case -86: {
                                        rowState = -2;
                                        break;
                                    }
                                case -85: {
                                        index2 += sourceSkip;
                                        rowState = -3;
                                        break;
                                    }
                                case -84: {
                                        index1 += sourceSkip;
                                        rowState = upnmvr.tpuqkp(56);
                                        break;
                                    }
                                case -83: {
                                        destIndex += destSkip;
                                        step = 20;
                                        break;
                                    }
                                default: {
                                        rowState = upnour.omedsk(65);
                                        break;
                                    }
                            }
                            break;
                        }
                    case 20: {
                            rowsLeft = height;
                            height = rowsLeft - upnrho.qvqupb(2);
                            // A true result goes to step 10 because this routine's column loop
                            // resets column itself, so it needs no separate reset state.
                            step = rowsLeft > upnrho.qvqupb(3) ? 10 : -1;
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Combines the two approaches above: it reads 16-bit samples through upnmxg.tsotms and
        /// divides the offsets once, then passes each sample through oenmuj. The oenmuj result of
        /// the index3 sample becomes alpha, and it scales the oenmuj results of the other three
        /// samples before oenmuh writes them with alpha.
        /// </summary>
        private static void oenmwk(upnmya converter, int[] dest, int destIndex, int destSkip, int column, int row, int width, int height, byte[] source,
            int index0, int index1, int index2, int index3, int sourceSkip) {
            int first = default(int), second = default(int), third = default(int);
            // Built once per call, exactly as in oenmwj.
            short[] samples = upnmxg.tsotms(source, upnrho.qvqupb(3), source.Length);
            int alpha = 0, setupState = 0, pixelState = 0, rowState = 0, columnsLeft, rowsLeft;
            int step = 2;
            while (step >= 0) {
                switch (step) {
                    case 2: {
                            setupState = upnrho.qvqupb(56);
                            step = 0;
                            break;
                        }
                    case 0: {
                            // The setup chain is keyed by upnrho.qvqupb(190) and dispatched on
                            // setupState minus 90. Its offset-5 case goes to the height test at
                            // 23.
                            setupState ^= upnrho.qvqupb(190);
                            switch (setupState - 90) {
                                case 0: {
                                        index3 /= upnrho.qvqupb(9);
                                        setupState = 9;
                                        break;
                                    }
                                case 1: {
                                        index1 /= upnrho.qvqupb(9);
                                        setupState = upnrho.qvqupb(4);
                                        break;
                                    }
                                case 2: {
                                        setupState = 10;
                                        break;
                                    }
                                case 3: {
                                        index0 /= upnrho.qvqupb(9);
                                        setupState = 13;
                                        break;
                                    }
                                case 4: {
                                        index2 /= upnrho.qvqupb(9);
                                        setupState = 12;
                                        break;
                                    }
                                case 5: {
                                        step = 23;
                                        break;
                                    }
                                default: {
                                        setupState = upnrho.qvqupb(56);
                                        break;
                                    }
                            }
                            break;
                        }
                    case 10: {
                            // Reached from the height test at the start of each row, so the column
                            // countdown restarts at width.
                            column = width;
                            step = 15;
                            break;
                        }
                    case 15: {
                            columnsLeft = column;
                            column = columnsLeft - upnrho.qvqupb(2);
                            if (columnsLeft > upnrho.qvqupb(3)) {
                                // alpha is taken through oenmuj once per entry, before the chain
                                // advances index3, and is then reused for all three channel
                                // products.
                                alpha = oenmuj(samples[index3]);
                                pixelState = upnrho.qvqupb(29);
                                step = 12;
                            } else {
                                index0 += sourceSkip;
                                rowState = upnmvr.tpuqkp(62);
                                step = 16;
                            }
                            break;
                        }
                    case 12: {
                            // The per-entry chain is seeded with upnrho.qvqupb(29) and keyed by
                            // upnrho.qvqupb(201). State 93, which advances index3, is the only
                            // exit back to the column test in case 15.
                            pixelState ^= upnrho.qvqupb(201);
                            switch (pixelState) {
                                case 84: {
                                        first = (oenmuj(samples[index0]) * alpha + upnrho.qvqupb(279)) / upnrho.qvqupb(27);
                                        pixelState = 6;
                                        break;
                                    }
                                case 85: {
                                        index1 += upnrho.qvqupb(2);
                                        pixelState = 7;
                                        break;
                                    }
                                case 86: {
                                        index2 += upnrho.qvqupb(2);
                                        pixelState = upnrho.qvqupb(55);
                                        break;
                                    }
                                case 87: {
                                        second = (oenmuj(samples[index1]) * alpha + upnrho.qvqupb(279)) / upnrho.qvqupb(27);
                                        pixelState = 11;
                                        break;
                                    }
                                case 88: {
                                        // Writes the three scaled channels plus alpha. alpha here
                                        // is the oenmuj result, not the raw short.
                                        dest[destIndex] = oenmuh(first, second, third, alpha);
                                        pixelState = 13;
                                        break;
                                    }
                                case 89: {
                                        index0 += upnrho.qvqupb(2);
                                        pixelState = 4;
                                        break;
                                    }
                                case 90: {
                                        third = (oenmuj(samples[index2]) * alpha + upnrho.qvqupb(279)) / upnrho.qvqupb(27);
                                        pixelState = 9;
                                        break;
                                    }
                                case 91: {
                                        pixelState = 10;
                                        break;
                                    }
                                case 92: {
                                        destIndex += upnrho.qvqupb(2);
                                        pixelState = 8;
                                        break;
                                    }
                                case 93: {
                                        index3 += upnrho.qvqupb(2);
                                        step = 15;
                                        break;
                                    }
                                default: {
                                        pixelState = upnrho.qvqupb(29);
                                        break;
                                    }
                            }
                            break;
                        }
                    case 16: {
                            // The row chain is keyed by upnrho.qvqupb(193) and seeded from
                            // upnmvr.tpuqkp(62). State -85 applies destSkip and returns to the
                            // height test.
                            rowState ^= upnrho.qvqupb(193);
                            switch (rowState) {
                                case -89: {
                                        index1 += sourceSkip;
                                        rowState = -8;
                                        break;
                                    }
                                case -88: {
                                        rowState = -6;
                                        break;
                                    }
                                case -87: {
                                        index3 += sourceSkip;
                                        rowState = -7;
                                        break;
                                    }
                                case -86: {
                                        index2 += sourceSkip;
                                        rowState = upnmvr.tpuqkp(61);
                                        break;
                                    }
                                case -85: {
                                        destIndex += destSkip;
                                        step = 23;
                                        break;
                                    }
                                default: {
                                        rowState = upnmvr.tpuqkp(62);
                                        break;
                                    }
                            }
                            break;
                        }
                    case 23: {
                            rowsLeft = height;
                            height = rowsLeft - upnrho.qvqupb(2);
                            step = rowsLeft > upnrho.qvqupb(3) ? 10 : -1;
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Converts three byte channels per entry through the converter instance.
        /// converter.dmmrks.wvuben maps the samples at index0, index1 and index2 to red, green and
        /// blue, and oenmug combines those into the dest entry. index3 is neither read nor
        /// advanced, and this is the only routine of the five that uses converter.
        /// </summary>
        private static void oenmwl(upnmya converter, int[] dest, int destIndex, int destSkip, int column, int row, int width, int height, byte[] source,
            int index0, int index1, int index2, int index3, int sourceSkip) {
            // wvuben assigns all three as out arguments, so each entry's write sees values from
            // that entry's conversion.
            int red = 0, green = 0, blue = 0;
            int pixelState = 0, dispatchState = 0, rowState = 0, rowsLeft;
            // Starts at the height test, like the other routines.
            int step = 19;
            while (step >= 0) {
                switch (step) {
                    case 0: {
                            column = width;
                            step = 1;
                            break;
                        }
                    case 1: {
                            // The conversion runs before the pixelState chain moves the offsets,
                            // so it reads the current entry's samples.
                            converter.dmmrks.wvuben(source[index0], source[index1], source[index2], out red, out green, out blue);
                            pixelState = upnrho.qvqupb(158);
                            dispatchState = upnrho.qvqupb(15);
                            step = 3;
                            break;
                        }
                    case 2: {
                            pixelState ^= upnrho.qvqupb(230);
                            dispatchState = upnrho.qvqupb(72);
                            step = 3;
                            break;
                        }
                    case 3: {
                            dispatchState ^= upnrho.qvqupb(207);
                            // Routing depends on dispatchState minus 84 after XOR with
                            // upnrho.qvqupb(207). Offset 0 runs the current pixelState action, and
                            // 3 goes through case 2 to advance pixelState. Offset 1 restores the
                            // seed pair set in case 1.
                            switch (dispatchState - 84) {
                                case 0: {
                                        step = 6;
                                        break;
                                    }
                                case 1: {
                                        pixelState = upnrho.qvqupb(158);
                                        dispatchState = upnrho.qvqupb(15);
                                        break;
                                    }
                                case 2: {
                                        dispatchState = 11;
                                        break;
                                    }
                                case 3: {
                                        step = 2;
                                        break;
                                    }
                                default: {
                                        dispatchState = upnrho.qvqupb(72);
                                        break;
                                    }
                            }
                            break;
                        }
                    case 6: {
                            // pixelState is matched directly, with no offset. Its cases advance
                            // index0 to index2 and destIndex, write the entry, or step the column
                            // count, and 100 returns to step 1 to convert the next entry.
                            switch (pixelState) {
                                case 93: {
                                        index2 += upnrho.qvqupb(2);
                                        pixelState = 59;
                                        step = 2;
                                        break;
                                    }
                                case 94: {
                                        index1 += upnrho.qvqupb(2);
                                        pixelState = upnrho.qvqupb(48);
                                        step = 2;
                                        break;
                                    }
                                case 95: {
                                        destIndex += upnrho.qvqupb(2);
                                        pixelState = 57;
                                        step = 2;
                                        break;
                                    }
                                case 96: {
                                        pixelState = 58;
                                        step = 2;
                                        break;
                                    }
                                case 97: {
                                        // The column countdown happens inside the per-entry chain,
                                        // and the row ends only when column equals exactly 0. At
                                        // that point index0 takes sourceSkip and the case 12 row
                                        // chain starts.
                                        column -= upnrho.qvqupb(2);
                                        if (column == 0) {
                                            index0 += sourceSkip;
                                            rowState = upnour.omedsk(58);
                                            step = 12;
                                        } else {
                                            pixelState = 62;
                                            step = 2;
                                        }
                                        break;
                                    }
                                case 98: {
                                        // oenmug receives the converted red, green and blue, not
                                        // the raw source bytes.
                                        dest[destIndex] = oenmug(red, green, blue);
                                        pixelState = 5;
                                        step = 2;
                                        break;
                                    }
                                case 99: {
                                        index0 += upnrho.qvqupb(2);
                                        pixelState = 4;
                                        step = 2;
                                        break;
                                    }
                                case 100: {
                                        step = 1;
                                        break;
                                    }
                                default: {
                                        dispatchState = 8;
                                        step = 3;
                                        break;
                                    }
                            }
                            break;
                        }
                    case 12: {
                            // The row chain is keyed by upnrho.qvqupb(227). It moves index1 and
                            // index2 by sourceSkip and applies destSkip in state -82, the only
                            // exit back to the height test.
                            rowState ^= upnrho.qvqupb(227);
                            switch (rowState) {
                                case -85: {
                                        rowState = -28;
                                        break;
                                    }
                                case -84: {
                                        index1 += sourceSkip;
                                        rowState = -30;
                                        break;
                                    }
                                case -83: {
                                        index2 += sourceSkip;
                                        rowState = upnoxw.ctosmp(84);
                                        break;
                                    }
                                case -82: {
                                        destIndex += destSkip;
                                        step = 19;
                                        break;
                                    }
                                default: {
                                        rowState = upnour.omedsk(58);
                                        break;
                                    }
                            }
                            break;
                        }
                    case 19: {
                            rowsLeft = height;
                            height = rowsLeft - upnrho.qvqupb(2);
                            // A false result sets step to -1, and the call returns.
                            step = rowsLeft > upnrho.qvqupb(3) ? 0 : -1;
                            break;
                        }
                }
            }
        }
    }
}
