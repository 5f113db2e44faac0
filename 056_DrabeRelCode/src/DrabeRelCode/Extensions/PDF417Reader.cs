/*
 * Reads scan geometry from the header fields of vadkfg.djchgk, checks the vadkje count, and walks
 * a byte stream of prefixed codes until the code ivdtqr(2514) is reached. iteuid runs the first
 * pass: it derives the sizes, calls iteuih to scan, and saves the scan state into slot ivdtqr(3)
 * of vadkjw. iteuie later restores the state from the nearest earlier saved slot and scans
 * forward, saving a slot at each ivdtqr(2514) code until it reaches the requested index. iteuif
 * sets up the wbbluu and wbbluv helpers and, on one branch, the row buffers; iteuig clears that
 * setup; iteuii reads a checked pair of ushort values. Every error path returns the result of
 * wbbqdx.ivdtqr(3) != 0, and every normal path returns the result of ivdtqr(2) != 0.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class PDF417Reader
    {
        /// <summary>
        /// Sets the dimensions, validates vadkje, then scans through iteuih and stores the
        /// resulting scan state as the first checkpoint that iteuie can restore from. It returns
        /// the error-path result when the count is rejected, when the divisibility check fails, or
        /// when iteuih fails.
        /// </summary>
        private bool iteuid()
        {
            // vadkiz and vadkja are read before aakmjd runs, so both branches below use the same
            // values. The result of aakmjd decides where vadkjb, vadkjc and vadkjd come from.
            vadkiz = (uint)vadkfg.djchgk.pnhkkw;
            vadkja = (uint)vadkfg.djchgk.pnhkkx;
            bool h = vadkfg.aakmjd();
            if (h)
            {
                vadkjb = (uint)vadkfg.djchgk.pnhkkz;
                // The state is XORed with a wbbqdx key on each pass and then dispatched. Each case
                // does one assignment and names the next state, so the key values fix the order.
                // The default case restarts from the same initial expression.
                int state = ZXing.PDF417.PDF417EncodingOptions.ddgqen(83);
                bool done = false;
                while (!done)
                {
                    state ^= wbbqdx.ivdtqr(312);
                    switch (state)
                    {
                        case -145:
                            // vadkjc is read inside the loop on this branch only; the rounding
                            // below divides by it.
                            vadkjc = (uint)vadkfg.djchgk.pnhkla;
                            state = -28;
                            break;

                        case -144:
                            // Integer division and multiplication by vadkjc give a multiple of
                            // vadkjc. vadkjc must be nonzero, or the uint division throws
                            // DivideByZeroException.
                            vadkjd = (vadkja + vadkjc - (uint)wbbqdx.ivdtqr(2)) / vadkjc * vadkjc;
                            state = -26;
                            break;

                        case -143:
                            state = -27;
                            break;

                        case -142:
                            done = true;
                            break;

                        default:
                            state = ZXing.PDF417.PDF417EncodingOptions.ddgqen(83);
                            break;
                    }
                }
            }
            else
            {
                // Without the aakmjd result, vadkjb takes vadkiz, vadkjc comes from pnhkll, and
                // vadkjd is vadkja without rounding.
                vadkjb = vadkiz;
                vadkjc = (uint)vadkfg.djchgk.pnhkll;
                vadkjd = vadkja;
            }
            // vadkje is truncated to a byte. Only two values are accepted, ivdtqr(2) and
            // ivdtqr(20); any other value is logged and rejected below.
            vadkje = (byte)vadkfg.djchgk.pnhklk;
            if (vadkje == wbbqdx.ivdtqr(2))
            {
                // For the first accepted value, this loop sets vadkjg to vadkje and sets both
                // vadkio and vadkip from ivdtqr(2). The later size formulas divide by these two.
                vadkjf = (byte)wbbqdx.ivdtqr(3);
                int step = wbbqdx.ivdtqr(50);
                bool done = false;
                while (!done)
                {
                    step ^= wbbqdx.ivdtqr(312);
                    switch (step)
                    {
                        case 147:
                            vadkjg = vadkje;
                            step = wbbqdx.ivdtqr(9);
                            break;

                        case 148:
                            vadkip = (byte)wbbqdx.ivdtqr(2);
                            step = 3;
                            break;

                        case 149:
                            step = 1;
                            break;

                        case 150:
                            vadkio = (byte)wbbqdx.ivdtqr(2);
                            step = 0;
                            break;

                        case 151:
                            done = true;
                            break;

                        default:
                            step = wbbqdx.ivdtqr(50);
                            break;
                    }
                }
            }
            else if (vadkje == wbbqdx.ivdtqr(20))
            {
                vadkjf = (byte)wbbqdx.ivdtqr(3);
                // For the second accepted value, vadkjg depends on the header field pnhklt. vadkio
                // and vadkip keep whatever values they already held.
                if ((int)vadkfg.djchgk.pnhklt == wbbqdx.ivdtqr(2))
                {
                    vadkjg = (byte)wbbqdx.ivdtqr(20);
                }
                else
                {
                    vadkjg = (byte)wbbqdx.ivdtqr(2);
                }
            }
            else
            {
                // The rejected count is placed in the argument array so the log message can show
                // it.
                object[] args = new object[wbbqdx.ivdtqr(2)];
                args[wbbqdx.ivdtqr(3)] = vadkje;
                wbbltm.aakmkw(vadkfg, vadkfg.djchgv, "PDF417 Scanning (ReadRowValues): ", "DataErrorException: Invalid ECI: ", args);
                return wbbqdx.ivdtqr(3) != 0;
            }
            // The check runs only when vadkjc is smaller than vadkja. In that case vadkjc must be
            // an exact multiple of vadkip * ivdtqr(4), or a DataErrorException message is logged
            // and the error result returned.
            if (vadkjc < vadkja)
            {
                int o;
                if (vadkjc % (vadkip * wbbqdx.ivdtqr(4)) != 0)
                {
                    o = 0;
                }
                else
                {
                    o = 1;
                }
                if (o == 0)
                {
                    wbbltm.aakmkw(vadkfg, vadkfg.djchgv, "PDF417 Scanning (ReadRowValues): ", "DataErrorException", new object[wbbqdx.ivdtqr(3)]);
                    return wbbqdx.ivdtqr(3) != 0;
                }
                // Each of the two factors counts blocks: vadkjb is rounded by the vadkio *
                // ivdtqr(4) step, and vadkjc is divided by the vadkip * ivdtqr(4) step. The
                // (ushort) cast keeps only the low 16 bits in an unchecked context.
                vadkiw = (ushort)((vadkjb + vadkio * wbbqdx.ivdtqr(4) - wbbqdx.ivdtqr(2)) / (vadkio * wbbqdx.ivdtqr(4)) * (vadkjc / (vadkip * wbbqdx.ivdtqr(4))));
            }
            // If iteuih fails, the method returns before slot ivdtqr(3) is marked, so iteuie has
            // no checkpoint from this pass.
            if (!iteuih())
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
            // Marks the first checkpoint slot as filled and then copies the current scan state
            // into it. aoukeq stores vadkkv minus vadkky and aouker stores vadkkx plus vadkky.
            // This folds the pending vadkky count into the stored positions, so a restore can
            // reset vadkky without losing it.
            vadkjw[wbbqdx.ivdtqr(3)].aouken = wbbqdx.ivdtqr(2) != 0;
            int a = wbbnac.ycvtjf(117);
            while (true)
            {
                a ^= wbbqdx.ivdtqr(306);
                switch (a)
                {
                    case -155:
                        vadkjw[wbbqdx.ivdtqr(3)].aouker = vadkkx + vadkky;
                        a = -26;
                        break;

                    case -154:
                        vadkjw[wbbqdx.ivdtqr(3)].aoukeq = vadkkv - vadkky;
                        a = -22;
                        break;

                    case -153:
                        a = wbbqeh.ivdtsc(137);
                        break;

                    case -152:
                        vadkjw[wbbqdx.ivdtqr(3)].aoukeo = vadkks;
                        a = -27;
                        break;

                    case -151:
                        // vadkjx is set along with the checkpoint, inside the same state loop.
                        vadkjx = wbbqdx.ivdtqr(2) != 0;
                        a = -28;
                        break;

                    case -150:
                        vadkjw[wbbqdx.ivdtqr(3)].aoukep = vadkkt;
                        a = -23;
                        break;

                    case -149:
                        return wbbqdx.ivdtqr(2) != 0;

                    default:
                        a = wbbnac.ycvtjf(117);
                        break;
                }
            }
        }

        /// <summary>
        /// Moves the scan state to checkpoint eii. It walks vadkjf down from eii - ivdtqr(2) to the
        /// nearest slot whose aouken flag is set, restores from that slot, and then scans forward.
        /// It relies on such a slot existing, as the one iteuid marks.
        /// </summary>
        private bool iteuie(short eii)
        {
            vadkjf = (byte)(eii - wbbqdx.ivdtqr(2));
            while (!vadkjw[(int)vadkjf].aouken)
            {
                vadkjf = (byte)(vadkjf - wbbqdx.ivdtqr(2));
            }
            // Restores the saved values; the inner loop below also resets vadkky, vadkkw and
            // vadkkz. These are the same fields that the checkpoint copy reads.
            vadkks = vadkjw[(int)vadkjf].aoukeo;
            // Two state variables drive this loop. d chooses between running the inner step on c,
            // re-keying c, or resetting, while c moves through the restore assignments by its own
            // XOR key. The loop ends only when c reaches case 153.
            int c = wbbqdx.ivdtqr(56);
            int d = 59;
            bool restored = false;
            while (!restored)
            {
                d ^= wbbqdx.ivdtqr(307);
                switch (d)
                {
                    case 159:
                        d = wbbqdx.ivdtqr(77);
                        break;

                    case 160:
                        c = wbbqdx.ivdtqr(56);
                        d = 59;
                        break;

                    case 161:
                        switch (c)
                        {
                            case 146:
                                vadkkt = vadkjw[(int)vadkjf].aoukep;
                                c = 12;
                                break;

                            case 147:
                                vadkkv = vadkjw[(int)vadkjf].aoukeq;
                                c = 8;
                                break;

                            case 148:
                                vadkkx = vadkjw[(int)vadkjf].aouker;
                                c = 9;
                                break;

                            case 149:
                                c = 10;
                                break;

                            case 150:
                                vadkky = (ushort)wbbqdx.ivdtqr(3);
                                c = 7;
                                break;

                            case 151:
                                vadkkw = wbbqdx.ivdtqr(3) != 0;
                                c = 11;
                                break;

                            case 152:
                                vadkkz = wbbqdx.ivdtqr(3);
                                c = wbbqdx.ivdtqr(77);
                                break;

                            case 153:
                                restored = true;
                                continue;

                            default:
                                d = 57;
                                // An unknown c value sends d to a state whose handler resets c and
                                // d to their start values.
                                continue;
                        }
                        c ^= wbbqdx.ivdtqr(2723);
                        d = wbbqdx.ivdtqr(159);
                        break;

                    case 162:
                        c ^= wbbqdx.ivdtqr(2723);
                        d = wbbqdx.ivdtqr(159);
                        break;

                    default:
                        d = wbbqdx.ivdtqr(159);
                        break;
                }
            }
            // Scans forward one checkpoint at a time until vadkjf reaches eii. If the restored
            // slot is already at eii or beyond, nothing is scanned.
            while (vadkjf < eii)
            {
                byte a;
                // Skips bytes until a prefix byte ivdtqr(27) is found. The next loop then skips
                // any further prefix bytes, so a run of prefixes counts as one. A read failure
                // from iteuir ends the method with the error result.
                do
                {
                    if (!iteuir(out a))
                    {
                        return wbbqdx.ivdtqr(3) != 0;
                    }
                }
                while (a != wbbqdx.ivdtqr(27));
                do
                {
                    if (!iteuir(out a))
                    {
                        return wbbqdx.ivdtqr(3) != 0;
                    }
                }
                while (a == wbbqdx.ivdtqr(27));
                // Only the ivdtqr(2514) code counts as a checkpoint boundary; any other code is
                // ignored and the search for the next prefix continues.
                if (a != wbbqdx.ivdtqr(2514))
                {
                    continue;
                }
                vadkjf = (byte)(vadkjf + wbbqdx.ivdtqr(2));
                // Each boundary advances vadkjf and runs iteuim before saving the new slot, so the
                // saved state reflects the position after that step.
                if (!iteuim())
                {
                    return wbbqdx.ivdtqr(3) != 0;
                }
                vadkjw[(int)vadkjf].aouken = wbbqdx.ivdtqr(2) != 0;
                // Saves the state into the new slot with the same vadkky folding used in iteuid,
                // so a later iteuie call can start from this slot.
                int b = ZXing.PDF417.PDF417EncodingOptions.ddgqen(83);
                bool saved = false;
                while (!saved)
                {
                    b ^= wbbqdx.ivdtqr(308);
                    switch (b)
                    {
                        case -152:
                            b = wbbmhj.odipdl(64);
                            break;

                        case -151:
                            vadkjw[(int)vadkjf].aoukeo = vadkks;
                            b = -7;
                            break;

                        case -150:
                            vadkjw[(int)vadkjf].aoukeq = vadkkv - vadkky;
                            b = -2;
                            break;

                        case -149:
                            vadkjw[(int)vadkjf].aoukep = vadkkt;
                            b = -8;
                            break;

                        case -148:
                            vadkjw[(int)vadkjf].aouker = vadkkx + vadkky;
                            saved = true;
                            break;

                        default:
                            b = ZXing.PDF417.PDF417EncodingOptions.ddgqen(83);
                            break;
                    }
                }
            }
            // Reached once vadkjf equals or passes eii.
            return wbbqdx.ivdtqr(2) != 0;
        }

        /// <summary>
        /// Prepares the output stage. It resets vadklb and vadkjm, creates a wbbluu and a wbbluv
        /// that each hold this reader, and runs iteuji, iteujj and iteujk in that order. A failure
        /// in any of them returns the error result. On the buffered branch it also allocates the
        /// row buffers once.
        /// </summary>
        private bool iteuif()
        {
            // a is declared here because the allocation case in the loop below uses it as its loop
            // counter.
            int a = default;
            vadklb = (oqbdkp)wbbqdx.ivdtqr(3);
            vadkjm = (byte)wbbqdx.ivdtqr(3);
            vadkkd = new wbbluu(this);
            if (!iteuji())
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
            // vadkkb is set only after iteuji succeeds; iteuig clears it again.
            vadkkb = wbbqdx.ivdtqr(2) != 0;
            int h = ZXing.PDF417.PDF417EncodingOptions.ddgqen(105);
            int o = -1;
            while (o < 0)
            {
                h ^= wbbqdx.ivdtqr(317);
                switch (h)
                {
                    case -150:
                        vadkke = new wbbluv(this);
                        h = -11;
                        break;

                    case -149:
                        // If iteujj fails, o becomes 0 and ends the loop, and the method then
                        // returns the error result.
                        if (!iteujj(wbbqdx.ivdtqr(2) != 0))
                        {
                            o = 0;
                            break;
                        }
                        h = -10;
                        break;

                    case -148:
                        h = wbbocx.gjqvxc(79);
                        break;

                    case -147:
                        // The new wbbluv is also published through vadkix.wtxxin.
                        vadkix.wtxxin = vadkke;
                        h = -13;
                        break;

                    case -146:
                        o = 1;
                        break;

                    default:
                        h = ZXing.PDF417.PDF417EncodingOptions.ddgqen(105);
                        break;
                }
            }
            if (o == 0)
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
            // The buffered setup runs only when vadkji is clear and vadkjg exceeds ivdtqr(2).
            // vadkkf guards the allocation, so a repeat call keeps the existing buffers.
            if (!vadkji && vadkjg > wbbqdx.ivdtqr(2))
            {
                vadkix.wtxxix = wbbqdx.ivdtqr(2) != 0;
                vadkix.wtxxiz = wbbqdx.ivdtqr(3) != 0;
                vadkkc = (byte)wbbqdx.ivdtqr(3);
                if (!vadkkf)
                {
                    // vadkkg is vadkjb rounded to a multiple of vadkio * ivdtqr(4), giving the
                    // width in bytes of each row in vadkkk.
                    vadkkg = (uint)((vadkjb + vadkio * wbbqdx.ivdtqr(4) - wbbqdx.ivdtqr(2)) / (vadkio * wbbqdx.ivdtqr(4)) * vadkio * wbbqdx.ivdtqr(4));
                    int f = wbbqdx.ivdtqr(134);
                    bool configured = false;
                    while (!configured)
                    {
                        f ^= wbbqdx.ivdtqr(309);
                        switch (f)
                        {
                            case 152:
                                f = 15;
                                break;

                            case 153:
                                // vadkkh is the number of rows in vadkkk, one per unit of vadkip *
                                // ivdtqr(4). vadkki is the rounded width divided by vadkio, giving
                                // the width of each row in vadkkl and vadkkm.
                                vadkkh = (uint)(vadkip * wbbqdx.ivdtqr(4));
                                f = wbbqdx.ivdtqr(56);
                                break;

                            case 154:
                                vadkki = vadkkg / vadkio;
                                f = 12;
                                break;

                            case 155:
                                vadkkj = (uint)wbbqdx.ivdtqr(4);
                                f = 11;
                                break;

                            case 156:
                                vadkkk = new byte[(int)vadkkh][];
                                f = 10;
                                break;

                            case 157:
                                a = wbbqdx.ivdtqr(3);
                                f = 9;
                                break;

                            case 158:
                                {
                                    // vadkkk gets vadkkh rows of vadkkg bytes, and vadkkl and
                                    // vadkkm get vadkkj rows of vadkki bytes each.
                                    for (; a < vadkkh; a += wbbqdx.ivdtqr(2))
                                    {
                                        vadkkk[a] = new byte[(int)vadkkg];
                                    }
                                    vadkkl = new byte[(int)vadkkj][];
                                    vadkkm = new byte[(int)vadkkj][];
                                    for (int block = wbbqdx.ivdtqr(3); block < vadkkj; block += wbbqdx.ivdtqr(2))
                                    {
                                        vadkkl[block] = new byte[(int)vadkki];
                                        vadkkm[block] = new byte[(int)vadkki];
                                    }
                                    // vadkkn holds three row tables. Arrays are reference types,
                                    // so each entry is the same row array as in vadkkk, vadkkl or
                                    // vadkkm. A write through vadkkn is visible through the
                                    // original table.
                                    vadkkn = new byte[wbbqdx.ivdtqr(20)][][];
                                    vadkkn[wbbqdx.ivdtqr(3)] = new byte[(int)vadkkh][];
                                    for (uint row = (uint)wbbqdx.ivdtqr(3); row < vadkkh; row += (uint)wbbqdx.ivdtqr(2))
                                    {
                                        vadkkn[wbbqdx.ivdtqr(3)][(int)row] = vadkkk[(int)row];
                                    }
                                    vadkkn[wbbqdx.ivdtqr(2)] = new byte[(int)vadkkj][];
                                    for (uint row = (uint)wbbqdx.ivdtqr(3); row < vadkkj; row += (uint)wbbqdx.ivdtqr(2))
                                    {
                                        vadkkn[wbbqdx.ivdtqr(2)][(int)row] = vadkkl[(int)row];
                                    }
                                    vadkkn[wbbqdx.ivdtqr(9)] = new byte[(int)vadkkj][];
                                    for (uint row = (uint)wbbqdx.ivdtqr(3); row < vadkkj; row += (uint)wbbqdx.ivdtqr(2))
                                    {
                                        vadkkn[wbbqdx.ivdtqr(9)][(int)row] = vadkkm[(int)row];
                                    }
                                    // vadkko is the number of vadkio-wide units needed to cover
                                    // vadkjb, rounded by the same add-then-divide form. vadkkr
                                    // below does the same for vadkjc and vadkip.
                                    vadkko = (vadkjb + vadkio - (uint)wbbqdx.ivdtqr(2)) / vadkio;
                                    int g = wbbnac.ycvtjf(117);
                                    while (!configured)
                                    {
                                        g ^= wbbqdx.ivdtqr(314);
                                        switch (g)
                                        {
                                            case -144:
                                                vadkkr = (vadkjc + vadkip - (uint)wbbqdx.ivdtqr(2)) / vadkip;
                                                g = -30;
                                                break;

                                            case -143:
                                                vadkkp = (uint)wbbqdx.ivdtqr(3);
                                                g = -28;
                                                break;

                                            case -142:
                                                // The product is computed in long and then cast to
                                                // uint, so vadkkq holds vadkko times (vadkip *
                                                // vadkio + ivdtqr(9)).
                                                vadkkq = (uint)((long)vadkko * (vadkip * vadkio + wbbqdx.ivdtqr(9)));
                                                g = wbbocx.gjqvxc(81);
                                                break;

                                            case -141:
                                                g = -27;
                                                break;

                                            case -140:
                                                // Setting vadkkf here keeps later calls from
                                                // allocating the buffers again.
                                                vadkkf = wbbqdx.ivdtqr(2) != 0;
                                                g = -29;
                                                break;

                                            case -139:
                                                configured = true;
                                                break;

                                            default:
                                                g = wbbnac.ycvtjf(117);
                                                break;
                                        }
                                    }
                                    // configured is already true at this point, so breaking out of
                                    // the switch also ends the outer loop.
                                    break;
                                }

                            default:
                                f = wbbqdx.ivdtqr(134);
                                break;
                        }
                    }
                }
            }
            else
            {
                // Unbuffered branch: vadkle chooses the wtxxir and wtxxit values. vadkkq becomes
                // vadkjg * vadkjb and vadkkr becomes vadkjc, without rounding.
                if (vadkle)
                {
                    vadkix.wtxxiz = wbbqdx.ivdtqr(3) != 0;
                    vadkix.wtxxir = (wbblqv)wbbqdx.ivdtqr(20);
                    vadkix.wtxxit = (wbblqv)wbbqdx.ivdtqr(9);
                }
                else
                {
                    vadkix.wtxxir = (wbblqv)wbbqdx.ivdtqr(3);
                    vadkix.wtxxit = (wbblqv)wbbqdx.ivdtqr(3);
                }
                vadkkc = (byte)wbbqdx.ivdtqr(2);
                vadkkq = vadkjg * vadkjb;
                vadkkr = vadkjc;
            }
            if (!iteujk())
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
            // vadkjy is set only when every setup step has succeeded.
            vadkjy = wbbqdx.ivdtqr(2) != 0;
            return wbbqdx.ivdtqr(2) != 0;
        }

        /// <summary>
        /// Calls vadkix.mrmcrm and clears vadkkb, the flag iteuif sets after iteuji succeeds.
        /// </summary>
        private void iteuig()
        {
            vadkix.mrmcrm();
            vadkkb = wbbqdx.ivdtqr(3) != 0;
        }

        /// <summary>
        /// Scans the prefixed byte stream, handling each code until ivdtqr(2514) ends the loop.
        /// Once vadkjn is set, it stops right after the loop; before that it also runs iteuin,
        /// iteuio and iteuip to fill the lookup tables.
        /// </summary>
        private bool iteuih()
        {
            // vadkiy is fetched once and cached; a zero value means it has not been fetched yet.
            if (vadkiy == 0)
            {
                vadkiy = (uint)vadkfg.aakmji().xgpxnv(vadkfg.djchgv);
            }
            // Clamps the range vadkij/vadkik to vadkiy. A start at or past vadkiy resets both
            // fields. Otherwise, a zero length or an overrun is replaced by the rest of the range.
            // For example, vadkiy 100, vadkij 40 and vadkik 80 give 120 > 100, so vadkik becomes
            // 60.
            if (vadkij != 0)
            {
                if (vadkij >= vadkiy)
                {
                    vadkij = (uint)wbbqdx.ivdtqr(3);
                    vadkik = (uint)wbbqdx.ivdtqr(3);
                }
                else
                {
                    int n;
                    if (vadkik != 0)
                    {
                        n = 0;
                    }
                    else
                    {
                        n = 1;
                    }
                    if (n != 0 || vadkij + vadkik > vadkiy)
                    {
                        vadkik = vadkiy - vadkij;
                    }
                }
            }
            // Resets the scan position state before reading. vadkku is taken from the header field
            // pnhkmc.
            vadkks = (oqbdko)wbbqdx.ivdtqr(3);
            int e = wbbqdx.ivdtqr(3);
            int g = 14;
            bool ready = false;
            while (!ready)
            {
                g ^= wbbqdx.ivdtqr(310);
                switch (g)
                {
                    case 156:
                        switch (e)
                        {
                            case 143:
                                vadkkx = (uint)wbbqdx.ivdtqr(3);
                                e = 3;
                                break;

                            case 144:
                                vadkkt = (uint)wbbqdx.ivdtqr(3);
                                e = 1;
                                break;

                            case 145:
                                vadkku = (uint)vadkfg.djchgk.pnhkmc;
                                e = wbbqdx.ivdtqr(100);
                                break;

                            case 146:
                                e = 2;
                                break;

                            case 147:
                                vadkky = (ushort)wbbqdx.ivdtqr(3);
                                ready = true;
                                continue;

                            default:
                                g = 12;
                                continue;
                        }
                        e ^= wbbqdx.ivdtqr(287);
                        g = wbbqdx.ivdtqr(56);
                        break;

                    case 157:
                        e = wbbqdx.ivdtqr(3);
                        g = 14;
                        break;

                    case 158:
                        g = 15;
                        break;

                    case 159:
                        e ^= wbbqdx.ivdtqr(287);
                        g = wbbqdx.ivdtqr(56);
                        break;

                    default:
                        g = wbbqdx.ivdtqr(56);
                        break;
                }
            }
            byte octhCode;
            do
            {
                // A byte read through iteuis that is not the prefix ivdtqr(27) leaves the loop at
                // once, skipping the ivdtqr(2514) check.
                if (!iteuis(out octhCode))
                {
                    return wbbqdx.ivdtqr(3) != 0;
                }
                if (octhCode != wbbqdx.ivdtqr(27))
                {
                    break;
                }
                // iteuit runs once a prefix is seen, before any further bytes are read. Repeated
                // prefix bytes are then skipped to reach the code byte.
                iteuit();
                do
                {
                    if (!iteuir(out octhCode))
                    {
                        return wbbqdx.ivdtqr(3) != 0;
                    }
                }
                while (octhCode == wbbqdx.ivdtqr(27));
                wbblsf marker = (wbblsf)octhCode;
                bool unsupported = false;
                // Codes are grouped by their offset from ivdtqr(195) and then from ivdtqr(2510).
                // In this do-while, continue jumps to the loop condition, so a handled code equal
                // to ivdtqr(2514) still ends the scan.
                switch ((int)marker - wbbqdx.ivdtqr(195))
                {
                    case 0:
                    case 1:
                    case 3:
                        // For offsets 0, 1 and 3, iteuil handles the code. If vadkjh is then set,
                        // the scan ends with the normal result; otherwise reading continues.
                        if (!iteuil(octhCode))
                        {
                            return wbbqdx.ivdtqr(3) != 0;
                        }
                        if (!vadkjh)
                        {
                            continue;
                        }
                        return wbbqdx.ivdtqr(2) != 0;

                    case 2:
                        unsupported = true;
                        break;

                    case 4:
                        if (!iteuik())
                        {
                            return wbbqdx.ivdtqr(3) != 0;
                        }
                        continue;

                    default:
                        switch ((int)marker - wbbqdx.ivdtqr(2510))
                        {
                            case 0:
                                continue;

                            // Offset 2 from ivdtqr(2510) leaves the switch without flags. It then
                            // reaches the vadkjh check and the iteuim step below.
                            case 2:
                                break;

                            case 8:
                            case 9:
                            case 10:
                            case 11:
                            case 12:
                            case 13:
                            case 14:
                            case 15:
                            case 16:
                            case 17:
                            case 18:
                            case 19:
                            case 20:
                            case 21:
                            case 22:
                            case 23:
                            case 38:
                                // These codes carry a ushort length. Lengths below ivdtqr(9) are
                                // an error, which is logged only while vadkjh is clear. A length
                                // equal to ivdtqr(9) has no payload; a longer one has length -
                                // ivdtqr(9) bytes skipped through iteuiw.
                                ushort outverticalCodeWidth;
                                if (!iteuiu(out outverticalCodeWidth))
                                {
                                    return wbbqdx.ivdtqr(3) != 0;
                                }
                                if (outverticalCodeWidth < wbbqdx.ivdtqr(9))
                                {
                                    if (!vadkjh)
                                    {
                                        wbbltm.aakmkw(vadkfg, vadkfg.djchgv, "PDF417 Scanning (ReadBarcode): ", "DataErrorException: Inappriopirate number of bars and spaces", new object[wbbqdx.ivdtqr(3)]);
                                    }
                                    return wbbqdx.ivdtqr(3) != 0;
                                }
                                if (outverticalCodeWidth <= wbbqdx.ivdtqr(9))
                                {
                                    continue;
                                }
                                iteuiw((ushort)(outverticalCodeWidth - wbbqdx.ivdtqr(9)));
                                continue;

                            case 5:
                                if (!iteuii())
                                {
                                    return wbbqdx.ivdtqr(3) != 0;
                                }
                                continue;

                            case 3:
                                if (!iteuij())
                                {
                                    return wbbqdx.ivdtqr(3) != 0;
                                }
                                continue;

                            default:
                                unsupported = true;
                                break;
                        }
                        break;
                }
                // Offset 2 from ivdtqr(195), and any offset from ivdtqr(2510) not listed, is
                // logged with the code byte and ends the scan with the error result.
                if (unsupported)
                {
                    object[] args = new object[wbbqdx.ivdtqr(2)];
                    args[wbbqdx.ivdtqr(3)] = octhCode;
                    wbbltm.aakmkw(vadkfg, vadkfg.djchgv, "PDF417 Scanning (ReadBarcode): ", "Unsupported Scan Mode", args);
                    return wbbqdx.ivdtqr(3) != 0;
                }
                if (vadkjh)
                {
                    return wbbqdx.ivdtqr(2) != 0;
                }
                // Each code that reaches this point must pass iteuim before the next byte is read.
                if (!iteuim())
                {
                    return wbbqdx.ivdtqr(3) != 0;
                }
            }
            while (octhCode != wbbqdx.ivdtqr(2514));
            if (vadkjh)
            {
                return wbbqdx.ivdtqr(2) != 0;
            }
            // vadkjn is set further down. Once it is set, later calls return here and skip the
            // table setup.
            if (vadkjn)
            {
                return wbbqdx.ivdtqr(2) != 0;
            }
            if (!iteuin())
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
            // vadkjr maps each index from ivdtqr(3) up to vadkje - 1 to itself.
            vadkjo = (byte)wbbqdx.ivdtqr(195);
            byte ivdtso;
            for (ivdtso = (byte)wbbqdx.ivdtqr(3); ivdtso < vadkje; ivdtso = (byte)(ivdtso + wbbqdx.ivdtqr(2)))
            {
                vadkjr[(int)ivdtso] = ivdtso;
            }
            // The first vadkjs entry packs vadkio, shifted left by ivdtqr(10), together with
            // vadkip into one byte. The other entries up to vadkje get ivdtqr(1389) truncated to a
            // byte.
            vadkjs[wbbqdx.ivdtqr(3)] = (byte)((vadkio << wbbqdx.ivdtqr(10)) | vadkip);
            for (ivdtso = (byte)wbbqdx.ivdtqr(2); ivdtso < vadkje; ivdtso = (byte)(ivdtso + wbbqdx.ivdtqr(2)))
            {
                vadkjs[(int)ivdtso] = (byte)wbbqdx.ivdtqr(1389);
            }
            // vadkjp starts at vadkjb. The loop then copies vadkjd into vadkjq, sets vadkjn and
            // runs iteuio; if iteuio fails, started becomes 0.
            vadkjp = vadkjb;
            int f = wbbocx.gjqvxc(82);
            int started = -1;
            while (started < 0)
            {
                f ^= wbbqdx.ivdtqr(315);
                switch (f)
                {
                    case -148:
                        vadkjq = vadkjd;
                        f = -8;
                        break;

                    case -147:
                        vadkjn = wbbqdx.ivdtqr(2) != 0;
                        f = -5;
                        break;

                    case -146:
                        if (!iteuio())
                        {
                            started = 0;
                            break;
                        }
                        f = ZXing.PDF417.PDF417EncodingOptions.ddgqen(88);
                        break;

                    case -145:
                        f = -6;
                        break;

                    case -144:
                        started = 1;
                        break;

                    default:
                        f = wbbocx.gjqvxc(82);
                        break;
                }
            }
            if (started == 0)
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
            if (!iteuip())
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
            // This identity fill of vadkju starts at index ivdtqr(2), not at ivdtqr(3) as the
            // vadkjr fill does.
            for (ivdtso = (byte)wbbqdx.ivdtqr(2); ivdtso < vadkje; ivdtso = (byte)(ivdtso + wbbqdx.ivdtqr(2)))
            {
                vadkju[(int)ivdtso] = ivdtso;
            }
            return wbbqdx.ivdtqr(2) != 0;
        }

        /// <summary>
        /// Reads two ushort values. The first must equal ivdtqr(10), or a checksum error is logged
        /// and the error result returned. The second replaces vadkiw, overriding the value iteuid
        /// derived from the sizes.
        /// </summary>
        private bool iteuii()
        {
            ushort value;
            if (!iteuiu(out value))
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
            if (value != wbbqdx.ivdtqr(10))
            {
                wbbltm.aakmkw(vadkfg, vadkfg.djchgv, "PDF417 Scanning (ReadTerminator): ", "DataErrorException: Inappriopirate checksum. Aborting barcode.", new object[wbbqdx.ivdtqr(3)]);
                return wbbqdx.ivdtqr(3) != 0;
            }
            if (!iteuiu(out value))
            {
                return wbbqdx.ivdtqr(3) != 0;
            }
            vadkiw = value;
            return wbbqdx.ivdtqr(2) != 0;
        }
    }
}
