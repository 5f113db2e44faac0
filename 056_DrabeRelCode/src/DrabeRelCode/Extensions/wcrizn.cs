/*
 * Expands rows of byte-indexed source data into an int[] target by looking each source byte up in
 * a jagged table held by the owning wcrizn. nmquoe, nmquof, nmquog and nmquoh read nwkizd, while
 * nmquoi, nmquoj, nmquok, nmquol and nmquom read nwkizc. nmquoc allocates nwkizc and passes each
 * index in its range to nmqunm, so the converters that read that table depend on it having run.
 * Every converter takes the same parameter list, walks height rows of width items, and after each
 * row adds targetStride and sourceStride to the two running indices. Several converters copy a
 * whole table row per source byte in fixed-size blocks and then handle a shorter tail, while
 * nmquoj and nmquok also combine or reinterpret neighbouring source data. Many steps run inside
 * loops that XOR a state value with a key on each pass, dispatch on it with a switch, and reset it
 * in the default case.
 */
namespace DrabeRelCode.Extensions
{
internal sealed partial class wcrizn
{
    /// <summary>
    /// Allocates nwkizc with sqfrgc(17) slots and gives each slot visited by the loop below a row
    /// of columns ints. It then runs each index through a mode-dependent sequence of nmqunm calls.
    /// The result is the constant comparison sqfrgc(2) != 0, so it does not depend on anything the
    /// loops do.
    /// </summary>
    private bool nmquoc()
    {
        // mode starts at zero and is replaced by nwkiyq in only one state of the dispatch loop
        // below; the other states compare it with fixed values to pick a branch.
        short mode = 0;
        // Row width is sqfrgc(4) divided by nwkiyq using integer division, so nwkiyq must be
        // non-zero here or the division throws DivideByZeroException.
        int columns = wcrmye.sqfrgc(4) / nwkiyq;
        // When nwkiyq is larger than sqfrgc(4) the quotient truncates to zero, and the fallback
        // width sqfrgc(2) replaces it.
        if (columns == 0)
        {
            columns = wcrmye.sqfrgc(2);
        }

        // Only the slots reached by the loop below receive an array (start sqfrgc(3), bound
        // sqfrgc(17), step sqfrgc(2)); any slot that loop skips stays null.
        nwkizc = new int[wcrmye.sqfrgc(17)][];
        for (int row = wcrmye.sqfrgc(3); row < wcrmye.sqfrgc(17); row += wcrmye.sqfrgc(2))
        {
            nwkizc[row] = new int[columns];
        }

        // Walks the same start, bound and step as the allocation loop, so each value handled here
        // matches a slot that was given a row.
        for (int value = wcrmye.sqfrgc(3); value < wcrmye.sqfrgc(17); value += wcrmye.sqfrgc(2))
        {
            // position is reset for each value and passed by reference to every nmqunm call for
            // that value, so those calls share one running position within the value.
            int position = wcrmye.sqfrgc(3);
            // branch stays negative until a state assigns it. The while loop keeps XORing state
            // with the key and dispatching until then, and the default case restarts from the
            // initial state returned by wcrhxi.nyjgxp.
            int branch = -1;
            int state = wcrhxi.nyjgxp(103);
            while (branch < 0)
            {
                state ^= wcrmye.sqfrgc(2478);
                // The case labels are reached only through the XOR with sqfrgc(2478). A case
                // label, the state values that lead to it and the key therefore have to change
                // together.
                switch (state)
                {
                    case -142:
                        if (mode == wcrmye.sqfrgc(74))
                        {
                            branch = 4;
                        }
                        else
                        {
                            state = -5;
                        }
                        break;
                    case -141:
                        // mode minus sqfrgc(2) picks the branch: offsets 0, 1, 2 and 3 give
                        // branches 1, 2, 0 and 3, and any other offset moves on to another state.
                        switch (mode - wcrmye.sqfrgc(2))
                        {
                            case 0: branch = 1; break;
                            case 1: branch = 2; break;
                            case 2: branch = 0; break;
                            case 3: branch = 3; break;
                            default: state = -8; break;
                        }
                        break;
                    case -140:
                        if (mode == wcrmye.sqfrgc(4))
                        {
                            branch = 4;
                        }
                        else
                        {
                            state = -2;
                        }
                        break;
                    case -139:
                        state = -7;
                        break;
                    case -138:
                        // The only place mode takes its value from the instance, so every
                        // comparison in the other states is against nwkiyq once this state has
                        // run.
                        mode = nwkiyq;
                        state = -1;
                        break;
                    case -137:
                        // Branch 0 has no case in the switch below, so a value routed here gets no
                        // nmqunm call at all.
                        branch = 0;
                        break;
                    default:
                        state = wcrhxi.nyjgxp(103);
                        break;
                }
            }

            // Each branch splits value into fields and passes each field, together with the whole
            // value, to nmqunm. The branches differ in how many fields they extract and in which
            // shifts and masks they use.
            switch (branch)
            {
                case 1:
                    {
                        // The first call takes value shifted right by sqfrgc(47) with no mask. The
                        // step loop then adds calls whose shift amount and sqfrgc(2) mask pick out
                        // further fields.
                        nmqunm(value >> wcrmye.sqfrgc(47), value, ref position);
                        int step = wcrmye.sqfrgc(103);
                        bool finished = false;
                        // Each call case sets the next step, and case 148 ends the loop. The order
                        // of the calls is therefore fixed by the chain of step values after each
                        // XOR, not by the textual order of the cases.
                        while (!finished)
                        {
                            step ^= wcrmye.sqfrgc(2497);
                            switch (step)
                            {
                                case 140: nmqunm(value >> wcrmye.sqfrgc(2) & wcrmye.sqfrgc(2), value, ref position); step = 6; break;
                                case 141: nmqunm(value >> wcrmye.sqfrgc(20) & wcrmye.sqfrgc(2), value, ref position); step = 7; break;
                                case 142: step = 25; break;
                                case 143: nmqunm(value >> wcrmye.sqfrgc(72) & wcrmye.sqfrgc(2), value, ref position); step = 4; break;
                                case 144: nmqunm(value >> wcrmye.sqfrgc(9) & wcrmye.sqfrgc(2), value, ref position); step = 27; break;
                                case 145: nmqunm(value & wcrmye.sqfrgc(2), value, ref position); step = 3; break;
                                case 146: nmqunm(value >> wcrmye.sqfrgc(10) & wcrmye.sqfrgc(2), value, ref position); step = 26; break;
                                case 147: nmqunm(value >> wcrmye.sqfrgc(29) & wcrmye.sqfrgc(2), value, ref position); step = 5; break;
                                case 148: finished = true; break;
                                default: step = wcrmye.sqfrgc(103); break;
                            }
                        }
                        break;
                    }
                case 2:
                    {
                        // Branch 2 follows the same pattern, starting with a shift by sqfrgc(72)
                        // and then masking later fields with sqfrgc(20) instead of sqfrgc(2).
                        nmqunm(value >> wcrmye.sqfrgc(72), value, ref position);
                        int step = wcrlxp.wygyiu(146);
                        bool finished = false;
                        while (!finished)
                        {
                            step ^= wcrmye.sqfrgc(2505);
                            switch (step)
                            {
                                case -146: nmqunm(value >> wcrmye.sqfrgc(9) & wcrmye.sqfrgc(20), value, ref position); step = -21; break;
                                case -145: step = -12; break;
                                case -144: nmqunm(value & wcrmye.sqfrgc(20), value, ref position); step = -23; break;
                                case -143: nmqunm(value >> wcrmye.sqfrgc(10) & wcrmye.sqfrgc(20), value, ref position); step = -11; break;
                                case -142: finished = true; break;
                                default: step = wcrlxp.wygyiu(146); break;
                            }
                        }
                        break;
                    }
                case 3:
                    // Branch 3 makes exactly two calls: one with value shifted right by
                    // sqfrgc(10), then one with value masked with sqfrgc(93).
                    nmqunm(value >> wcrmye.sqfrgc(10), value, ref position);
                    nmqunm(value & wcrmye.sqfrgc(93), value, ref position);
                    break;
                case 4:
                    // Branch 4 passes value unchanged as both arguments, making one call per
                    // value.
                    nmqunm(value, value, ref position);
                    break;
            }
        }
        // The return value is a constant comparison and is the same whatever the loops above did.
        return wcrmye.sqfrgc(2) != 0;
    }

