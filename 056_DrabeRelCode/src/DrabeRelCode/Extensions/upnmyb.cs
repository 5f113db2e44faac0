/*
 * Holds a byte lookup table and five int tables. The constructor allocates all of them, and wvubem
 * fills them from three weights and a set of range bounds. wvubem first lays out the byte table as
 * a cleared span, an ascending ramp and a constant span. It then derives four integer gains from
 * the weights through wvubeo, and walks an index and a running value together, turning each value
 * into range-scaled terms with wvubep and storing gain-times-term products in the int tables. The
 * int tables hold only zeros until wvubem runs, and each later call rewrites the entries it
 * covers. wvubeq and wvuber are clamp and minimum helpers.
 */
using System;

namespace DrabeRelCode.Extensions {
    internal sealed class upnmyb {
        /// <summary>
        /// Sized by upnrho.qvqupb(54). wvubem writes a zeroed span into it, a ramp in which entry
        /// upnrho.qvqupb(17)+level holds level, and a span filled with one constant.
        /// </summary>
        private byte[] ouisww;
        /// <summary>
        /// Per-index entry: crToRed times the scaled Cr term, with the rounding constant added
        /// before the right shift.
        /// </summary>
        private int[] ouiswx;
        /// <summary>
        /// Per-index entry: cbToBlue times the scaled Cb term, rounded and shifted the same way as
        /// ouiswx.
        /// </summary>
        private int[] ouiswy;
        /// <summary>
        /// Per-index entry: crToGreen times the scaled Cr term, left unshifted and without the
        /// rounding constant.
        /// </summary>
        private int[] ouiswz;
        /// <summary>
        /// Per-index entry: cbToGreen times the scaled Cb term plus the rounding constant,
        /// unshifted. Adding one ouiswz entry and one ouisxa entry therefore yields a sum that
        /// includes the constant exactly once.
        /// </summary>
        private int[] ouisxa;
        /// <summary>
        /// Per-index entry from wvubep applied to the running value offset by upnrho.qvqupb(51),
        /// using referenceRange entries upnrho.qvqupb(3) and upnrho.qvqupb(2) as bounds.
        /// </summary>
        private int[] ouisxb;
        private const int ouiswt = 256;
        /// <summary>
        /// Passed to upnrho.qvqupe in wvubeo, and the result is added before the float is truncated
        /// to int.
        /// </summary>
        private const int ouiswu = 16;
        private const int ouiswv = 32768;
        /// <summary>
        /// Allocates the byte table directly, then runs a state machine in which five tableState
        /// cases each allocate one of the int tables, all sized upnrho.qvqupb(17). Construction
        /// ends only when tableState reaches 87. New arrays start zero-filled, so the int tables
        /// read as zeros until wvubem fills them.
        /// </summary>
        public upnmyb() {
            int tableState = 0, flowState = 0, dispatchState = 0;
            int step = 0;
            ouisww = new byte[upnrho.qvqupb(54)];
            while (step >= 0) {
                switch (step) {
                    case 0: {
                            tableState = upnrho.qvqupb(15);
                            flowState = 15;
                            step = 1;
                            break;
                        }
                    case 1: {
                            // flowState is XORed with upnrho.qvqupb(193), and case 5 then branches
                            // on the result. Only the value 91 reaches the allocation switch on
                            // tableState.
                            flowState ^= upnrho.qvqupb(193);
                            dispatchState = upnrho.qvqupb(9);
                            step = 3;
                            break;
                        }
                    case 3: {
                            // dispatchState minus 87 chooses the route: 1 goes to case 5 and 2
                            // goes to case 6, which reseeds both states, while 3 returns to case 1
                            // to advance flowState again.
                            dispatchState ^= upnrho.qvqupb(230);
                            switch (dispatchState - 87) {
                                case 0: {
                                        dispatchState = 13;
                                        break;
                                    }
                                case 1: {
                                        step = 5;
                                        break;
                                    }
                                case 2: {
                                        step = 6;
                                        break;
                                    }
                                case 3: {
                                        step = 1;
                                        break;
                                    }
                                default: {
                                        dispatchState = upnrho.qvqupb(9);
                                        break;
                                    }
                            }
                            break;
                        }
                    case 4: {
                            // After each allocation, tableState is XORed with upnrho.qvqupb(202)
                            // to select the next table case.
                            tableState ^= upnrho.qvqupb(202);
                            step = 6;
                            break;
                        }
                    case 5: {
                            switch (flowState) {
                                case 90: {
                                        flowState = upnrho.qvqupb(4);
                                        step = 1;
                                        break;
                                    }
                                case 91: {
                                        switch (tableState) {
                                            case 81: {
                                                    ouisxa = new int[upnrho.qvqupb(17)];
                                                    tableState = upnrho.qvqupb(72);
                                                    step = 4;
                                                    break;
                                                }
                                            case 82: {
                                                    ouiswz = new int[upnrho.qvqupb(17)];
                                                    tableState = 14;
                                                    step = 4;
                                                    break;
                                                }
                                            case 83: {
                                                    tableState = 12;
                                                    step = 4;
                                                    break;
                                                }
                                            case 84: {
                                                    ouiswy = new int[upnrho.qvqupb(17)];
                                                    tableState = 13;
                                                    step = 4;
                                                    break;
                                                }
                                            case 85: {
                                                    ouiswx = new int[upnrho.qvqupb(17)];
                                                    tableState = 11;
                                                    step = 4;
                                                    break;
                                                }
                                            case 86: {
                                                    ouisxb = new int[upnrho.qvqupb(17)];
                                                    tableState = 8;
                                                    step = 4;
                                                    break;
                                                }
                                            case 87: {
                                                    step = -1;
                                                    break;
                                                }
                                            default: {
                                                    flowState = 14;
                                                    step = 1;
                                                    break;
                                                }
                                        }
                                        break;
                                    }
                                case 92: {
                                        step = 0;
                                        break;
                                    }
                                case 93: {
                                        step = 4;
                                        break;
                                    }
                                default: {
                                        dispatchState = 3;
                                        step = 3;
                                        break;
                                    }
                            }
                            break;
                        }
                    case 6: {
                            flowState = upnrho.qvqupb(72);
                            dispatchState = upnrho.qvqupb(3);
                            step = 3;
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Rebuilds every table from the given weights and bounds. coefficients must have entries
        /// at upnrho.qvqupb(3), upnrho.qvqupb(2) and upnrho.qvqupb(9), and referenceRange at every
        /// index used below. An index past the end of either array throws IndexOutOfRangeException
        /// partway through, leaving the tables partly rewritten.
        /// </summary>
        public void wvubem(float[] coefficients, float[] referenceRange) {
            float lumaRed, lumaGreen = default(float), lumaBlue = default(float);
            float redFactor = default(float), blueFactor = default(float);
            int crToRed = default(int), crToGreen = default(int), cbToBlue = default(int), cbToGreen = default(int);
            int index = default(int), value = default(int), scaledCr = default(int), scaledCb = default(int);
            int coefState = 0, dispatchState = 0, tableState = 0;
            int level, position, fillStart, fillEnd;
            byte[] table = ouisww;
            int clearStart = upnrho.qvqupb(3);
            int clearLength = upnrho.qvqupb(17);
            // Zeroes clearLength entries starting at clearStart, and throws if that span runs past
            // the table's end.
            Array.Clear(table, clearStart, clearLength);
            // Writes the ramp: entry upnrho.qvqupb(17)+level receives level cast to byte, so the
            // cast wraps any level above 255.
            for (level = upnrho.qvqupb(3); level < upnrho.qvqupb(17); level += upnrho.qvqupb(2)) {
                ouisww[upnrho.qvqupb(17) + level] = (byte)level;
            }

            fillStart = upnrho.qvqupb(53);
            fillEnd = fillStart + upnrho.qvqupb(53);
            // Fills upnrho.qvqupb(53) entries starting at upnrho.qvqupb(53) with one constant
            // byte. This span must fit inside the table sized in the constructor.
            for (position = fillStart; position < fillEnd; position += upnrho.qvqupb(2)) {
                ouisww[position] = (byte)upnrho.qvqupb(27);
            }

            // The first weight is read before the state machine, and the other two are read in
            // coefState cases 89 and 91.
            lumaRed = coefficients[upnrho.qvqupb(3)];
            int step = 7;
            while (step >= 0) {
                switch (step) {
                    case 7: {
                            coefState = upnrho.qvqupb(48);
                            dispatchState = 6;
                            step = 5;
                            break;
                        }
                    case 4: {
                            coefState ^= upnrho.qvqupb(225);
                            dispatchState = upnrho.qvqupb(10);
                            step = 5;
                            break;
                        }
                    case 5: {
                            dispatchState ^= upnrho.qvqupb(228);
                            switch (dispatchState) {
                                case 83: {
                                        dispatchState = 3;
                                        break;
                                    }
                                case 84: {
                                        step = 9;
                                        break;
                                    }
                                case 85: {
                                        step = 7;
                                        break;
                                    }
                                case 86: {
                                        step = 4;
                                        break;
                                    }
                                default: {
                                        dispatchState = upnrho.qvqupb(10);
                                        break;
                                    }
                            }
                            break;
                        }
                    case 9: {
                            // Each coefState case does one piece of the gain setup and then goes
                            // through case 4, which XORs coefState with upnrho.qvqupb(225), and on
                            // through case 5 to reach the next. Case 95 leaves for the table loop
                            // test at 28.
                            switch (coefState) {
                                case 84: {
                                        crToRed = wvubeo(redFactor);
                                        coefState = 2;
                                        step = 4;
                                        break;
                                    }
                                case 85: {
                                        value = upnrho.qvqupb(2587);
                                        coefState = upnrho.qvqupb(2);
                                        step = 4;
                                        break;
                                    }
                                case 86: {
                                        // With made-up weights 0.3, 0.6 and 0.1 and a multiplier m
                                        // returned by upnrho.qvqupd(9), redFactor is m minus 0.3m,
                                        // which is 0.7m. blueFactor is 0.9m by the same rule.
                                        redFactor = upnrho.qvqupd(9) - upnrho.qvqupd(9) * lumaRed;
                                        coefState = 10;
                                        step = 4;
                                        break;
                                    }
                                case 87: {
                                        cbToBlue = wvubeo(blueFactor);
                                        coefState = 0;
                                        step = 4;
                                        break;
                                    }
                                case 88: {
                                        coefState = 6;
                                        step = 4;
                                        break;
                                    }
                                case 89: {
                                        lumaGreen = coefficients[upnrho.qvqupb(2)];
                                        coefState = 5;
                                        step = 4;
                                        break;
                                    }
                                case 90: {
                                        blueFactor = upnrho.qvqupd(9) - upnrho.qvqupd(9) * lumaBlue;
                                        coefState = 9;
                                        step = 4;
                                        break;
                                    }
                                case 91: {
                                        lumaBlue = coefficients[upnrho.qvqupb(9)];
                                        coefState = 8;
                                        step = 4;
                                        break;
                                    }
                                case 92: {
                                        // Continuing the example, 0.3 times 0.7m divided by 0.6
                                        // gives 0.35m, and the result is negated after conversion.
                                        // A zero lumaGreen makes this float division non-finite
                                        // before wvubeo casts it.
                                        crToGreen = -wvubeo(lumaRed * redFactor / lumaGreen);
                                        coefState = 4;
                                        step = 4;
                                        break;
                                    }
                                case 93: {
                                        index = upnrho.qvqupb(3);
                                        coefState = 11;
                                        step = 4;
                                        break;
                                    }
                                case 94: {
                                        cbToGreen = -wvubeo(lumaBlue * blueFactor / lumaGreen);
                                        coefState = 3;
                                        step = 4;
                                        break;
                                    }
                                case 95: {
                                        step = 28;
                                        break;
                                    }
                                default: {
                                        dispatchState = 5;
                                        step = 5;
                                        break;
                                    }
                            }
                            break;
                        }
                    case 20: {
                            // The Cr term uses referenceRange entries upnrho.qvqupb(10) and
                            // upnrho.qvqupb(29), each reduced by upnrho.qvqupd(23), as the low and
                            // high bounds for the current value.
                            scaledCr = wvubep(value, referenceRange[upnrho.qvqupb(10)] - upnrho.qvqupd(23), referenceRange[upnrho.qvqupb(29)] - upnrho.qvqupd(23),
                                upnrho.qvqupd(36));
                            tableState = upnmvr.tpuqkp(60);
                            step = 21;
                            break;
                        }
                    case 21: {
                            tableState ^= upnrho.qvqupb(201);
                            // Each pass XORs tableState with upnrho.qvqupb(201) to choose one
                            // table write or counter step. State -81 advances value and returns to
                            // the bounds test at 28.
                            switch (tableState) {
                                case -89: {
                                        scaledCb = wvubep(value, referenceRange[upnrho.qvqupb(9)] - upnrho.qvqupd(23), referenceRange[upnrho.qvqupb(20)] - upnrho.qvqupd(23),
                                            upnrho.qvqupd(36));
                                        tableState = -7;
                                        break;
                                    }
                                case -88: {
                                        // In C#, + binds tighter than >>, so the rounding constant
                                        // is added to the product before the shift.
                                        ouiswx[index] = crToRed * scaledCr + upnrho.qvqupb(78) >> upnrho.qvqupb(74);
                                        tableState = -6;
                                        break;
                                    }
                                case -87: {
                                        index += upnrho.qvqupb(2);
                                        tableState = -2;
                                        break;
                                    }
                                case -86: {
                                        ouiswz[index] = crToGreen * scaledCr;
                                        tableState = -1;
                                        break;
                                    }
                                case -85: {
                                        ouiswy[index] = cbToBlue * scaledCb + upnrho.qvqupb(78) >> upnrho.qvqupb(74);
                                        tableState = upnmvr.tpuqkp(61);
                                        break;
                                    }
                                case -84: {
                                        tableState = -3;
                                        break;
                                    }
                                case -83: {
                                        // This table uses value plus upnrho.qvqupb(51) and the
                                        // unreduced referenceRange bounds, so it is scaled
                                        // independently of the Cr and Cb terms.
                                        ouisxb[index] = wvubep(value + upnrho.qvqupb(51), referenceRange[upnrho.qvqupb(3)], referenceRange[upnrho.qvqupb(2)],
                                            upnrho.qvqupd(0));
                                        tableState = -8;
                                        break;
                                    }
                                case -82: {
                                        ouisxa[index] = cbToGreen * scaledCb + upnrho.qvqupb(78);
                                        tableState = -4;
                                        break;
                                    }
                                case -81: {
                                        // value advances here while index advances in state -87,
                                        // so the two move together and each table index pairs with
                                        // one value.
                                        value += upnrho.qvqupb(2);
                                        step = 28;
                                        break;
                                    }
                                default: {
                                        tableState = upnmvr.tpuqkp(60);
                                        break;
                                    }
                            }
                            break;
                        }
                    case 28: {
                            // The loop continues only while index stays below upnrho.qvqupb(17),
                            // the length every int table was given, so no write goes past a
                            // table's end.
                            step = index < upnrho.qvqupb(17) ? 20 : -1;
                            break;
                        }
                }
            }
        }



        /// <summary>
        /// Scales the float, adds the upnrho.qvqupe(ouiswu) offset, and then casts, which truncates
        /// toward zero: an intermediate of 3.7 becomes 3, and -3.7 becomes -3.
        /// </summary>
        private static int wvubeo(float value) {
            return (int)(value * upnrho.qvqupd(37) + upnrho.qvqupe(ouiswu));
        }
        /// <summary>
        /// Maps value linearly from the low to high span onto range: (value minus truncated low)
        /// times range, divided by (high minus low). For example, value 20, low 10, high 30 and
        /// range 100 give 10 times 100 divided by 20, which is 50. The zero test truncates high
        /// minus low, so any span under 1 in magnitude, such as 0.5, falls back to dividing by
        /// upnrho.qvqupd(25).
        /// </summary>
        private static int wvubep(int value, float low, float high, float range) {
            return (int)((value - (int)low) * range / (((int)(high - low) == 0 ? 0 : 1) != 0
                ? high - low : upnrho.qvqupd(25)));
        }
        /// <summary>
        /// Clamps value to the minimum-to-maximum range. For example, (5, 0, 3) returns 3 and (-2,
        /// 0, 3) returns 0. If minimum exceeds maximum, values below minimum still return minimum
        /// and all others return maximum.
        /// </summary>
        private static int wvubeq(int value, int minimum, int maximum) {
            if (value < minimum) {
                return minimum;
            }

            return value <= maximum ? value : maximum;
        }
        /// <summary>
        /// Returns the smaller argument, or first when the two are equal.
        /// </summary>
        private static int wvuber(int first, int second) {
            return first <= second ? first : second;
        }
    }
}
