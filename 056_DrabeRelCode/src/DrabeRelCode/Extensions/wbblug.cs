/*
 * Builds two jagged lookup tables from the setting in ghklcr, then expands byte rows from a buffer
 * into an int raster by looking each byte up in one of those tables. ikqhld fills ghklde, which
 * ikqhlg, ikqhlh, ikqhli and ikqhlj read, and ikqhle fills ghkldd, which ikqhlk, ikqhll and ikqhlm
 * read. A table must therefore be built before the row routines that read it run, or `map` is
 * null. Every row routine writes one raster row per pass and then adds a caller-supplied skew to
 * both offsets, so padding between rows comes from the caller. ikqhlc separately shifts three
 * ushort arrays in place, and ikqhlf routes three values through ghkldf and then ikqhkh.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class wbblug
    {
        /// <summary>
        /// Controls the row length of both tables (ivdtqr(4) divided by it), which switch case
        /// fills them, and the top index that ikqhlc starts from.
        /// </summary>
        private short ghklcr;
        /// <summary>
        /// Buffer stride between pixels in ikqhlg, ikqhlk and ikqhll; ikqhlm uses it both as a
        /// sample step and, scaled, as a byte step.
        /// </summary>
        private short ghklcs;
        /// <summary>
        /// These three arrays are shifted together by ikqhlc, so they should stay at least as long
        /// as the start index it computes.
        /// </summary>
        private ushort[] ghklcw;
        private ushort[] ghklcx;
        private ushort[] ghklcy;
        /// <summary>
        /// Table filled by ikqhle and indexed by a buffer byte or masked sample in ikqhlk, ikqhll
        /// and ikqhlm.
        /// </summary>
        private int[][] ghkldd;
        /// <summary>
        /// Table filled by ikqhld and indexed by a buffer byte in ikqhlg, ikqhlh, ikqhli and
        /// ikqhlj.
        /// </summary>
        private int[][] ghklde;
        /// <summary>
        /// Used only by ikqhlf, as the first stage that turns three inputs into three outputs.
        /// </summary>
        private wbbluh ghkldf;
        private void ikqhlc()
        {
            // The start index grows with ghklcr, but only the bits of ghklcr kept by the
            // ivdtqr(100) mask count. The loop then walks down to ivdtqr(3), shifting the same
            // entry of all three arrays by the same amount.
            int index = (wbbqdx.ivdtqr(2) << (ghklcr & wbbqdx.ivdtqr(100))) - wbbqdx.ivdtqr(2);
            while (index >= wbbqdx.ivdtqr(3))
            {
                ghklcw[index] = (ushort)(ghklcw[index] >> wbbqdx.ivdtqr(4));
                ghklcx[index] = (ushort)(ghklcx[index] >> wbbqdx.ivdtqr(4));
                ghklcy[index] = (ushort)(ghklcy[index] >> wbbqdx.ivdtqr(4));
                index -= wbbqdx.ivdtqr(2);
            }
        }
        private bool ikqhld()
        {
            // Integer division throws DivideByZeroException when ghklcr is zero, and the result
            // can be zero, leaving every row empty. Unlike ikqhle, no fallback length is applied
            // here.
            int j = (wbbqdx.ivdtqr(4) / ghklcr);
            ghklde = new int[wbbqdx.ivdtqr(17)][];
            // Rows are allocated with the same start, bound and step that the fill loop below
            // uses, so each row the loop visits exists.
            for (int i = wbbqdx.ivdtqr(3); i < wbbqdx.ivdtqr(17); i += wbbqdx.ivdtqr(2))
            {
                ghklde[i] = new int[j];
            }
            var k = wbbqdx.ivdtqr(3);
            while (k < wbbqdx.ivdtqr(17))
            {
                // The position restarts for every row and is passed by ref, so each ikqhkn call in
                // a row can hand its position on to the next call.
                var l = wbbqdx.ivdtqr(3);
                // Each case splits the row index k into bit fields by shifts and masks and passes
                // them in order to ikqhkn. Case 2 passes nothing and leaves the row as allocated.
                // The default case acts only when ghklcr equals ivdtqr(4).
                switch (ghklcr - wbbqdx.ivdtqr(2))
                {
                    case 0:
                        ikqhkn((k >> wbbqdx.ivdtqr(50)), k, ref l);
                        ikqhkn((k >> wbbqdx.ivdtqr(77)) & wbbqdx.ivdtqr(2), k, ref l);
                        ikqhkn((k >> wbbqdx.ivdtqr(29)) & wbbqdx.ivdtqr(2), k, ref l);
                        ikqhkn((k >> wbbqdx.ivdtqr(10)) & wbbqdx.ivdtqr(2), k, ref l);
                        ikqhkn((k >> wbbqdx.ivdtqr(20)) & wbbqdx.ivdtqr(2), k, ref l);
                        ikqhkn((k >> wbbqdx.ivdtqr(9)) & wbbqdx.ivdtqr(2), k, ref l);
                        ikqhkn((k >> wbbqdx.ivdtqr(2)) & wbbqdx.ivdtqr(2), k, ref l);
                        ikqhkn(k & wbbqdx.ivdtqr(2), k, ref l);
                        break;
                    case 1:
                        ikqhkn((k >> wbbqdx.ivdtqr(77)), k, ref l);
                        ikqhkn((k >> wbbqdx.ivdtqr(10)) & wbbqdx.ivdtqr(20), k, ref l);
                        ikqhkn((k >> wbbqdx.ivdtqr(9)) & wbbqdx.ivdtqr(20), k, ref l);
                        ikqhkn(k & wbbqdx.ivdtqr(20), k, ref l);
                        break;
                    case 2:
                        break;
                    case 3:
                        ikqhkn((k >> wbbqdx.ivdtqr(10)), k, ref l);
                        ikqhkn(k & wbbqdx.ivdtqr(85), k, ref l);
                        break;
                    default:
                        if (ghklcr == wbbqdx.ivdtqr(4))
                        {
                            ikqhkn(k, k, ref l);
                        }
                        break;
                }
                k += wbbqdx.ivdtqr(2);
            }
            // The result depends only on ivdtqr(2), not on whether any row was filled.
            return wbbqdx.ivdtqr(2) != 0;
        }
        private bool ikqhle()
        {
            // If the division gives zero, the row length falls back to ivdtqr(2), so rows are
            // never empty in this table, unlike ghklde. A zero ghklcr still throws here.
            int j = (wbbqdx.ivdtqr(4) / ghklcr);
            if (j == 0)
            {
                j = wbbqdx.ivdtqr(2);
            }
            ghkldd = new int[wbbqdx.ivdtqr(17)][];
            for (int h = wbbqdx.ivdtqr(3); h < wbbqdx.ivdtqr(17); h += wbbqdx.ivdtqr(2))
            {
                ghkldd[h] = new int[j];
            }
            var i = wbbqdx.ivdtqr(3);
            while (i < wbbqdx.ivdtqr(17))
            {
                var k = wbbqdx.ivdtqr(3);
                // Same field split as ikqhld but filled through ikqhko. The default case also
                // accepts ghklcr equal to ivdtqr(78), so this table gets rows in one more case
                // than ghklde.
                switch (ghklcr - wbbqdx.ivdtqr(2))
                {
                    case 0:
                        ikqhko((i >> wbbqdx.ivdtqr(50)), i, ref k);
                        ikqhko((i >> wbbqdx.ivdtqr(77)) & wbbqdx.ivdtqr(2), i, ref k);
                        ikqhko((i >> wbbqdx.ivdtqr(29)) & wbbqdx.ivdtqr(2), i, ref k);
                        ikqhko((i >> wbbqdx.ivdtqr(10)) & wbbqdx.ivdtqr(2), i, ref k);
                        ikqhko((i >> wbbqdx.ivdtqr(20)) & wbbqdx.ivdtqr(2), i, ref k);
                        ikqhko((i >> wbbqdx.ivdtqr(9)) & wbbqdx.ivdtqr(2), i, ref k);
                        ikqhko((i >> wbbqdx.ivdtqr(2)) & wbbqdx.ivdtqr(2), i, ref k);
                        ikqhko(i & wbbqdx.ivdtqr(2), i, ref k);
                        break;
                    case 1:
                        ikqhko((i >> wbbqdx.ivdtqr(77)), i, ref k);
                        ikqhko((i >> wbbqdx.ivdtqr(10)) & wbbqdx.ivdtqr(20), i, ref k);
                        ikqhko((i >> wbbqdx.ivdtqr(9)) & wbbqdx.ivdtqr(20), i, ref k);
                        ikqhko(i & wbbqdx.ivdtqr(20), i, ref k);
                        break;
                    case 2:
                        break;
                    case 3:
                        ikqhko((i >> wbbqdx.ivdtqr(10)), i, ref k);
                        ikqhko(i & wbbqdx.ivdtqr(85), i, ref k);
                        break;
                    default:
                        if (ghklcr == wbbqdx.ivdtqr(4) || ghklcr == wbbqdx.ivdtqr(78))
                        {
                            ikqhko(i, i, ref k);
                        }
                        break;
                }
                i += wbbqdx.ivdtqr(2);
            }
            return wbbqdx.ivdtqr(2) != 0;
        }
        private void ikqhlf(out int result, int first, int second, int third)
        {
            // The three outputs of smaxef are fed straight into ikqhkh, and its single value
            // becomes result.
            ghkldf.smaxef(first, second, third, out var firstOut, out var secondOut, out var thirdOut);
            result = ikqhkh(firstOut, secondOut, thirdOut);
        }
        private static void ikqhlg(wbblug image, int[] raster, int rasterOffset, int rasterSkew, int x, int y, int width, int height, byte[] buffer, int bufferOffset, int bufferSkew)
        {
            int[][] map = image.ghklde;
            int samplesPerPixel = image.ghklcs;
            // height is counted down in place. The x argument is overwritten as the column
            // counter, so the values passed for it do not change the output.
            for (; height > wbbqdx.ivdtqr(3); height -= wbbqdx.ivdtqr(2))
            {
                for (x = width; x > wbbqdx.ivdtqr(3); x -= wbbqdx.ivdtqr(2))
                {
                    // Each buffer byte selects a table row, and only entry ivdtqr(3) of that row
                    // goes to the raster. The buffer then moves by ghklcs, so other samples of the
                    // same pixel are skipped.
                    raster[rasterOffset] = map[buffer[bufferOffset]][wbbqdx.ivdtqr(3)];
                    rasterOffset += wbbqdx.ivdtqr(2);
                    bufferOffset += samplesPerPixel;
                }
                rasterOffset += rasterSkew;
                bufferOffset += bufferSkew;
            }
        }
        private static void ikqhlh(wbblug image, int[] raster, int rasterOffset, int rasterSkew, int x, int y, int width, int height, byte[] buffer, int bufferOffset, int bufferSkew)
        {
            int[][] map = image.ghklde;
            // The incoming skew is divided by the group size, so the caller gives it in pixel
            // units and it is turned into a byte count here.
            bufferSkew /= wbbqdx.ivdtqr(9);
            for (; height > wbbqdx.ivdtqr(3); height -= wbbqdx.ivdtqr(2))
            {
                int[] entry;
                int remaining = width;
                // Each byte unpacks into ivdtqr(9) consecutive raster values taken from the first
                // entries of its table row. A row of width w consumes w / ivdtqr(9) whole bytes
                // plus one more byte if anything is left over.
                for (; remaining >= wbbqdx.ivdtqr(9); remaining -= wbbqdx.ivdtqr(9))
                {
                    entry = map[buffer[bufferOffset]];
                    bufferOffset += wbbqdx.ivdtqr(2);
                    for (int i = wbbqdx.ivdtqr(3); i < wbbqdx.ivdtqr(9); i += wbbqdx.ivdtqr(2))
                    {
                        raster[rasterOffset] = entry[i];
                        rasterOffset += wbbqdx.ivdtqr(2);
                    }
                }
                // Any leftover consumes one more byte but writes only that byte's first entry, so
                // the raster advances by one position, not by the number left over.
                if (remaining != 0)
                {
                    entry = map[buffer[bufferOffset]];
                    bufferOffset += wbbqdx.ivdtqr(2);
                    raster[rasterOffset] = entry[wbbqdx.ivdtqr(3)];
                    rasterOffset += wbbqdx.ivdtqr(2);
                }
                rasterOffset += rasterSkew;
                bufferOffset += bufferSkew;
            }
        }
        private static void ikqhli(wbblug image, int[] raster, int rasterOffset, int rasterSkew, int x, int y, int width, int height, byte[] buffer, int bufferOffset, int bufferSkew)
        {
            int[][] map = image.ghklde;
            // Same scheme as ikqhlh with a group size of ivdtqr(10), and the skew is again turned
            // from pixels into bytes by that divisor.
            bufferSkew /= wbbqdx.ivdtqr(10);
            for (; height > wbbqdx.ivdtqr(3); height -= wbbqdx.ivdtqr(2))
            {
                int[] entry;
                int remaining = width;
                for (; remaining >= wbbqdx.ivdtqr(10); remaining -= wbbqdx.ivdtqr(10))
                {
                    entry = map[buffer[bufferOffset]];
                    bufferOffset += wbbqdx.ivdtqr(2);
                    for (int i = wbbqdx.ivdtqr(3); i < wbbqdx.ivdtqr(10); i += wbbqdx.ivdtqr(2))
                    {
                        raster[rasterOffset] = entry[i];
                        rasterOffset += wbbqdx.ivdtqr(2);
                    }
                }
                // A leftover always consumes one byte. Entries are copied only while the leftover
                // is at most ivdtqr(20); otherwise the byte is read and nothing is written.
                if (remaining > wbbqdx.ivdtqr(3))
                {
                    entry = map[buffer[bufferOffset]];
                    bufferOffset += wbbqdx.ivdtqr(2);
                    if (remaining <= wbbqdx.ivdtqr(20))
                    {
                        // The copy count equals the leftover, so for a leftover r the raster
                        // receives entries ivdtqr(3) up to r - 1 of the chosen row.
                        for (int i = wbbqdx.ivdtqr(3); i < remaining; i += wbbqdx.ivdtqr(2))
                        {
                            raster[rasterOffset] = entry[i];
                            rasterOffset += wbbqdx.ivdtqr(2);
                        }
                    }
                }
                rasterOffset += rasterSkew;
                bufferOffset += bufferSkew;
            }
        }
        private static void ikqhlj(wbblug image, int[] raster, int rasterOffset, int rasterSkew, int x, int y, int width, int height, byte[] buffer, int bufferOffset, int bufferSkew)
        {
            int[][] map = image.ghklde;
            // Same scheme again with group size ivdtqr(4). Here the partial copy is bounded by
            // ivdtqr(50) instead of ivdtqr(20).
            bufferSkew /= wbbqdx.ivdtqr(4);
            for (; height > wbbqdx.ivdtqr(3); height -= wbbqdx.ivdtqr(2))
            {
                int[] entry;
                int remaining = width;
                for (; remaining >= wbbqdx.ivdtqr(4); remaining -= wbbqdx.ivdtqr(4))
                {
                    entry = map[buffer[bufferOffset]];
                    bufferOffset += wbbqdx.ivdtqr(2);
                    for (int i = wbbqdx.ivdtqr(3); i < wbbqdx.ivdtqr(4); i += wbbqdx.ivdtqr(2))
                    {
                        raster[rasterOffset] = entry[i];
                        rasterOffset += wbbqdx.ivdtqr(2);
                    }
                }
                // As in ikqhli, the byte is consumed whenever anything is left, even when the
                // bound check below skips the copy.
                if (remaining > wbbqdx.ivdtqr(3))
                {
                    entry = map[buffer[bufferOffset]];
                    bufferOffset += wbbqdx.ivdtqr(2);
                    if (remaining <= wbbqdx.ivdtqr(50))
                    {
                        for (int i = wbbqdx.ivdtqr(3); i < remaining; i += wbbqdx.ivdtqr(2))
                        {
                            raster[rasterOffset] = entry[i];
                            rasterOffset += wbbqdx.ivdtqr(2);
                        }
                    }
                }
                rasterOffset += rasterSkew;
                bufferOffset += bufferSkew;
            }
        }
        private static void ikqhlk(wbblug image, int[] raster, int rasterOffset, int rasterSkew, int x, int y, int width, int height, byte[] buffer, int bufferOffset, int bufferSkew)
        {
            short samplesPerPixel = image.ghklcs;
            // Same per-pixel walk as ikqhlg but reads ghkldd, so it depends on ikqhle having run.
            int[][] map = image.ghkldd;
            for (; height > wbbqdx.ivdtqr(3); height -= wbbqdx.ivdtqr(2))
            {
                for (x = width; x > wbbqdx.ivdtqr(3); x -= wbbqdx.ivdtqr(2))
                {
                    raster[rasterOffset] = map[buffer[bufferOffset]][wbbqdx.ivdtqr(3)];
                    rasterOffset += wbbqdx.ivdtqr(2);
                    bufferOffset += samplesPerPixel;
                }
                rasterOffset += rasterSkew;
                bufferOffset += bufferSkew;
            }
        }
        private static void ikqhll(wbblug image, int[] raster, int rasterOffset, int rasterSkew, int x, int y, int width, int height, byte[] buffer, int bufferOffset, int bufferSkew)
        {
            short samplesPerPixel = image.ghklcs;
            int[][] map = image.ghkldd;
            for (; height > wbbqdx.ivdtqr(3); height -= wbbqdx.ivdtqr(2))
            {
                for (x = width; x > wbbqdx.ivdtqr(3); x -= wbbqdx.ivdtqr(2))
                {
                    // The table value for the first sample is combined by ikqhkj with the masked
                    // following byte, so each pixel needs at least two samples in the buffer or
                    // the read runs past its end.
                    raster[rasterOffset] = ikqhkj(map[buffer[bufferOffset]][wbbqdx.ivdtqr(3)], buffer[bufferOffset + wbbqdx.ivdtqr(2)] & wbbqdx.ivdtqr(27));
                    rasterOffset += wbbqdx.ivdtqr(2);
                    bufferOffset += samplesPerPixel;
                }
                rasterOffset += rasterSkew;
                bufferOffset += bufferSkew;
            }
        }
        private static void ikqhlm(wbblug image, int[] raster, int rasterOffset, int rasterSkew, int x, int y, int width, int height, byte[] buffer, int bufferOffset, int bufferSkew)
        {
            int index = 0;
            short samplesPerPixel = image.ghklcs;
            int[][] map = image.ghkldd;
            for (; height > wbbqdx.ivdtqr(3); height -= wbbqdx.ivdtqr(2))
            {
                // Each row converts the whole rest of the buffer from the current offset into
                // shorts, so the sample index restarts at ivdtqr(3) per row.
                short[] samples = wbbltm.aakmmr(buffer, bufferOffset, buffer.Length - bufferOffset);
                index = wbbqdx.ivdtqr(3);
                for (x = width; x > wbbqdx.ivdtqr(3); x -= wbbqdx.ivdtqr(2))
                {
                    // The short sample is masked with ivdtqr(247) and shifted right by ivdtqr(4)
                    // before it selects a table row, so only the bits kept by the mask choose the
                    // row.
                    raster[rasterOffset] = map[(samples[index] & wbbqdx.ivdtqr(247)) >> wbbqdx.ivdtqr(4)][wbbqdx.ivdtqr(3)];
                    rasterOffset += wbbqdx.ivdtqr(2);
                    // The byte offset grows by ivdtqr(9) times ghklcs while the short index grows
                    // by ghklcs. Keeping the two in step makes the next row's conversion start
                    // where this row's samples ended.
                    bufferOffset += wbbqdx.ivdtqr(9) * samplesPerPixel;
                    index += samplesPerPixel;
                }
                rasterOffset += rasterSkew;
                bufferOffset += bufferSkew;
            }
        }
    }
}