    /// <summary>
    /// Maps the three inputs through nwkize.nmbstu into row, column and cluster, then stores nmqunf
    /// of those three in result. result is assigned only after both calls return.
    /// </summary>
    private void nmquod(out int result, int first, int second, int third)
    {
        int row;
        int column;
        int cluster;
        nwkize.nmbstu(first, second, third, out row, out column, out cluster);
        result = nmqunf(row, column, cluster);
    }

    /// <summary>
    /// Copies a width-by-height region, writing for each source byte the int at slot sqfrgc(3) of
    /// that byte's nwkizd row. target advances by sqfrgc(2) per item and source by owner.nwkiyr, so
    /// nwkiyr is the byte distance between consecutive items in a row.
    /// </summary>
    private static void nmquoe(wcrizn owner, int[] target, int targetIndex, int targetStride, int counter, int spare, int width, int height, byte[] source, int sourceIndex, int sourceStride)
    {
        int[][] table = owner.nwkizd;
        int sourceStep = owner.nwkiyr;
        while (true)
        {
            // height is read and then decremented, and the loop stops once the value read is at or
            // below sqfrgc(3). The body runs once for each value of height above that bound.
            int remainingRows = height;
            height = remainingRows - wcrmye.sqfrgc(2);
            if (remainingRows <= wcrmye.sqfrgc(3))
            {
                break;
            }
            // counter restarts from width on every row and counts down with the same
            // read-then-decrement pattern used for height.
            counter = width;
            while (true)
            {
                int remaining = counter;
                counter = remaining - wcrmye.sqfrgc(2);
                if (remaining <= wcrmye.sqfrgc(3))
                {
                    break;
                }
                // source[sourceIndex] selects the table row, so each byte value that occurs must
                // have a non-null nwkizd row longer than sqfrgc(3).
                target[targetIndex] = table[source[sourceIndex]][wcrmye.sqfrgc(3)];
                targetIndex += wcrmye.sqfrgc(2);
                sourceIndex += sourceStep;
            }
            // The strides are added after the last item of the row, on top of the per-item
            // advances, so they cover only the gap between the end of one row and the start of the
            // next.
            targetIndex += targetStride;
            sourceIndex += sourceStride;
        }
    }

