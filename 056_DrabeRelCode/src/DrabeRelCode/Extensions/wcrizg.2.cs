/*
 * Reads two kinds of table segment for the wcrizg reader. Each method reads a ushort length
 * through mapjwk, then either rejects the segment, skips it or parses it. Parsing copies table
 * bytes through mapjwl into newly allocated arrays, which are filed into the gxpvws, gxpvwt or
 * gxpvwu slot arrays by an index byte taken from the data. When gxpvwq is set, both methods hand
 * the payload to mapjwm instead of storing anything. Problems in the data are passed to
 * wcriyt.adepoz together with gxpvsp and its lsbxab. Branching runs through state loops: a counter
 * is XORed with a fixed value on every pass, and a switch picks the next step, so step order lives
 * in those values rather than in case order.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class wcrizg : wcriyu
    {
        /// <summary>
        /// Consumes one segment that may hold several fixed-size tables back to back, subtracting
        /// each table's size from the remaining length. It returns wcrmye.sqfrgc(2) != 0 after the
        /// last table or when skipping. Every early exit returns wcrmye.sqfrgc(3) != 0.
        /// </summary>
        private bool ReadQuantizationTables()
        {
            ushort length;

            // If the length cannot be read, nothing is reported here; the method returns at once.
            if (!mapjwk(out length))
            {
                return wcrmye.sqfrgc(3) != 0;
            }

            // A length at or below wcrmye.sqfrgc(9), the amount later subtracted before skipping
            // or parsing, leaves no payload. It is reported only when tables are wanted, but it is
            // rejected either way.
            if (length <= wcrmye.sqfrgc(9))
            {
                if (!gxpvwq)
                {
                    wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 61183), wcrmyh.sqfrgm("", 58664), new object[wcrmye.sqfrgc(3)]);
                }

                return wcrmye.sqfrgc(3) != 0;
            }

            // Skip the segment when tables are not wanted.
            if (gxpvwq)
            {
                mapjwm((ushort)(length - wcrmye.sqfrgc(9)));
                return wcrmye.sqfrgc(2) != 0;
            }

            // From here length counts only the bytes still to parse; the loop relies on this when
            // it compares length against one table's size.
            length = (ushort)(length - wcrmye.sqfrgc(9));

            while (true)
            {
                // Each pass needs at least wcrmye.sqfrgc(195) bytes left, which is the amount read
                // into one table; a shorter tail is reported and rejected.
                if (length < wcrmye.sqfrgc(195))
                {
                    wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 61183), wcrmyh.sqfrgm("", 58664), new object[wcrmye.sqfrgc(3)]);
                    return wcrmye.sqfrgc(3) != 0;
                }

                // A fresh array is made on every pass because the array itself is kept in gxpvws,
                // so reusing one would overwrite earlier tables.
                byte[] table = new byte[wcrmye.sqfrgc(198)];

                bool tableRead = false;
                bool reading = true;
                int state = wcrmye.sqfrgc(3);

                // Writes fixed values into several leading bytes of the table, then reads the body
                // at offset wcrmye.sqfrgc(10). tableRead becomes true only in case 157, so a
                // failed mapjwl read ends the loop with it still false.
                while (reading)
                {
                    state ^= wcrmye.sqfrgc(2505);

                    switch (state)
                    {
                        case 151:
                            table[wcrmye.sqfrgc(20)] = (byte)wcrmye.sqfrgc(194);
                            state = 1;
                            break;

                        case 152:
                            state = 3;
                            break;

                        case 153:
                            table[wcrmye.sqfrgc(2)] = (byte)wcrmye.sqfrgc(2286);
                            state = 7;
                            break;

                        case 154:
                            if (!mapjwl((ushort)wcrmye.sqfrgc(195), table, wcrmye.sqfrgc(10)))
                            {
                                reading = false;
                            }
                            else
                            {
                                // The next state after a successful read comes from
                                // wcrmye.sqfrgc(gxpvvo), so the field gxpvvo steers where this
                                // loop goes next.
                                state = wcrmye.sqfrgc(gxpvvo);
                            }
                            break;

                        case 155:
                            table[wcrmye.sqfrgc(3)] = (byte)wcrmye.sqfrgc(27);
                            state = 2;
                            break;

                        case 156:
                            table[wcrmye.sqfrgc(9)] = (byte)wcrmye.sqfrgc(3);
                            state = 12;
                            break;

                        case 157:
                            tableRead = true;
                            reading = false;
                            break;

                        default:
                            state = wcrmye.sqfrgc(3);
                            break;
                    }
                }

                if (!tableRead)
                {
                    return wcrmye.sqfrgc(3) != 0;
                }

                // The slot index is the byte at the read offset, masked with wcrmye.sqfrgc(93), so
                // bits outside that mask never affect the slot.
                byte index = (byte)(table[wcrmye.sqfrgc(10)] & wcrmye.sqfrgc(93));

                bool checking = true;
                state = wcrmye.sqfrgc(29);

                // The only path that ends this loop without returning is the test that index is at
                // most wcrmye.sqfrgc(20), so the store below never runs for a larger index.
                while (checking)
                {
                    state ^= wcrmye.sqfrgc(2507);

                    switch (state)
                    {
                        case 152:
                            state = 4;
                            break;

                        case 153:
                            if (wcrmye.sqfrgc(20) >= index)
                            {
                                checking = false;
                            }
                            else
                            {
                                state = 6;
                            }
                            break;

                        case 154:
                            wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 61183), wcrmyh.sqfrgm("", 58664), new object[wcrmye.sqfrgc(3)]);
                            state = 7;
                            break;

                        case 155:
                            return wcrmye.sqfrgc(3) != 0;

                        default:
                            state = wcrmye.sqfrgc(29);
                            break;
                    }
                }

                // A later table with the same index replaces the array stored earlier in that
                // slot.
                gxpvws[index] = table;

                bool nextTable = false;
                state = wcrjnk.lfyylj(102);

                // Subtracts one table's size from length, then either returns when
                // wcrmye.sqfrgc(3) or fewer bytes remain, or sets nextTable and goes on to parse
                // another table.
                while (!nextTable)
                {
                    state ^= wcrmye.sqfrgc(2489);

                    switch (state)
                    {
                        case -149:
                            state = wcrjnk.lfyylj(90);
                            break;

                        case -148:
                            length = (ushort)(length - wcrmye.sqfrgc(195));
                            state = -2;
                            break;

                        case -147:
                            if (length <= wcrmye.sqfrgc(3))
                            {
                                state = -3;
                            }
                            else
                            {
                                nextTable = true;
                            }
                            break;

                        case -146:
                            return wcrmye.sqfrgc(2) != 0;

                        default:
                            state = wcrjnk.lfyylj(102);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads a single table per segment. Unlike the multi-table reader above, it sizes the
        /// array from the segment length and writes header bytes derived from that length. It then
        /// files the array into gxpvwt or gxpvwu by the index bits under wcrmye.sqfrgc(2332).
        /// </summary>
        private bool ReadHuffmanTable()
        {
            ushort length;

            if (!mapjwk(out length))
            {
                return wcrmye.sqfrgc(3) != 0;
            }

            if (length <= wcrmye.sqfrgc(9))
            {
                if (!gxpvwq)
                {
                    wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 61281), wcrmyh.sqfrgm("", 58419), new object[wcrmye.sqfrgc(3)]);
                }

                return wcrmye.sqfrgc(3) != 0;
            }

            // Skip the segment when tables are not wanted.
            if (gxpvwq)
            {
                mapjwm((ushort)(length - wcrmye.sqfrgc(9)));
                return wcrmye.sqfrgc(2) != 0;
            }

            // The array size follows the segment length, so each segment gets its own array whose
            // size tracks its payload.
            byte[] table = new byte[wcrmye.sqfrgc(9) + length];

            bool tableRead = false;
            bool reading = true;
            // Two counters drive this loop: state selects the outer case, and step selects the
            // inner action. Whenever advance is set, step is XORed with the same value used for
            // state. step starts from wcrmgg.ysckcj.tehujm(121) and is reset to it in case -144.
            int step = wcrmgg.ysckcj.tehujm(121);
            int state = -2;

            while (reading)
            {
                bool advance = false;

                state ^= wcrmye.sqfrgc(2480);

                switch (state)
                {
                    case -144:
                        step = wcrmgg.ysckcj.tehujm(121);
                        state = -2;
                        break;

                    case -143:
                        switch (step)
                        {
                            case -153:
                                if (!mapjwl((ushort)(length - wcrmye.sqfrgc(9)), table, wcrmye.sqfrgc(10)))
                                {
                                    reading = false;
                                }
                                else
                                {
                                    step = -32;
                                    advance = true;
                                }
                                break;

                            case -152:
                                // Stores one byte derived from length by masking; case -148 stores
                                // another by shifting, so the table carries its own segment
                                // length.
                                table[wcrmye.sqfrgc(20)] = (byte)(length & wcrmye.sqfrgc(27));
                                step = -22;
                                advance = true;
                                break;

                            case -151:
                                table[wcrmye.sqfrgc(2)] = (byte)wcrmye.sqfrgc(2285);
                                step = -31;
                                advance = true;
                                break;

                            case -150:
                                step = -25;
                                advance = true;
                                break;

                            case -149:
                                table[wcrmye.sqfrgc(3)] = (byte)wcrmye.sqfrgc(27);
                                step = -28;
                                advance = true;
                                break;

                            case -148:
                                table[wcrmye.sqfrgc(9)] = (byte)(length >> wcrmye.sqfrgc(4));
                                step = wcrhxi.nyjgxp(113);
                                advance = true;
                                break;

                            case -147:
                                tableRead = true;
                                reading = false;
                                break;

                            default:
                                state = -3;
                                break;
                        }
                        break;

                    case -142:
                        state = wcrjnk.lfyylj(102);
                        break;

                    case -141:
                        advance = true;
                        break;

                    default:
                        state = wcrjnk.lfyylj(104);
                        break;
                }

                // Advancing both toggles step and resets state, so the next pass re-enters the
                // inner switch with the new step.
                if (advance)
                {
                    step ^= wcrmye.sqfrgc(2480);
                    state = wcrjnk.lfyylj(104);
                }
            }

            // A failed body read leaves tableRead false, and the segment is rejected here without
            // a report.
            if (!tableRead)
            {
                return wcrmye.sqfrgc(3) != 0;
            }

            // Unlike the multi-table reader, this index byte is not masked before the first test,
            // so the class test below sees all of its bits.
            byte index = table[wcrmye.sqfrgc(10)];

            // DC class tables.
            if ((index & wcrmye.sqfrgc(2332)) == 0)
            {
                // The bound check uses the unmasked byte, which is only reached when the bits
                // under wcrmye.sqfrgc(2332) are clear.
                if (wcrmye.sqfrgc(20) < index)
                {
                    wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 61281), wcrmyh.sqfrgm("", 58419), new object[wcrmye.sqfrgc(3)]);
                    return wcrmye.sqfrgc(3) != 0;
                }

                gxpvwt[index] = table;
                return wcrmye.sqfrgc(2) != 0;
            }

            // Any value of those bits other than zero and wcrmye.sqfrgc(74) is reported and
            // rejected.
            if ((index & wcrmye.sqfrgc(2332)) != wcrmye.sqfrgc(74))
            {
                wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 61281), wcrmyh.sqfrgm("", 58419), new object[wcrmye.sqfrgc(3)]);
                return wcrmye.sqfrgc(3) != 0;
            }

            // AC class tables.
            index = (byte)(index & wcrmye.sqfrgc(93));

            state = wcrjnk.lfyylj(102);

            // The array is stored in gxpvwu only when the masked index is at most
            // wcrmye.sqfrgc(20). This loop exits only by returning, either wcrmye.sqfrgc(2) != 0
            // after the store or wcrmye.sqfrgc(3) != 0.
            while (true)
            {
                state ^= wcrmye.sqfrgc(2336);

                switch (state)
                {
                    case -144:
                        if (wcrmye.sqfrgc(20) >= index)
                        {
                            gxpvwu[index] = table;
                            return wcrmye.sqfrgc(2) != 0;
                        }

                        state = -3;
                        break;

                    case -143:
                        state = wcrhxi.nyjgxp(100);
                        break;

                    case -142:
                        wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 61281), wcrmyh.sqfrgm("", 58419), new object[wcrmye.sqfrgc(3)]);
                        state = -4;
                        break;

                    case -141:
                        return wcrmye.sqfrgc(3) != 0;

                    default:
                        state = wcrjnk.lfyylj(102);
                        break;
                }
            }
        }
    }
}
