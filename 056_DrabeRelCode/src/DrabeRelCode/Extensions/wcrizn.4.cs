/*
 * Converts rows of source bytes, or 16-bit samples read from those bytes, into int values in a
 * destination pixel array. There is one static routine for each source layout. Every routine runs
 * an outer loop over rows and an inner loop over pixels. In the inner loop it hands the current
 * channel values to a combining helper (nmquod, nmqunf, nmqung, nmqunj, nmqunk or nmbstu) and then
 * advances the destination and source indices. At the end of each row it adds per-row strides to
 * skip padding. The index bookkeeping runs inside switch-driven state loops. Each state is XORed
 * with a constant before dispatch, and a loop ends only in the case that clears its running flag.
 * All routine state lives in parameters and locals. The only values read from the owner are
 * nwkiyr, nwkizb and nwkize.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class wcrizn
    {
        /// <summary>
        /// Delegate shape for routines that read interleaved source bytes through a single running
        /// data index. nmqupd and nmqupl match it. The last argument is a per-row skip or stride
        /// that the routine adds to dataIndex after each row.
        /// </summary>
        public delegate void qnlsiv(
      wcrizn owner,
      int[] pixels,
      int pixelIndex,
      int pixelStride,
      int counter,
      int reserved,
      int width,
      int rows,
      byte[] data,
      int dataIndex,
      int dataStride);

        /// <summary>
        /// Delegate shape for routines that track up to four channel positions in the source
        /// separately. nmqupe, nmqupf, nmquph, nmqupi, nmqupj and nmqupk match it. Routines that
        /// combine only three channels leave fourthIndex unchanged. All four indices advance by
        /// dataStride at each row end.
        /// </summary>
        public delegate void qnlsiw(
            wcrizn owner,
            int[] pixels,
            int pixelIndex,
            int pixelStride,
            int counter,
            int reserved,
            int width,
            int rows,
            byte[] data,
            int firstIndex,
            int secondIndex,
            int thirdIndex,
            int fourthIndex,
            int dataStride);

        /// <summary>
        /// Predicate shape over a pixel region that is given by a start index, a row stride and a
        /// height. None of the routines in this part has this signature.
        /// </summary>
        public delegate bool qnlsix(
      wcrizn owner,
      int[] pixels,
      int pixelIndex,
      int pixelStride,
      int height);

        /// <summary>
        /// Fills two destination rows per pass, one at pixelIndex and one at nextRowIndex, from one
        /// run of source bytes. Within a group, the byte at offset sqfrgc(9) and the byte at offset
        /// sqfrgc(20) are shared by both pixel writes; only the first byte differs between them.
        /// The owner's nmquod builds each pixel from its three values. When an odd row is left
        /// over, a tail loop fills that last row alone. The incoming counter value is overwritten
        /// before use.
        /// </summary>
        private static void nmqupd(wcrizn owner, int[] pixels, int pixelIndex, int pixelStride, int counter, int reserved, int width, int rows, byte[] data, int dataIndex, int dataSkip)
        {
            int extra = 0, tailExtra = 0;
            // The integer division truncates before the multiplication. The row skip therefore
            // drops any remainder of the divisor and is then rescaled to the per-group step used
            // for dataIndex.
            dataSkip = dataSkip / wcrmye.sqfrgc(9) * wcrmye.sqfrgc(10);
            // The partner row starts width + pixelStride after pixelIndex. That is where the next
            // destination row begins when rows sit width plus pixelStride apart, and it matches
            // the distance each row advance adds below.
            int nextRowIndex = pixelIndex + width + pixelStride;
            // Each pass consumes sqfrgc(9) rows. When fewer remain, control drops to the
            // single-row tail below.
            while (rows >= wcrmye.sqfrgc(9))
            {
                counter = width;
                bool again;
                do
                {
                    // Read once per group, before the state loop. Restarting the do loop through
                    // the again flag re-reads it at the new dataIndex.
                    int second = data[dataIndex + wcrmye.sqfrgc(9)];
                    // Each pass XORs state with a constant and dispatches on the result. The
                    // sequence of cases therefore follows from the starting value and the literal
                    // next-states, not from the order of the case labels. The default case resets
                    // to the starting value.
                    int state = wcrlxp.wygyiu(151);
                    again = false;
                    bool running = true;
                    while (running)
                    {
                        state ^= wcrmye.sqfrgc(2495);
                        switch (state)
                        {
                            case -140:
                                // Writes the current-row pixel from the group's first byte, the
                                // shared second byte and the most recent extra value.
                                owner.nmquod(out pixels[pixelIndex], data[dataIndex], second, extra);
                                state = wcrlxp.wygyiu(150);
                                break;
                            case -139:
                                state = -29;
                                break;
                            case -138:
                                // The row ends only when counter reaches exactly zero after a
                                // decrement. A width that is not a multiple of the decrement never
                                // hits zero here.
                                if ((counter -= wcrmye.sqfrgc(2)) == 0)
                                {
                                    running = false;
                                    break;
                                }
                                state = -22;
                                break;
                            case -137:
                                pixelIndex += wcrmye.sqfrgc(2);
                                state = -19;
                                break;
                            case -136:
                                // Writes the partner-row pixel. It uses the byte right after the
                                // first one but the same second and extra values, so both rows
                                // share those components.
                                owner.nmquod(out pixels[nextRowIndex], data[dataIndex + wcrmye.sqfrgc(2)], second, extra);
                                state = -31;
                                break;
                            case -135:
                                // extra is declared at method scope and starts at zero. Until this
                                // case runs for a group, any pixel write sees the value left by
                                // the previous group.
                                extra = data[dataIndex + wcrmye.sqfrgc(20)];
                                state = -30;
                                break;
                            case -134:
                                dataIndex += wcrmye.sqfrgc(10);
                                state = -32;
                                break;
                            case -133:
                                nextRowIndex += wcrmye.sqfrgc(2);
                                state = -20;
                                break;
                            case -132:
                                // Leaving the state loop with again set repeats the do body. That
                                // re-reads second for the next group, while counter and the
                                // indices keep their advanced values.
                                again = true;
                                running = false;
                                break;
                            default:
                                state = wcrlxp.wygyiu(151);
                                break;
                        }
                    }
                }
                while (again);

                // Moves past the partner row that was just filled, so pixelIndex lands on the
                // first row of the next pair.
                pixelIndex += pixelStride * wcrmye.sqfrgc(9) + width;
                // Applies the row-end advances: dataIndex by the rescaled skip and nextRowIndex by
                // the same row-pair distance as pixelIndex. The loop stops in the case that sets
                // rowDone.
                int rowState = wcrlfq.lhpauk(126);
                bool rowDone = false;
                while (!rowDone)
                {
                    rowState ^= wcrmye.sqfrgc(2491);
                    switch (rowState)
                    {
                        case -141:
                            rowState = -25;
                            break;
                        case -140:
                            dataIndex += dataSkip;
                            rowState = -30;
                            break;
                        case -139:
                            nextRowIndex += pixelStride * wcrmye.sqfrgc(9) + width;
                            rowState = wcrlfq.lhpauk(107);
                            break;
                        case -138:
                            rowDone = true;
                            break;
                        default:
                            rowState = wcrlfq.lhpauk(126);
                            break;
                    }
                }
                // Counts off the pair of rows that was just written.
                rows -= wcrmye.sqfrgc(9);
            }

            // Only one specific leftover count starts the tail. Any other remainder returns
            // without writing more.
            if (rows != wcrmye.sqfrgc(2))
            {
                return;
            }

            counter = width;
            bool more;
            do
            {
                // Tail pass for the final single row. It uses the same grouping as the main loop
                // but writes only at pixelIndex, with its own tailSecond and tailExtra.
                int tailSecond = data[dataIndex + wcrmye.sqfrgc(9)];
                int tailState = wcrmye.sqfrgc(3);
                more = false;
                bool tailRunning = true;
                while (tailRunning)
                {
                    tailState ^= wcrmye.sqfrgc(2507);
                    switch (tailState)
                    {
                        case 156:
                            tailExtra = data[dataIndex + wcrmye.sqfrgc(20)];
                            tailState = 61;
                            break;
                        case 157:
                            dataIndex += wcrmye.sqfrgc(10);
                            tailState = 2;
                            break;
                        case 158:
                            // As in the main loop, the tail row stops only when counter lands
                            // exactly on zero.
                            if ((counter -= wcrmye.sqfrgc(2)) == 0)
                            {
                                tailRunning = false;
                                break;
                            }
                            tailState = 62;
                            break;
                        case 159:
                            tailState = 3;
                            break;
                        case 160:
                            pixelIndex += wcrmye.sqfrgc(2);
                            tailState = wcrmye.sqfrgc(2);
                            break;
                        case 161:
                            // tailExtra also starts at zero and is carried between groups, like
                            // extra in the main loop.
                            owner.nmquod(out pixels[pixelIndex], data[dataIndex], tailSecond, tailExtra);
                            tailState = 60;
                            break;
                        case 162:
                            more = true;
                            tailRunning = false;
                            break;
                        default:
                            tailState = wcrmye.sqfrgc(3);
                            break;
                    }
                }
            }
            while (more);
        }

        /// <summary>
        /// Three-channel byte source. For each destination pixel, nmqunf combines the bytes at
        /// firstIndex, secondIndex and thirdIndex. The columns are walked in blocks of sqfrgc(4)
        /// pixels, and a remainder loop takes the columns left over. After each row, every channel
        /// index moves by dataStride and pixelIndex moves by pixelStride.
        /// </summary>
        private static void nmqupe(wcrizn owner, int[] pixels, int pixelIndex, int pixelStride, int counter, int reserved, int width, int rows, byte[] data, int firstIndex, int secondIndex, int thirdIndex, int fourthIndex, int dataStride)
        {
            while (true)
            {
                // rows is decremented after its old value is captured. The row body runs while
                // that old value is above sqfrgc(3), and the method returns on the first value
                // that is not.
                int left = rows;
                rows = left - wcrmye.sqfrgc(2);
                if (left <= wcrmye.sqfrgc(3))
                {
                    return;
                }

                int column = width;
                // Block loop: column counts down by a full block while at least one block remains.
                // Whatever is left stays in column for the remainder loop.
                for (; column >= wcrmye.sqfrgc(4); column -= wcrmye.sqfrgc(4))
                {
                    // Repeats the per-pixel body once for each pixel in the block.
                    for (int step = wcrmye.sqfrgc(3); step < wcrmye.sqfrgc(4); step += wcrmye.sqfrgc(2))
                    {
                        // Reads the three channel bytes at their current positions before the
                        // state loop below moves each index on.
                        pixels[pixelIndex] = nmqunf(data[firstIndex], data[secondIndex], data[thirdIndex]);
                        // Each case advances one of the three channel indices or pixelIndex. The
                        // XOR chain sets which of them run before the terminating case, so any
                        // edit to a literal next-state changes which increments happen.
                        int state = wcrmye.sqfrgc(10);
                        bool running = true;
                        while (running)
                        {
                            state ^= wcrmye.sqfrgc(2491);
                            switch (state)
                            {
                                case 143:
                                    thirdIndex += wcrmye.sqfrgc(2);
                                    state = 0;
                                    break;
                                case 144:
                                    pixelIndex += wcrmye.sqfrgc(2);
                                    state = 6;
                                    break;
                                case 145:
                                    state = 5;
                                    break;
                                case 146:
                                    firstIndex += wcrmye.sqfrgc(2);
                                    state = 7;
                                    break;
                                case 147:
                                    secondIndex += wcrmye.sqfrgc(2);
                                    state = wcrmye.sqfrgc(105);
                                    break;
                                case 148:
                                    running = false;
                                    break;
                                default:
                                    state = wcrmye.sqfrgc(10);
                                    break;
                            }
                        }
                    }
                }

                // The first and third tests are identical. The upper bound sqfrgc(47) limits the
                // remainder loop to column counts no larger than that value; above it, the
                // leftover columns of the row are not written.
                if (column > wcrmye.sqfrgc(3) && column <= wcrmye.sqfrgc(47) && column > wcrmye.sqfrgc(3))
                {
                    // rest starts at the leftover column count and is decremented once per pixel
                    // until it reaches sqfrgc(3).
                    for (int rest = column; rest > wcrmye.sqfrgc(3); rest -= wcrmye.sqfrgc(2))
                    {
                        pixels[pixelIndex] = nmqunf(data[firstIndex], data[secondIndex], data[thirdIndex]);
                        int state = wcrhxi.nyjgxp(103);
                        bool running = true;
                        while (running)
                        {
                            state ^= wcrmye.sqfrgc(2486);
                            switch (state)
                            {
                                case -146:
                                    running = false;
                                    break;
                                case -151:
                                    firstIndex += wcrmye.sqfrgc(2);
                                    state = wcrjnk.lfyylj(96);
                                    break;
                                case -150:
                                    state = -5;
                                    break;
                                case -149:
                                    pixelIndex += wcrmye.sqfrgc(2);
                                    state = -8;
                                    break;
                                case -148:
                                    secondIndex += wcrmye.sqfrgc(2);
                                    state = -4;
                                    break;
                                case -147:
                                    thirdIndex += wcrmye.sqfrgc(2);
                                    state = -1;
                                    break;
                                default:
                                    state = wcrhxi.nyjgxp(103);
                                    break;
                            }
                        }
                    }
                }

                // firstIndex gets the row stride directly. The state loop adds the same stride to
                // the second and third indices and then adds pixelStride to pixelIndex, which is
                // the step that ends the loop.
                firstIndex += dataStride;
                int advance = wcrmye.sqfrgc(100);
                bool advancing = true;
                while (advancing)
                {
                    advance ^= wcrmye.sqfrgc(2336);
                    switch (advance)
                    {
                        case 152:
                            advance = 23;
                            break;
                        case 153:
                            thirdIndex += dataStride;
                            advance = wcrmye.sqfrgc(40);
                            break;
                        case 154:
                            secondIndex += dataStride;
                            advance = 22;
                            break;
                        case 155:
                            pixelIndex += pixelStride;
                            advancing = false;
                            break;
                        default:
                            advance = wcrmye.sqfrgc(100);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Four-channel byte source. nmqung combines the bytes at all four channel indices into
        /// each pixel. Its block, remainder and row-advance structure is the same as the
        /// three-channel version, except that fourthIndex is also advanced per pixel and per row.
        /// </summary>
        private static void nmqupf(wcrizn owner, int[] pixels, int pixelIndex, int pixelStride, int counter, int reserved, int width, int rows, byte[] data, int firstIndex, int secondIndex, int thirdIndex, int fourthIndex, int dataStride)
        {
            while (true)
            {
                int left = rows;
                rows = left - wcrmye.sqfrgc(2);
                if (left <= wcrmye.sqfrgc(3))
                {
                    return;
                }

                int column = width;
                for (; column >= wcrmye.sqfrgc(4); column -= wcrmye.sqfrgc(4))
                {
                    for (int step = wcrmye.sqfrgc(3); step < wcrmye.sqfrgc(4); step += wcrmye.sqfrgc(2))
                    {
                        // Reads all four channel bytes before the following state loop moves their
                        // indices.
                        pixels[pixelIndex] = nmqung(data[firstIndex], data[secondIndex], data[thirdIndex], data[fourthIndex]);
                        int state = wcrlxp.wygyiu(150);
                        bool running = true;
                        while (running)
                        {
                            state ^= wcrmye.sqfrgc(2503);
                            switch (state)
                            {
                                case -143:
                                    secondIndex += wcrmye.sqfrgc(2);
                                    state = -23;
                                    break;
                                case -142:
                                    fourthIndex += wcrmye.sqfrgc(2);
                                    state = -19;
                                    break;
                                case -141:
                                    thirdIndex += wcrmye.sqfrgc(2);
                                    state = -24;
                                    break;
                                case -140:
                                    pixelIndex += wcrmye.sqfrgc(2);
                                    state = -20;
                                    break;
                                case -139:
                                    state = wcrlxp.wygyiu(151);
                                    break;
                                case -138:
                                    firstIndex += wcrmye.sqfrgc(2);
                                    state = -21;
                                    break;
                                case -137:
                                    running = false;
                                    break;
                                default:
                                    state = wcrlxp.wygyiu(150);
                                    break;
                            }
                        }
                    }
                }

                // The same remainder bound applies as in the three-channel routine. The duplicated
                // lower-bound test has no effect on the result.
                if (column > wcrmye.sqfrgc(3) && column <= wcrmye.sqfrgc(47) && column > wcrmye.sqfrgc(3))
                {
                    for (int rest = column; rest > wcrmye.sqfrgc(3); rest -= wcrmye.sqfrgc(2))
                    {
                        pixels[pixelIndex] = nmqung(data[firstIndex], data[secondIndex], data[thirdIndex], data[fourthIndex]);
                        int state = wcrmye.sqfrgc(2);
                        bool running = true;
                        while (running)
                        {
                            state ^= wcrmye.sqfrgc(2497);
                            switch (state)
                            {
                                case 156:
                                    running = false;
                                    break;
                                case 150:
                                    pixelIndex += wcrmye.sqfrgc(2);
                                    state = wcrmye.sqfrgc(92);
                                    break;
                                case 151:
                                    state = 0;
                                    break;
                                case 152:
                                    thirdIndex += wcrmye.sqfrgc(2);
                                    state = 13;
                                    break;
                                case 153:
                                    firstIndex += wcrmye.sqfrgc(2);
                                    state = 12;
                                    break;
                                case 154:
                                    fourthIndex += wcrmye.sqfrgc(2);
                                    state = 11;
                                    break;
                                case 155:
                                    secondIndex += wcrmye.sqfrgc(2);
                                    state = 15;
                                    break;
                                default:
                                    state = wcrmye.sqfrgc(2);
                                    break;
                            }
                        }
                    }
                }

                // The row advance includes fourthIndex. The loop exits only after pixelIndex has
                // been given pixelStride.
                firstIndex += dataStride;
                int advance = wcrjnk.lfyylj(94);
                bool advancing = true;
                while (advancing)
                {
                    advance ^= wcrmye.sqfrgc(2487);
                    switch (advance)
                    {
                        case -154:
                            fourthIndex += dataStride;
                            advance = -8;
                            break;
                        case -153:
                            thirdIndex += dataStride;
                            advance = wcrhxi.nyjgxp(111);
                            break;
                        case -152:
                            advance = -6;
                            break;
                        case -151:
                            secondIndex += dataStride;
                            advance = -11;
                            break;
                        case -150:
                            pixelIndex += pixelStride;
                            advancing = false;
                            break;
                        default:
                            advance = wcrjnk.lfyylj(94);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Three-channel source of 16-bit samples. wcriyt.adepqu turns data into a short array, and
        /// nmqunj combines three samples per pixel. Unlike the byte routines, the columns are
        /// walked with a plain counter and no block unrolling.
        /// </summary>
        private static void nmquph(wcrizn owner, int[] pixels, int pixelIndex, int pixelStride, int counter, int reserved, int width, int rows, byte[] data, int firstIndex, int secondIndex, int thirdIndex, int fourthIndex, int dataStride)
        {
            // Every sample read below goes through this converted array, not through data.
            short[] samples = wcriyt.adepqu(data, wcrmye.sqfrgc(3), data.Length);
            // Divides each of the three channel indices by sqfrgc(9) before the row loop, so
            // callers pass offsets in data units and they become offsets into samples. dataStride
            // is not divided and is added to the sample indices as given.
            int setup = wcrmye.sqfrgc(47);
            bool preparing = true;
            while (preparing)
            {
                setup ^= wcrmye.sqfrgc(2495);
                switch (setup)
                {
                    case 142:
                        thirdIndex = thirdIndex / wcrmye.sqfrgc(9);
                        setup = 4;
                        break;
                    case 143:
                        secondIndex /= wcrmye.sqfrgc(9);
                        setup = 24;
                        break;
                    case 144:
                        setup = 6;
                        break;
                    case 145:
                        firstIndex /= wcrmye.sqfrgc(9);
                        setup = 25;
                        break;
                    case 146:
                        preparing = false;
                        break;
                    default:
                        setup = wcrmye.sqfrgc(47);
                        break;
                }
            }

            while (true)
            {
                int left = rows;
                rows = left - wcrmye.sqfrgc(2);
                if (left <= wcrmye.sqfrgc(3))
                {
                    return;
                }

                // counter runs from sqfrgc(3) up to width, so the argument value is replaced. A
                // width at or below the start value writes nothing for the row.
                for (counter = wcrmye.sqfrgc(3); counter < width; counter += wcrmye.sqfrgc(2))
                {
                    // Samples are read at the current indices before the state loop moves each
                    // one.
                    pixels[pixelIndex] = nmqunj(samples[firstIndex], samples[secondIndex], samples[thirdIndex]);
                    int state = wcrmye.sqfrgc(20);
                    bool running = true;
                    while (running)
                    {
                        state ^= wcrmye.sqfrgc(2358);
                        switch (state)
                        {
                            case 148:
                                running = false;
                                break;
                            case 143:
                                secondIndex += wcrmye.sqfrgc(2);
                                state = 0;
                                break;
                            case 144:
                                thirdIndex += wcrmye.sqfrgc(2);
                                state = 4;
                                break;
                            case 145:
                                state = 1;
                                break;
                            case 146:
                                firstIndex += wcrmye.sqfrgc(2);
                                state = 31;
                                break;
                            case 147:
                                pixelIndex += wcrmye.sqfrgc(2);
                                state = wcrmye.sqfrgc(9);
                                break;
                            default:
                                state = wcrmye.sqfrgc(20);
                                break;
                        }
                    }
                }

                // The stride is added directly to the sample indices, so it must already be
                // expressed in sample units. The same stride is added to the second and third
                // indices inside the state loop.
                firstIndex += dataStride;
                int advance = wcrmye.sqfrgc(54);
                bool advancing = true;
                while (advancing)
                {
                    advance ^= wcrmye.sqfrgc(2487);
                    switch (advance)
                    {
                        case 156:
                            thirdIndex += dataStride;
                            advance = wcrmye.sqfrgc(51);
                            break;
                        case 157:
                            advance = 15;
                            break;
                        case 158:
                            secondIndex += dataStride;
                            advance = 14;
                            break;
                        case 159:
                            pixelIndex += pixelStride;
                            advancing = false;
                            break;
                        default:
                            advance = wcrmye.sqfrgc(54);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Four-channel counterpart of nmquph. nmqunk combines four 16-bit samples per pixel, and
        /// the preparation loop scales all four channel indices down by sqfrgc(9) before any row is
        /// read.
        /// </summary>
        private static void nmqupi(wcrizn owner, int[] pixels, int pixelIndex, int pixelStride, int counter, int reserved, int width, int rows, byte[] data, int firstIndex, int secondIndex, int thirdIndex, int fourthIndex, int dataStride)
        {
            // Same conversion as the three-sample routine. The scaled-down indices below address
            // this array.
            short[] samples = wcriyt.adepqu(data, wcrmye.sqfrgc(3), data.Length);
            int setup = wcrhxi.nyjgxp(110);
            bool preparing = true;
            while (preparing)
            {
                setup ^= wcrmye.sqfrgc(2501);
                switch (setup)
                {
                    case -149:
                        secondIndex = secondIndex / wcrmye.sqfrgc(9);
                        setup = -11;
                        break;
                    case -148:
                        thirdIndex /= wcrmye.sqfrgc(9);
                        setup = -12;
                        break;
                    case -147:
                        fourthIndex /= wcrmye.sqfrgc(9);
                        setup = -23;
                        break;
                    case -146:
                        firstIndex /= wcrmye.sqfrgc(9);
                        setup = wcrhxi.nyjgxp(112);
                        break;
                    case -145:
                        setup = -10;
                        break;
                    case -144:
                        preparing = false;
                        break;
                    default:
                        setup = wcrhxi.nyjgxp(110);
                        break;
                }
            }

            while (true)
            {
                int left = rows;
                rows = left - wcrmye.sqfrgc(2);
                if (left <= wcrmye.sqfrgc(3))
                {
                    return;
                }

                for (counter = wcrmye.sqfrgc(3); counter < width; counter += wcrmye.sqfrgc(2))
                {
                    // Reads all four samples at their current positions. The state loop then
                    // advances each channel index and pixelIndex.
                    pixels[pixelIndex] = nmqunk(samples[firstIndex], samples[secondIndex], samples[thirdIndex], samples[fourthIndex]);
                    int state = wcrlxp.wygyiu(151);
                    bool running = true;
                    while (running)
                    {
                        state ^= wcrmye.sqfrgc(2503);
                        switch (state)
                        {
                            case -137:
                                running = false;
                                break;
                            case -143:
                                firstIndex += wcrmye.sqfrgc(2);
                                state = wcrlxp.wygyiu(143);
                                break;
                            case -142:
                                thirdIndex += wcrmye.sqfrgc(2);
                                state = -18;
                                break;
                            case -141:
                                secondIndex += wcrmye.sqfrgc(2);
                                state = -24;
                                break;
                            case -140:
                                fourthIndex += wcrmye.sqfrgc(2);
                                state = -19;
                                break;
                            case -139:
                                pixelIndex += wcrmye.sqfrgc(2);
                                state = -21;
                                break;
                            case -138:
                                state = -20;
                                break;
                            default:
                                state = wcrlxp.wygyiu(151);
                                break;
                        }
                    }
                }

                // Row end: firstIndex gets dataStride here and the other three indices get it
                // inside the loop. The exit case adds pixelStride to pixelIndex.
                firstIndex += dataStride;
                int advance = wcrhxi.nyjgxp(110);
                bool advancing = true;
                while (advancing)
                {
                    advance ^= wcrmye.sqfrgc(2487);
                    switch (advance)
                    {
                        case -155:
                            secondIndex += dataStride;
                            advance = wcrhxi.nyjgxp(111);
                            break;
                        case -154:
                            thirdIndex += dataStride;
                            advance = -6;
                            break;
                        case -153:
                            advance = -11;
                            break;
                        case -152:
                            fourthIndex += dataStride;
                            advance = -5;
                            break;
                        case -151:
                            pixelIndex += pixelStride;
                            advancing = false;
                            break;
                        default:
                            advance = wcrhxi.nyjgxp(110);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Four-sample source in which the fourth sample acts as a weight. Each of the first three
        /// converted samples is multiplied by the converted fourth, offset by sqfrgc(123) and
        /// divided by sqfrgc(27). nmqung then packs the three scaled values together with the
        /// weight itself.
        /// </summary>
        private static void nmqupj(wcrizn owner, int[] pixels, int pixelIndex, int pixelStride, int counter, int reserved, int width, int rows, byte[] data, int firstIndex, int secondIndex, int thirdIndex, int fourthIndex, int dataStride)
        {
            // Declared outside both loops. Any scaled value not yet recomputed in a pixel's state
            // pass keeps the previous pixel's value, or zero for the first pixel.
            int scaledFirst = 0, scaledSecond = 0, scaledThird = 0;
            // The indices are divided by sqfrgc(9) in the preparation loop below so that they
            // address this sample array.
            short[] samples = wcriyt.adepqu(data, wcrmye.sqfrgc(3), data.Length);
            int setup = wcrmye.sqfrgc(9);
            bool preparing = true;
            while (preparing)
            {
                setup ^= wcrmye.sqfrgc(2491);
                switch (setup)
                {
                    case 149:
                        fourthIndex = fourthIndex / wcrmye.sqfrgc(9);
                        setup = 14;
                        break;
                    case 150:
                        firstIndex /= wcrmye.sqfrgc(9);
                        setup = 13;
                        break;
                    case 151:
                        setup = 3;
                        break;
                    case 152:
                        thirdIndex /= wcrmye.sqfrgc(9);
                        setup = 1;
                        break;
                    case 153:
                        secondIndex /= wcrmye.sqfrgc(9);
                        setup = 12;
                        break;
                    case 154:
                        preparing = false;
                        break;
                    default:
                        setup = wcrmye.sqfrgc(9);
                        break;
                }
            }

            while (true)
            {
                int left = rows;
                rows = left - wcrmye.sqfrgc(2);
                if (left <= wcrmye.sqfrgc(3))
                {
                    return;
                }

                counter = width;
                while (true)
                {
                    int remaining = counter;
                    // Same post-decrement countdown as the rows. A pixel is processed while the
                    // value before the decrement is above sqfrgc(3).
                    counter = remaining - wcrmye.sqfrgc(2);
                    if (remaining <= wcrmye.sqfrgc(3))
                    {
                        break;
                    }

                    // Computed once per pixel before the state loop. All three scaled channels,
                    // and the packed pixel itself, use this same weight.
                    int weight = nmquni(samples[fourthIndex]);
                    int state = wcrhxi.nyjgxp(100);
                    bool running = true;
                    while (running)
                    {
                        state ^= wcrmye.sqfrgc(2478);
                        switch (state)
                        {
                            case -150:
                                firstIndex += wcrmye.sqfrgc(2);
                                state = -32;
                                break;
                            case -149:
                                // nmquni result times the weight, with the constant added before
                                // the integer division. Because of the division, a product smaller
                                // than the divisor minus that constant gives zero.
                                scaledThird = (nmquni(samples[thirdIndex]) * weight + wcrmye.sqfrgc(123)) / wcrmye.sqfrgc(27);
                                state = -29;
                                break;
                            case -148:
                                secondIndex += wcrmye.sqfrgc(2);
                                state = -3;
                                break;
                            case -147:
                                pixelIndex += wcrmye.sqfrgc(2);
                                state = -26;
                                break;
                            case -146:
                                state = -30;
                                break;
                            case -145:
                                // Packs the three scaled channels, whichever of them have been
                                // recomputed by this point in the pass, plus the unscaled weight.
                                pixels[pixelIndex] = nmqung(scaledFirst, scaledSecond, scaledThird, weight);
                                state = -31;
                                break;
                            case -144:
                                // Same scaling as the other two channels, applied to the sample at
                                // secondIndex.
                                scaledSecond = (nmquni(samples[secondIndex]) * weight + wcrmye.sqfrgc(123)) / wcrmye.sqfrgc(27);
                                state = wcrlfq.lhpauk(120);
                                break;
                            case -143:
                                thirdIndex += wcrmye.sqfrgc(2);
                                state = -1;
                                break;
                            case -142:
                                // Same scaling, applied to the sample at firstIndex.
                                scaledFirst = (nmquni(samples[firstIndex]) * weight + wcrmye.sqfrgc(123)) / wcrmye.sqfrgc(27);
                                state = -4;
                                break;
                            case -141:
                                // Advancing fourthIndex is also the step that ends the pass. Cases
                                // reached after it in the XOR chain do not run for this pixel.
                                fourthIndex += wcrmye.sqfrgc(2);
                                running = false;
                                break;
                            default:
                                state = wcrhxi.nyjgxp(100);
                                break;
                        }
                    }
                }

                // Row end moves all four sample indices by the unscaled dataStride and pixelIndex
                // by pixelStride.
                firstIndex += dataStride;
                int advance = wcrjnk.lfyylj(102);
                bool advancing = true;
                while (advancing)
                {
                    advance ^= wcrmye.sqfrgc(2480);
                    switch (advance)
                    {
                        case -142:
                            secondIndex += dataStride;
                            advance = -7;
                            break;
                        case -141:
                            advance = -2;
                            break;
                        case -140:
                            thirdIndex += dataStride;
                            advance = -8;
                            break;
                        case -139:
                            fourthIndex += dataStride;
                            advance = -5;
                            break;
                        case -138:
                            pixelIndex += pixelStride;
                            advancing = false;
                            break;
                        default:
                            advance = wcrjnk.lfyylj(102);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Three bytes per pixel are passed through the owner's nwkize.nmbstu, which returns three
        /// output components. nmqunf then packs those components. A nested dispatcher steps the
        /// pixel state, and the do loop re-runs the conversion once per pixel until counter reaches
        /// zero.
        /// </summary>
        private static void nmqupk(wcrizn owner, int[] pixels, int pixelIndex, int pixelStride, int counter, int reserved, int width, int rows, byte[] data, int firstIndex, int secondIndex, int thirdIndex, int fourthIndex, int dataStride)
        {
            while (true)
            {
                int left = rows;
                rows = left - wcrmye.sqfrgc(2);
                if (left <= wcrmye.sqfrgc(3))
                {
                    return;
                }

                counter = width;
                bool more;
                do
                {
                    int red, green, blue;
                    // The conversion runs at the top of each do iteration, so it always uses the
                    // channel indices from before this pixel's increments.
                    owner.nwkize.nmbstu(data[firstIndex], data[secondIndex], data[thirdIndex], out red, out green, out blue);
                    int pixelState = wcrmye.sqfrgc(10);
                    // Two-level loop: dispatch decides when to step pixelState, and pixelState
                    // picks the per-pixel action. After each action pixelState is XORed and
                    // dispatch is pointed back at the stepping case.
                    int dispatch = wcrlxp.wygyiu(143);
                    more = false;
                    bool running = true;
                    while (running)
                    {
                        dispatch ^= wcrmye.sqfrgc(2499);
                        switch (dispatch)
                        {
                            // mix stays true only for cases that have a follow-up pixel action.
                            // Cases that end the loop or redirect the dispatcher clear it, so
                            // pixelState is not XORed again on the way out.
                            case -146:
                                bool mix = true;
                                switch (pixelState)
                                {
                                    case 154:
                                        pixelState = wcrmye.sqfrgc(2);
                                        break;
                                    case 155:
                                        secondIndex += wcrmye.sqfrgc(2);
                                        pixelState = 59;
                                        break;
                                    case 156:
                                        firstIndex += wcrmye.sqfrgc(2);
                                        pixelState = 0;
                                        break;
                                    case 157:
                                        pixelIndex += wcrmye.sqfrgc(2);
                                        pixelState = 7;
                                        break;
                                    case 158:
                                        // Decrementing counter to exactly zero ends the row
                                        // without setting more, so the do loop exits.
                                        if ((counter -= wcrmye.sqfrgc(2)) == 0)
                                        {
                                            mix = false;
                                            running = false;
                                            break;
                                        }
                                        pixelState = 58;
                                        break;
                                    case 159:
                                        // Packs the components that nmbstu produced for this
                                        // pixel.
                                        pixels[pixelIndex] = nmqunf(red, green, blue);
                                        pixelState = 6;
                                        break;
                                    case 160:
                                        thirdIndex += wcrmye.sqfrgc(2);
                                        pixelState = 5;
                                        break;
                                    case 161:
                                        // Sets more so that the do loop repeats, which runs the
                                        // conversion for the next source position.
                                        mix = false;
                                        more = true;
                                        running = false;
                                        break;
                                    default:
                                        // An unmatched pixel state sends the dispatcher through
                                        // its own cases, which then reset pixelState to its start.
                                        mix = false;
                                        dispatch = -9;
                                        break;
                                }
                                if (mix)
                                {
                                    pixelState ^= wcrmye.sqfrgc(2505);
                                    dispatch = wcrhxi.nyjgxp(115);
                                }
                                break;
                            case -145:
                                pixelState = wcrmye.sqfrgc(10);
                                dispatch = wcrlxp.wygyiu(143);
                                break;
                            case -144:
                                dispatch = -24;
                                break;
                            case -143:
                                pixelState ^= wcrmye.sqfrgc(2505);
                                dispatch = wcrhxi.nyjgxp(115);
                                break;
                            default:
                                dispatch = wcrhxi.nyjgxp(115);
                                break;
                        }
                    }
                }
                while (more);

                // Row end: the three channel indices move by dataStride and pixelIndex by
                // pixelStride. The loop exits on the pixelIndex case.
                firstIndex += dataStride;
                int advance = wcrmye.sqfrgc(107);
                bool advancing = true;
                while (advancing)
                {
                    advance ^= wcrmye.sqfrgc(2487);
                    switch (advance)
                    {
                        case 142:
                            advance = wcrmye.sqfrgc(106);
                            break;
                        case 143:
                            secondIndex += dataStride;
                            advance = 2;
                            break;
                        case 144:
                            thirdIndex += dataStride;
                            advance = 3;
                            break;
                        case 145:
                            pixelIndex += pixelStride;
                            advancing = false;
                            break;
                        default:
                            advance = wcrmye.sqfrgc(107);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Four interleaved bytes per pixel. Three of them are complemented against sqfrgc(27) and
        /// scaled by the complement of the fourth. The three results index the owner's nwkizb
        /// table, and nmqunf packs the three looked-up bytes. owner.nwkiyr sets the distance
        /// dataIndex moves per pixel, and the incoming dataStride is multiplied by it.
        /// </summary>
        private static void nmqupl(wcrizn owner, int[] pixels, int pixelIndex, int pixelStride, int counter, int reserved, int width, int rows, byte[] data, int dataIndex, int dataStride)
        {
            // Stays null until the preparation loop assigns it from the owner, so that loop has to
            // finish before any pixel is written.
            byte[] table = null;
            // Source bytes per pixel. It is added to dataIndex after each pixel and also scales
            // the row stride.
            int step = owner.nwkiyr;
            int setup = wcrhxi.nyjgxp(108);
            int dispatch = -22;
            bool preparing = true;
            // Nested dispatcher, like the one in nmqupk: the outer state decides when to step the
            // setup state, and the setup cases load the table and scale the stride. It ends in the
            // case that clears preparing.
            while (preparing)
            {
                dispatch ^= wcrmye.sqfrgc(2505);
                switch (dispatch)
                {
                    case -146:
                        setup = wcrhxi.nyjgxp(108);
                        dispatch = -22;
                        break;
                    case -145:
                        dispatch = -12;
                        break;
                    case -144:
                        bool mix = true;
                        switch (setup)
                        {
                            case -140:
                                setup = -17;
                                break;
                            case -139:
                                // After this line dataStride is in data units. For example, a
                                // stride of 3 with a step of 4 skips 12 bytes at each row end.
                                dataStride *= step;
                                setup = -20;
                                break;
                            case -138:
                                // The lookup table comes from the owner. Every value computed
                                // below must be a valid index into it, so negative or out-of-range
                                // results throw.
                                table = owner.nwkizb;
                                setup = -18;
                                break;
                            case -137:
                                mix = false;
                                preparing = false;
                                break;
                            default:
                                mix = false;
                                dispatch = -11;
                                break;
                        }
                        if (mix)
                        {
                            setup ^= wcrmye.sqfrgc(2505);
                            dispatch = wcrlxp.wygyiu(145);
                        }
                        break;
                    case -143:
                        setup ^= wcrmye.sqfrgc(2505);
                        dispatch = wcrlxp.wygyiu(145);
                        break;
                    default:
                        dispatch = wcrlxp.wygyiu(145);
                        break;
                }
            }

            while (true)
            {
                int left = rows;
                rows = left - wcrmye.sqfrgc(2);
                if (left <= wcrmye.sqfrgc(3))
                {
                    return;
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

                    // Complement of the fourth byte against the constant C = sqfrgc(27). When that
                    // byte is 0, inverse equals C; when it equals C, inverse is 0 and all three
                    // results below become 0.
                    short inverse = (short)(wcrmye.sqfrgc(27) - data[dataIndex + wcrmye.sqfrgc(20)]);
                    // Multiplies two complements and divides by the same C. With a fourth byte of
                    // 0 this reduces to C minus the first byte, because C*(C-d)/C = C-d. When both
                    // bytes lie between 0 and C, the result also stays in that range.
                    short first = (short)(inverse * (wcrmye.sqfrgc(27) - data[dataIndex]) / wcrmye.sqfrgc(27));
                    short second = (short)(inverse * (wcrmye.sqfrgc(27) - data[dataIndex + wcrmye.sqfrgc(2)]) / wcrmye.sqfrgc(27));
                    short third = (short)(inverse * (wcrmye.sqfrgc(27) - data[dataIndex + wcrmye.sqfrgc(9)]) / wcrmye.sqfrgc(27));
                    int state = wcrmye.sqfrgc(102);
                    bool running = true;
                    while (running)
                    {
                        state ^= wcrmye.sqfrgc(2501);
                        switch (state)
                        {
                            case 141:
                                state = 20;
                                break;
                            case 142:
                                // Each scaled component passes through the same table before
                                // packing, so the table sets the final value for every possible
                                // input.
                                pixels[pixelIndex] = nmqunf(table[first], table[second], table[third]);
                                state = 22;
                                break;
                            case 143:
                                pixelIndex += wcrmye.sqfrgc(2);
                                state = 9;
                                break;
                            case 144:
                                running = false;
                                break;
                            default:
                                state = wcrmye.sqfrgc(102);
                                break;
                        }
                    }
                    // Advances by the per-pixel byte count outside the state loop, so it happens
                    // exactly once per pixel whatever path the states take.
                    dataIndex += step;
                }

                // dataStride was already multiplied by the step, so this skips the row's padding
                // in bytes. pixelIndex skips the destination padding.
                dataIndex += dataStride;
                pixelIndex += pixelStride;
            }
        }
    }
}