    /// <summary>
    /// Expands each source byte into a block of sqfrgc(9) consecutive ints taken from its nwkizd
    /// row, one block after another across each row. If a row's width is not a multiple of the
    /// block size, the row ends with a single int from the next source byte.
    /// </summary>
    private static void nmquof(wcrizn owner, int[] target, int targetIndex, int targetStride, int spare, int spareFlag, int width, int height, byte[] source, int sourceIndex, int sourceStride)
    {
        // blockPosition is declared outside the row loop. It is reset in one state of the block
        // loop and then serves as the copy cursor for that block.
        int blockPosition = 0;
        int[][] table = owner.nwkizd;
        // sourceStride is divided once by the block size, because each source byte here yields
        // sqfrgc(9) target ints instead of one.
        sourceStride /= wcrmye.sqfrgc(9);
        while (true)
        {
            int remainingRows = height;
            height = remainingRows - wcrmye.sqfrgc(2);
            if (remainingRows <= wcrmye.sqfrgc(3))
            {
                break;
            }
            int left = width;
            // Full blocks are taken while at least sqfrgc(9) items remain in the row. For example,
            // a width of two blocks plus three items copies two blocks and leaves three items for
            // the tail below.
            while (left >= wcrmye.sqfrgc(9))
            {
                // The table row is fetched before the state loop, so the sourceIndex increment
                // inside that loop only affects the next block.
                int[] entry = table[source[sourceIndex]];
                int step = wcrmye.sqfrgc(51);
                int state = -28;
                bool blockCopied = false;
                // Among the steps, one resets blockPosition, one advances sourceIndex by sqfrgc(2)
                // and one copies the block. Only the copy case sets blockCopied, and it uses
                // continue so the step XOR and state update after the inner switch are skipped.
                while (!blockCopied)
                {
                    state ^= wcrmye.sqfrgc(2478);
                    switch (state)
                    {
                        case -155:
                            state = -23;
                            break;
                        case -154:
                            step = wcrmye.sqfrgc(51);
                            state = -28;
                            break;
                        case -153:
                            switch (step)
                            {
                                case 146:
                                    step = 11;
                                    break;
                                case 147:
                                    blockPosition = wcrmye.sqfrgc(3);
                                    step = 12;
                                    break;
                                case 148:
                                    sourceIndex += wcrmye.sqfrgc(2);
                                    step = wcrmye.sqfrgc(15);
                                    break;
                                case 149:
                                    // Copies slots from blockPosition up to sqfrgc(9) of the table
                                    // row into consecutive target ints, so every nwkizd row used
                                    // here must hold at least sqfrgc(9) ints.
                                    for (; blockPosition < wcrmye.sqfrgc(9); blockPosition += wcrmye.sqfrgc(2))
                                    {
                                        target[targetIndex] = entry[blockPosition];
                                        targetIndex += wcrmye.sqfrgc(2);
                                    }
                                    left -= wcrmye.sqfrgc(9);
                                    blockCopied = true;
                                    continue;
                                default:
                                    // An unmatched step sends state elsewhere and uses continue,
                                    // which bypasses the step XOR that follows the inner switch.
                                    state = -22;
                                    continue;
                            }
                            step ^= wcrmye.sqfrgc(2501);
                            state = wcrlxp.wygyiu(145);
                            break;
                        case -152:
                            step ^= wcrmye.sqfrgc(2501);
                            state = wcrlxp.wygyiu(145);
                            break;
                        default:
                            state = wcrlxp.wygyiu(145);
                            break;
                    }
                }
            }
            // A leftover narrower than a block writes one int, from slot sqfrgc(3) of the next
            // byte's row, however many items are left, then advances both indices by sqfrgc(2).
            if (left != 0)
            {
                int[] entry = table[source[sourceIndex]];
                int state = wcrhxi.nyjgxp(116);
                bool finished = false;
                while (!finished)
                {
                    state ^= wcrmye.sqfrgc(2336);
                    switch (state)
                    {
                        case -150:
                            target[targetIndex] = entry[wcrmye.sqfrgc(3)];
                            state = -30;
                            break;
                        case -149:
                            sourceIndex += wcrmye.sqfrgc(2);
                            state = -27;
                            break;
                        case -148:
                            state = -29;
                            break;
                        case -147:
                            targetIndex += wcrmye.sqfrgc(2);
                            finished = true;
                            break;
                        default:
                            state = wcrhxi.nyjgxp(116);
                            break;
                    }
                }
            }
            // In this converter sourceIndex already moved once per block inside the row, so only
            // the scaled stride is added here.
            targetIndex += targetStride;
            sourceIndex += sourceStride;
        }
    }

    /// <summary>
    /// Performs the same block expansion as nmquof with blocks of sqfrgc(10) ints per source byte.
    /// For the leftover part of a row, however, it copies slots from tailPosition up to left from
    /// one more table row instead of writing a single int.
    /// </summary>
    private static void nmquog(wcrizn owner, int[] target, int targetIndex, int targetStride, int spare, int spareFlag, int width, int height, byte[] source, int sourceIndex, int sourceStride)
    {
        int blockPosition = 0;
        int tailPosition = 0;
        int[][] table = owner.nwkizd;
        // The row stride is divided by the block size sqfrgc(10) before any rows are processed,
        // matching how many target ints each source byte produces.
        sourceStride /= wcrmye.sqfrgc(10);
        while (true)
        {
            int remainingRows = height;
            height = remainingRows - wcrmye.sqfrgc(2);
            if (remainingRows <= wcrmye.sqfrgc(3))
            {
                break;
            }
            int left = width;
            // For example, with width equal to two blocks plus three items, two full blocks are
            // copied and left ends at three, which the tail handles from a third source byte's
            // row.
            while (left >= wcrmye.sqfrgc(10))
            {
                int[] entry = table[source[sourceIndex]];
                // The start values of step and state only lead to the right cases after XOR with
                // the keys below, so a start value, the keys and the case labels must change
                // together.
                int step = wcrlfq.lhpauk(107);
                int state = -29;
                bool blockCopied = false;
                while (!blockCopied)
                {
                    state ^= wcrmye.sqfrgc(2489);
                    switch (state)
                    {
                        case -147:
                            switch (step)
                            {
                                case -148:
                                    step = -30;
                                    break;
                                case -147:
                                    blockPosition = wcrmye.sqfrgc(3);
                                    step = -31;
                                    break;
                                case -146:
                                    sourceIndex += wcrmye.sqfrgc(2);
                                    // The step after the source advance comes from
                                    // wcrmgg.ysckcj.tehujm, so this chain relies on that call
                                    // returning the value the next case expects.
                                    step = wcrmgg.ysckcj.tehujm(136);
                                    break;
                                case -145:
                                    for (; blockPosition < wcrmye.sqfrgc(10); blockPosition += wcrmye.sqfrgc(2))
                                    {
                                        target[targetIndex] = entry[blockPosition];
                                        targetIndex += wcrmye.sqfrgc(2);
                                    }
                                    left -= wcrmye.sqfrgc(10);
                                    blockCopied = true;
                                    continue;
                                default:
                                    state = -3;
                                    continue;
                            }
                            step ^= wcrmye.sqfrgc(2482);
                            state = wcrhxi.nyjgxp(100);
                            break;
                        case -146:
                            step = wcrlfq.lhpauk(107);
                            state = -29;
                            break;
                        case -145:
                            // This state takes its next value from wcrjnk.lfyylj, and other states
                            // take theirs from wcrhxi.nyjgxp. The reachable cases depend on what
                            // those calls return.
                            state = wcrjnk.lfyylj(104);
                            break;
                        case -144:
                            step ^= wcrmye.sqfrgc(2482);
                            state = wcrhxi.nyjgxp(100);
                            break;
                        default:
                            state = wcrhxi.nyjgxp(100);
                            break;
                    }
                }
            }
            // The tail runs only if more than sqfrgc(3) items remain after the full blocks.
            if (left > wcrmye.sqfrgc(3))
            {
                // The tail fetches one more table row, and one of the states below moves
                // sourceIndex past that byte.
                int[] entry = table[source[sourceIndex]];
                int state = wcrmye.sqfrgc(93);
                bool finished = false;
                while (!finished)
                {
                    state ^= wcrmye.sqfrgc(2491);
                    // Two guard states compare left with sqfrgc(20) and sqfrgc(3) and can end the
                    // tail without copying. Otherwise tailPosition is reset and the copy state
                    // writes the leftover items.
                    switch (state)
                    {
                        case 155:
                            sourceIndex += wcrmye.sqfrgc(2);
                            state = wcrmye.sqfrgc(15);
                            break;
                        case 156:
                            state = 8;
                            break;
                        case 157:
                            tailPosition = wcrmye.sqfrgc(3);
                            state = 52;
                            break;
                        case 158:
                            if (left > wcrmye.sqfrgc(20))
                            {
                                finished = true;
                            }
                            else
                            {
                                state = 11;
                            }
                            break;
                        case 159:
                            if (left <= wcrmye.sqfrgc(3))
                            {
                                finished = true;
                            }
                            else
                            {
                                state = 9;
                            }
                            break;
                        case 160:
                            // tailPosition is both the table slot and the count of items written,
                            // so the tail copies slots from sqfrgc(3) up to left of one row, and
                            // that row must be at least left ints long.
                            while (tailPosition < left)
                            {
                                target[targetIndex] = entry[tailPosition];
                                targetIndex += wcrmye.sqfrgc(2);
                                tailPosition += wcrmye.sqfrgc(2);
                            }
                            finished = true;
                            break;
                        default:
                            state = wcrmye.sqfrgc(93);
                            break;
                    }
                }
            }
            targetIndex += targetStride;
            sourceIndex += sourceStride;
        }
    }

    /// <summary>
    /// Block expansion with blocks of sqfrgc(4) ints from nwkizd, like nmquof. Here, however, the
    /// source byte is fetched with a post-increment before the state loop, and the table row is
    /// read through entryPosition, a cursor separate from the block counter.
    /// </summary>
    private static void nmquoh(wcrizn owner, int[] target, int targetIndex, int targetStride, int spare, int spareFlag, int width, int height, byte[] source, int sourceIndex, int sourceStride)
    {
        int blockPosition = 0;
        int tailPosition = 0;
        int[][] table = owner.nwkizd;
        // The stride is divided by the block size sqfrgc(4), the number of target ints each source
        // byte yields here.
        sourceStride /= wcrmye.sqfrgc(4);
        while (true)
        {
            int remainingRows = height;
            height = remainingRows - wcrmye.sqfrgc(2);
            if (remainingRows <= wcrmye.sqfrgc(3))
            {
                break;
            }
            // entryPosition restarts at sqfrgc(3) for each row and is also reset inside each
            // block's state loop, so it indexes the table row while blockPosition counts the items
            // written.
            int entryPosition = wcrmye.sqfrgc(3);
            int left = width;
            while (left >= wcrmye.sqfrgc(4))
            {
                // The fetch uses the old sourceIndex and advances it by sqfrgc(2) immediately, so,
                // unlike in nmquof, the state loop does not move the source.
                int fetchIndex = sourceIndex;
                sourceIndex = fetchIndex + wcrmye.sqfrgc(2);
                int[] entry = table[source[fetchIndex]];
                int step = wcrjnk.lfyylj(90);
                int state = 28;
                bool blockCopied = false;
                while (!blockCopied)
                {
                    state ^= wcrmye.sqfrgc(2480);
                    switch (state)
                    {
                        case 142:
                            state = wcrmye.sqfrgc(20);
                            break;
                        case 143:
                            switch (step)
                            {
                                case -154:
                                    step = -10;
                                    break;
                                case -153:
                                    blockPosition = wcrmye.sqfrgc(3);
                                    step = wcrjnk.lfyylj(91);
                                    break;
                                case -152:
                                    entryPosition = wcrmye.sqfrgc(3);
                                    step = -9;
                                    break;
                                case -151:
                                    // Each pass writes entry[entryPosition] and moves both
                                    // entryPosition and targetIndex, so a block reads consecutive
                                    // table slots into consecutive target ints.
                                    for (; blockPosition < wcrmye.sqfrgc(4); blockPosition += wcrmye.sqfrgc(2))
                                    {
                                        target[targetIndex] = entry[entryPosition];
                                        targetIndex += wcrmye.sqfrgc(2);
                                        entryPosition += wcrmye.sqfrgc(2);
                                    }
                                    left -= wcrmye.sqfrgc(4);
                                    blockCopied = true;
                                    continue;
                                default:
                                    state = 29;
                                    continue;
                            }
                            step ^= wcrmye.sqfrgc(2358);
                            state = wcrmye.sqfrgc(9);
                            break;
                        case 144:
                            step = wcrjnk.lfyylj(90);
                            state = 28;
                            break;
                        case 145:
                            step ^= wcrmye.sqfrgc(2358);
                            state = wcrmye.sqfrgc(9);
                            break;
                        default:
                            state = wcrmye.sqfrgc(9);
                            break;
                    }
                }
            }
            // The tail needs more than sqfrgc(3) leftover items and fetches its table row with the
            // same post-increment as the full blocks.
            if (left > wcrmye.sqfrgc(3))
            {
                int fetchIndex = sourceIndex;
                sourceIndex = fetchIndex + wcrmye.sqfrgc(2);
                int[] entry = table[source[fetchIndex]];
                int state = wcrjnk.lfyylj(106);
                bool finished = false;
                while (!finished)
                {
                    state ^= wcrmye.sqfrgc(2499);
                    switch (state)
                    {
                        // The guard states compare left with sqfrgc(47) and sqfrgc(3) and may end
                        // the tail before entryPosition and tailPosition are reset.
                        case -149:
                            if (left > wcrmye.sqfrgc(47))
                            {
                                finished = true;
                            }
                            else
                            {
                                state = -12;
                            }
                            break;
                        case -148:
                            if (left <= wcrmye.sqfrgc(3))
                            {
                                finished = true;
                            }
                            else
                            {
                                state = -9;
                            }
                            break;
                        case -147:
                            entryPosition = wcrmye.sqfrgc(3);
                            state = -13;
                            break;
                        case -146:
                            state = -10;
                            break;
                        case -145:
                            tailPosition = wcrmye.sqfrgc(3);
                            state = wcrlxp.wygyiu(140);
                            break;
                        case -144:
                            // tailPosition counts items written up to left, while entryPosition
                            // advances through the table row alongside it.
                            while (tailPosition < left)
                            {
                                target[targetIndex] = entry[entryPosition];
                                targetIndex += wcrmye.sqfrgc(2);
                                entryPosition += wcrmye.sqfrgc(2);
                                tailPosition += wcrmye.sqfrgc(2);
                            }
                            finished = true;
                            break;
                        default:
                            state = wcrjnk.lfyylj(106);
                            break;
                    }
                }
            }
            targetIndex += targetStride;
            sourceIndex += sourceStride;
        }
    }

    /// <summary>
    /// Performs the same per-item lookup as nmquoe but reads slot sqfrgc(3) of the nwkizc row,
    /// which nmquoc allocates, instead of nwkizd.
    /// </summary>
    private static void nmquoi(wcrizn owner, int[] target, int targetIndex, int targetStride, int counter, int spare, int width, int height, byte[] source, int sourceIndex, int sourceStride)
    {
        int sourceStep = owner.nwkiyr;
        int[][] table = owner.nwkizc;
        while (true)
        {
            int remainingRows = height;
            height = remainingRows - wcrmye.sqfrgc(2);
            if (remainingRows <= wcrmye.sqfrgc(3))
            {
                break;
            }
            counter = width;
            while (true)
            {
                int remaining = counter;
                counter = remaining - wcrmye.sqfrgc(2);
                if (remaining <= wcrmye.sqfrgc(3))
                {
                    break;
                }
                // Each source byte value that occurs must have a non-null nwkizc row, which holds
                // only for slots the allocation loop in nmquoc reached.
                target[targetIndex] = table[source[sourceIndex]][wcrmye.sqfrgc(3)];
                targetIndex += wcrmye.sqfrgc(2);
                sourceIndex += sourceStep;
            }
            targetIndex += targetStride;
            sourceIndex += sourceStride;
        }
    }

    /// <summary>
    /// Works like nmquoi, but each output is nmqunh applied to the looked-up int and the byte after
    /// the current one, masked with sqfrgc(27). Each item therefore reads two source bytes.
    /// </summary>
    private static void nmquoj(wcrizn owner, int[] target, int targetIndex, int targetStride, int counter, int spare, int width, int height, byte[] source, int sourceIndex, int sourceStride)
    {
        int sourceStep = owner.nwkiyr;
        int[][] table = owner.nwkizc;
        while (true)
        {
            int remainingRows = height;
            height = remainingRows - wcrmye.sqfrgc(2);
            if (remainingRows <= wcrmye.sqfrgc(3))
            {
                break;
            }
            counter = width;
            while (true)
            {
                int remaining = counter;
                counter = remaining - wcrmye.sqfrgc(2);
                if (remaining <= wcrmye.sqfrgc(3))
                {
                    break;
                }
                // Reads source[sourceIndex + sqfrgc(2)], so the last item of the last row needs
                // that byte to exist in source or the index is out of range.
                target[targetIndex] = nmqunh(table[source[sourceIndex]][wcrmye.sqfrgc(3)], source[sourceIndex + wcrmye.sqfrgc(2)] & wcrmye.sqfrgc(27));
                targetIndex += wcrmye.sqfrgc(2);
                sourceIndex += sourceStep;
            }
            targetIndex += targetStride;
            sourceIndex += sourceStride;
        }
    }

    /// <summary>
    /// Converts each row by first turning the bytes from sourceIndex to the end of source into a
    /// short[] with wcriyt.adepqu. It then looks up nwkizc rows by a masked and shifted field of
    /// each short.
    /// </summary>
    private static void nmquok(wcrizn owner, int[] target, int targetIndex, int targetStride, int counter, int spare, int width, int height, byte[] source, int sourceIndex, int sourceStride)
    {
        int samplePosition = 0;
        int sourceStep = owner.nwkiyr;
        int[][] table = owner.nwkizc;
        while (true)
        {
            int remainingRows = height;
            height = remainingRows - wcrmye.sqfrgc(2);
            if (remainingRows <= wcrmye.sqfrgc(3))
            {
                break;
            }
            // The conversion covers all remaining bytes, not only this row, and is redone for
            // every row starting from the current sourceIndex.
            short[] samples = wcriyt.adepqu(source, sourceIndex, source.Length - sourceIndex);
            int step = wcrjnk.lfyylj(91);
            int state = 13;
            bool rowDone = false;
            while (!rowDone)
            {
                state ^= wcrmye.sqfrgc(2495);
                // Dispatch is on state minus 152. One step resets samplePosition, one resets
                // counter to width, and one runs the item loop and marks the row done.
                switch (state - 152)
                {
                    case 0:
                        switch (step)
                        {
                            case -151:
                                step = wcrhxi.nyjgxp(103);
                                step ^= wcrmye.sqfrgc(2489);
                                state = wcrmye.sqfrgc(92);
                                break;
                            case -150:
                                samplePosition = wcrmye.sqfrgc(3);
                                step = -8;
                                step ^= wcrmye.sqfrgc(2489);
                                state = wcrmye.sqfrgc(92);
                                break;
                            case -149:
                                counter = width;
                                step = -1;
                                step ^= wcrmye.sqfrgc(2489);
                                state = wcrmye.sqfrgc(92);
                                break;
                            case -148:
                                while (true)
                                {
                                    int remaining = counter;
                                    counter = remaining - wcrmye.sqfrgc(2);
                                    if (remaining <= wcrmye.sqfrgc(3))
                                    {
                                        break;
                                    }
                                    // The table index is the sample ANDed with sqfrgc(90) and then
                                    // shifted right by sqfrgc(4), so each value that expression
                                    // can produce needs a non-null row in nwkizc.
                                    target[targetIndex] = table[(samples[samplePosition] & wcrmye.sqfrgc(90)) >> wcrmye.sqfrgc(4)][wcrmye.sqfrgc(3)];
                                    int inner = wcrmye.sqfrgc(100);
                                    bool advanced = false;
                                    // The inner loop advances targetIndex by sqfrgc(2) and
                                    // sourceIndex by sqfrgc(9) times sourceStep, and case 145 ends
                                    // it.
                                    while (!advanced)
                                    {
                                        inner ^= wcrmye.sqfrgc(2503);
                                        switch (inner)
                                        {
                                            case 142:
                                                inner = wcrmye.sqfrgc(40);
                                                break;
                                            case 143:
                                                targetIndex += wcrmye.sqfrgc(2);
                                                inner = 10;
                                                break;
                                            case 144:
                                                // sourceIndex moves in bytes while samplePosition
                                                // below moves in shorts. The byte index decides only
                                                // where the next row's conversion begins.
                                                sourceIndex += wcrmye.sqfrgc(9) * sourceStep;
                                                inner = 11;
                                                break;
                                            case 145:
                                                advanced = true;
                                                break;
                                            default:
                                                inner = wcrmye.sqfrgc(100);
                                                break;
                                        }
                                    }
                                    // samplePosition steps by sourceStep through the converted
                                    // array, so the stride between items is the same as in the
                                    // byte-based converters.
                                    samplePosition += sourceStep;
                                }
                                rowDone = true;
                                break;
                            default:
                                state = 12;
                                break;
                        }
                        break;
                    case 1:
                        state = wcrmye.sqfrgc(93);
                        break;
                    case 2:
                        step = wcrjnk.lfyylj(91);
                        state = 13;
                        break;
                    case 3:
                        step ^= wcrmye.sqfrgc(2489);
                        state = wcrmye.sqfrgc(92);
                        break;
                    default:
                        state = wcrmye.sqfrgc(92);
                        break;
                }
            }
            // sourceIndex already includes every per-item advance from the row, so sourceStride is
            // added on top of it.
            targetIndex += targetStride;
            sourceIndex += sourceStride;
        }
    }

    /// <summary>
    /// Expands each byte into a block of sqfrgc(4) ints from nwkizc, copying slots from
    /// blockPosition as in nmquof. The leftover is handled as in nmquog, copying up to left slots
    /// from one more row.
    /// </summary>
    private static void nmquol(wcrizn owner, int[] target, int targetIndex, int targetStride, int spare, int spareFlag, int width, int height, byte[] source, int sourceIndex, int sourceStride)
    {
        int blockPosition = 0;
        int tailPosition = 0;
        int[][] table = owner.nwkizc;
        // The stride is divided by the block size sqfrgc(4) before the rows are processed.
        sourceStride /= wcrmye.sqfrgc(4);
        while (true)
        {
            int remainingRows = height;
            height = remainingRows - wcrmye.sqfrgc(2);
            if (remainingRows <= wcrmye.sqfrgc(3))
            {
                break;
            }
            int left = width;
            while (left >= wcrmye.sqfrgc(4))
            {
                int[] entry = table[source[sourceIndex]];
                int step = wcrmgg.ysckcj.tehujm(136);
                int state = wcrmye.sqfrgc(55);
                bool blockCopied = false;
                while (!blockCopied)
                {
                    state ^= wcrmye.sqfrgc(2487);
                    switch (state)
                    {
                        case 150:
                            state = 4;
                            break;
                        case 151:
                            switch (step)
                            {
                                // The source advance happens inside the state loop, after the row
                                // for this block has already been fetched.
                                case -140:
                                    sourceIndex += wcrmye.sqfrgc(2);
                                    step = -31;
                                    break;
                                case -139:
                                    step = -30;
                                    break;
                                case -138:
                                    blockPosition = wcrmye.sqfrgc(3);
                                    step = wcrlfq.lhpauk(107);
                                    break;
                                case -137:
                                    // Copies slots from blockPosition up to sqfrgc(4) of the row,
                                    // so every nwkizc row used here must hold at least sqfrgc(4)
                                    // ints.
                                    for (; blockPosition < wcrmye.sqfrgc(4); blockPosition += wcrmye.sqfrgc(2))
                                    {
                                        target[targetIndex] = entry[blockPosition];
                                        targetIndex += wcrmye.sqfrgc(2);
                                    }
                                    left -= wcrmye.sqfrgc(4);
                                    blockCopied = true;
                                    continue;
                                default:
                                    state = 10;
                                    continue;
                            }
                            step ^= wcrmye.sqfrgc(2497);
                            state = wcrmye.sqfrgc(29);
                            break;
                        case 152:
                            step = wcrmgg.ysckcj.tehujm(136);
                            state = wcrmye.sqfrgc(55);
                            break;
                        case 153:
                            step ^= wcrmye.sqfrgc(2497);
                            state = wcrmye.sqfrgc(29);
                            break;
                        default:
                            state = wcrmye.sqfrgc(29);
                            break;
                    }
                }
            }
            // The tail runs only when more than sqfrgc(3) items remain after the full blocks.
            if (left > wcrmye.sqfrgc(3))
            {
                int[] entry = table[source[sourceIndex]];
                int state = wcrjnk.lfyylj(104);
                bool finished = false;
                while (!finished)
                {
                    state ^= wcrmye.sqfrgc(2482);
                    switch (state)
                    {
                        case -142:
                            sourceIndex += wcrmye.sqfrgc(2);
                            state = -5;
                            break;
                        case -141:
                            state = -3;
                            break;
                        case -140:
                            tailPosition = wcrmye.sqfrgc(3);
                            state = -7;
                            break;
                        case -139:
                            // The guards compare left with sqfrgc(47) and sqfrgc(3) and can end
                            // the tail before any slot is copied.
                            if (left > wcrmye.sqfrgc(47))
                            {
                                finished = true;
                            }
                            else
                            {
                                state = -8;
                            }
                            break;
                        case -138:
                            if (left <= wcrmye.sqfrgc(3))
                            {
                                finished = true;
                            }
                            else
                            {
                                state = -6;
                            }
                            break;
                        case -137:
                            // Copies slots from sqfrgc(3) up to left of the tail's table row into
                            // consecutive target ints.
                            while (tailPosition < left)
                            {
                                target[targetIndex] = entry[tailPosition];
                                targetIndex += wcrmye.sqfrgc(2);
                                tailPosition += wcrmye.sqfrgc(2);
                            }
                            finished = true;
                            break;
                        default:
                            state = wcrjnk.lfyylj(104);
                            break;
                    }
                }
            }
            targetIndex += targetStride;
            sourceIndex += sourceStride;
        }
    }

    /// <summary>
    /// Counterpart of nmquog that reads nwkizc: it writes blocks of sqfrgc(10) ints per source
    /// byte, then a tail of up to left slots from one more row.
    /// </summary>
    private static void nmquom(wcrizn owner, int[] target, int targetIndex, int targetStride, int spare, int spareFlag, int width, int height, byte[] source, int sourceIndex, int sourceStride)
    {
        int blockPosition = 0;
        int tailPosition = 0;
        int[][] table = owner.nwkizc;
        // The stride is divided by the block size sqfrgc(10), the number of target ints each
        // source byte yields here.
        sourceStride /= wcrmye.sqfrgc(10);
        while (true)
        {
            int remainingRows = height;
            height = remainingRows - wcrmye.sqfrgc(2);
            if (remainingRows <= wcrmye.sqfrgc(3))
            {
                break;
            }
            int left = width;
            while (left >= wcrmye.sqfrgc(10))
            {
                int[] entry = table[source[sourceIndex]];
                int step = wcrmye.sqfrgc(72);
                int state = -14;
                bool blockCopied = false;
                while (!blockCopied)
                {
                    state ^= wcrmye.sqfrgc(2499);
                    switch (state)
                    {
                        case -153:
                            state = -1;
                            break;
                        case -152:
                            step = wcrmye.sqfrgc(72);
                            state = -14;
                            break;
                        case -151:
                            switch (step)
                            {
                                case 153:
                                    blockPosition = wcrmye.sqfrgc(3);
                                    step = wcrmye.sqfrgc(3);
                                    break;
                                case 154:
                                    sourceIndex += wcrmye.sqfrgc(2);
                                    step = 5;
                                    break;
                                case 155:
                                    step = 7;
                                    break;
                                case 156:
                                    for (; blockPosition < wcrmye.sqfrgc(10); blockPosition += wcrmye.sqfrgc(2))
                                    {
                                        target[targetIndex] = entry[blockPosition];
                                        targetIndex += wcrmye.sqfrgc(2);
                                    }
                                    left -= wcrmye.sqfrgc(10);
                                    blockCopied = true;
                                    continue;
                                default:
                                    // An unmatched step moves state to wcrlxp.wygyiu(147) and uses
                                    // continue, bypassing the step XOR below.
                                    state = wcrlxp.wygyiu(147);
                                    continue;
                            }
                            step ^= wcrmye.sqfrgc(2507);
                            state = wcrlfq.lhpauk(123);
                            break;
                        case -150:
                            step ^= wcrmye.sqfrgc(2507);
                            state = wcrlfq.lhpauk(123);
                            break;
                        default:
                            state = wcrlfq.lhpauk(123);
                            break;
                    }
                }
            }
            // The tail runs only if more than sqfrgc(3) items remain. Its guards compare left with
            // sqfrgc(20) and sqfrgc(3).
            if (left > wcrmye.sqfrgc(3))
            {
                int[] entry = table[source[sourceIndex]];
                int state = wcrmye.sqfrgc(105);
                bool finished = false;
                while (!finished)
                {
                    state ^= wcrmye.sqfrgc(2482);
                    switch (state)
                    {
                        case 147:
                            if (left > wcrmye.sqfrgc(20))
                            {
                                finished = true;
                            }
                            else
                            {
                                state = 24;
                            }
                            break;
                        case 148:
                            state = 26;
                            break;
                        case 149:
                            sourceIndex += wcrmye.sqfrgc(2);
                            state = 29;
                            break;
                        case 150:
                            if (left <= wcrmye.sqfrgc(3))
                            {
                                finished = true;
                            }
                            else
                            {
                                state = 25;
                            }
                            break;
                        case 151:
                            tailPosition = wcrmye.sqfrgc(3);
                            state = wcrmye.sqfrgc(101);
                            break;
                        case 152:
                            // tailPosition is both the table slot and the count of items written,
                            // so the row fetched for the tail must be at least left ints long.
                            while (tailPosition < left)
                            {
                                target[targetIndex] = entry[tailPosition];
                                targetIndex += wcrmye.sqfrgc(2);
                                tailPosition += wcrmye.sqfrgc(2);
                            }
                            finished = true;
                            break;
                        default:
                            state = wcrmye.sqfrgc(105);
                            break;
                    }
                }
            }
            // The per-block source advances are already in sourceIndex, so the scaled stride only
            // skips the gap between rows.
            targetIndex += targetStride;
            sourceIndex += sourceStride;
        }
    }
}

}
