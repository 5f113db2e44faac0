/*
 * Decodes one image row as a barcode whose bars differ by whether they reach above or below a
 * central band. xbeaon finds a run of evenly spaced bars in the row. It then steps up and down
 * through the image held in qbeeug to the nearest rows where that run is no longer complete.
 * Sampling those rows sorts each bar into one of four kinds, which DecodeBars maps to codewords
 * through the lookup tables and then folds into a digit string. wbiepm must store the image before
 * any row is decoded, and yulbag clears it again.
 */
using System.Collections.Generic;
using System.Numerics;
using System.Text;
using ZXing;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class shyhfp : shyhgm
    {
        private const int qbeesx = 65;
        private static readonly int[] qbeesy;
        private static readonly int[] qbeesz;
        private static readonly int[] qbeeta;
        private static readonly int[] qbeetb;
        private static readonly int[] qbeetc;
        private static readonly int[] qbeetd;
        private static readonly int[] qbeete;
        private static readonly int[] qbeetf;
        private static readonly int[] qbeetg;
        private static readonly int[] qbeeth;
        /// <summary>
        /// For each character, the bar positions that feed its bits; TryReadCodewords receives it
        /// as barPositions.
        /// </summary>
        private static readonly int[][] qbeeti;
        private static readonly char[] qbeetj;
        private static readonly char[] qbeetk;
        private static readonly char[] qbeetl;
        private static readonly char[] qbeetm;
        private static readonly char[] qbeetn;
        private static readonly char[] qbeeto;
        private static readonly char[] qbeetp;
        private static readonly char[] qbeetq;
        private static readonly char[] qbeetr;
        private static readonly char[] qbeets;
        /// <summary>
        /// Parallel to qbeeti: the bar kind expected at each of those positions, passed as
        /// barTypes.
        /// </summary>
        private static readonly char[][] qbeett;
        private const int qbeetu = 0;
        private const int qbeetv = 1;
        private const int qbeetw = 2;
        private const int qbeetx = 3;
        private const int qbeety = 4;
        private const int qbeetz = 5;
        private const int qbeeua = 6;
        private const int qbeeub = 7;
        private const int qbeeuc = 8;
        private const int qbeeud = 9;
        /// <summary>
        /// Maps a character value to its codeword; consulted before qbeeuf.
        /// </summary>
        private static readonly IDictionary<int, int> qbeeue;
        /// <summary>
        /// Second character-to-codeword map; codewords found here are shifted by a fixed offset so
        /// they stay distinct from those in qbeeue.
        /// </summary>
        private static readonly IDictionary<int, int> qbeeuf;
        /// <summary>
        /// Image of the current decode; xbeaon reads neighbouring rows from it and returns null
        /// while it is unset.
        /// </summary>
        private shyhcd qbeeug;
        /// <summary>
        /// Stores the image before delegating, so row decoding triggered by the base call can reach
        /// rows above and below.
        /// </summary>
        protected override shyhcs wbiepm(shyhcd image, IDictionary<DecodeHintType, object> hints)
        {
            qbeeug = image;
            return base.wbiepm(image, hints);
        }
        /// <summary>
        /// Drops the image reference after the base reset, so a later row decode without wbiepm
        /// fails instead of reading a stale image.
        /// </summary>
        public override void yulbag()
        {
            base.yulbag();
            qbeeug = null;
        }
        /// <summary>
        /// Turns the bar-kind string into one bit string per character, converts each to a value
        /// with wbiepe and maps it to a codeword. It returns false at the first value that neither
        /// table knows, and codewords is then only partly filled.
        /// </summary>
        private bool TryReadCodewords(out int[] codewords, string bars, IDictionary<int, int> primaryTable, IDictionary<int, int> secondaryTable, int[][] barPositions, char[][] barTypes)
        {
            StringBuilder[] characters = new StringBuilder[shyhmb.dpdmfl(15)];
            for (int c = shyhmb.dpdmfl(3); c < shyhmb.dpdmfl(15); c += shyhmb.dpdmfl(2))
            {
                characters[c] = new StringBuilder(shyhme.dpdmfv("", 60325));
            }
            // The tables store shifted positions, so each bar index is offset before it is
            // compared. One bar kind matches any expected kind at its position, while the other
            // two must match exactly.
            for (int d = shyhmb.dpdmfl(3); d < shyhmb.dpdmfl(155); d += shyhmb.dpdmfl(2))
            {
                if (bars[d] == shyhmb.dpdmfl(182) || bars[d] == shyhmb.dpdmfl(155) || bars[d] == shyhmb.dpdmfl(179))
                {
                    int position = d + shyhmb.dpdmfl(2);
                    for (int f = shyhmb.dpdmfl(3); f < shyhmb.dpdmfl(15); f += shyhmb.dpdmfl(2))
                    {
                        for (int g = shyhmb.dpdmfl(3); g < shyhmb.dpdmfl(52); g += shyhmb.dpdmfl(2))
                        {
                            if (barPositions[f][g] == position && (barTypes[f][g] == bars[d] || bars[d] == shyhmb.dpdmfl(179)))
                            {
                                // Bits are written mirrored: a higher table column sets an earlier
                                // character in the string.
                                characters[f][shyhmb.dpdmfl(55) - g] = (char)shyhmb.dpdmfl(153);
                            }
                        }
                    }
                }
            }
            ushort[] values = new ushort[shyhmb.dpdmfl(15)];
            for (int h = shyhmb.dpdmfl(3); h < shyhmb.dpdmfl(15); h += shyhmb.dpdmfl(2))
            {
                values[h] = wbiepe(characters[h].ToString());
            }
            for (int i = shyhmb.dpdmfl(3); i < values.Length; i += shyhmb.dpdmfl(2))
            {
                if (!primaryTable.ContainsKey(values[i]))
                {
                    if (!secondaryTable.ContainsKey(values[i]))
                    {
                        // When a value is in neither table, the whole string is replaced by
                        // wbiepf's rewrite of it and re-evaluated once. If it still misses, the
                        // lookup loop below rejects it.
                        characters[i].Replace(characters[i].ToString(), wbiepf(characters[i].ToString()));
                        values[i] = wbiepe(characters[i].ToString());
                    }
                }
            }
            codewords = new int[shyhmb.dpdmfl(15)];
            for (int j = shyhmb.dpdmfl(3); j < shyhmb.dpdmfl(15); j += shyhmb.dpdmfl(2))
            {
                if (primaryTable.ContainsKey(values[j]))
                {
                    codewords[j] = primaryTable[values[j]];
                }
                else if (secondaryTable.ContainsKey(values[j]))
                {
                    // The offset keeps secondary codewords apart from primary ones; DecodeBars
                    // later removes it from the leading codeword only.
                    codewords[j] = secondaryTable[values[j]] + shyhmb.dpdmfl(4001);
                }
                else
                {
                    return shyhmb.dpdmfl(3) != 0;
                }
            }
            return shyhmb.dpdmfl(2) != 0;
        }
        /// <summary>
        /// Builds the decoded text from the bar-kind pattern, or returns null if neither reading
        /// direction gives a full set of codewords.
        /// </summary>
        private string DecodeBars(string bars)
        {
            int[] codewords;
            if (!TryReadCodewords(out codewords, bars, qbeeue, qbeeuf, qbeeti, qbeett))
            {
                // Second attempt: reads the pattern from its last bar to its first, exchanging two
                // bar kinds and keeping the rest. This lets a symbol scanned in the opposite
                // orientation match the same tables.
                StringBuilder reversed = new StringBuilder(bars.Length);
                for (int g = bars.Length - shyhmb.dpdmfl(2); g >= shyhmb.dpdmfl(3); g -= shyhmb.dpdmfl(2))
                {
                    if (bars[g] == shyhmb.dpdmfl(155))
                    {
                        reversed.Append((char)shyhmb.dpdmfl(182));
                    }
                    else if (bars[g] == shyhmb.dpdmfl(182))
                    {
                        reversed.Append((char)shyhmb.dpdmfl(155));
                    }
                    else
                    {
                        reversed.Append(bars[g]);
                    }
                }
                if (!TryReadCodewords(out codewords, reversed.ToString(), qbeeue, qbeeuf, qbeeti, qbeett))
                {
                    return null;
                }
            }
            // A leading codeword above the threshold carries an added offset, which is subtracted
            // before combining.
            if (codewords[shyhmb.dpdmfl(3)] > shyhmb.dpdmfl(4002))
            {
                codewords[shyhmb.dpdmfl(3)] -= shyhmb.dpdmfl(4003);
            }
            codewords[shyhmb.dpdmfl(72)] /= shyhmb.dpdmfl(9);
            // Combines the codewords into one BigInteger in mixed radix. The leading codeword is
            // most significant, each middle codeword follows with one shared multiplier, and the
            // last codeword uses its own multiplier. BigInteger is needed because the product
            // overflows long.
            BigInteger value = codewords[shyhmb.dpdmfl(3)];
            for (int h = shyhmb.dpdmfl(2); h <= shyhmb.dpdmfl(4); h += shyhmb.dpdmfl(2))
            {
                value = value * shyhmb.dpdmfl(4004) + codewords[h];
            }
            value = value * shyhmb.dpdmfl(4005) + codewords[shyhmb.dpdmfl(72)];
            int[] digits = new int[shyhmb.dpdmfl(41)];
            // Peels digits from the least significant end: a run of digits in one base fills the
            // array from the back, then one digit in a second base, then one more in the first
            // base.
            for (int i = shyhmb.dpdmfl(154); i >= shyhmb.dpdmfl(9); i -= shyhmb.dpdmfl(2))
            {
                digits[i] = (int)(value % shyhmb.dpdmfl(15));
                value /= shyhmb.dpdmfl(15);
            }
            digits[shyhmb.dpdmfl(2)] = (int)(value % shyhmb.dpdmfl(29));
            value /= shyhmb.dpdmfl(29);
            digits[shyhmb.dpdmfl(3)] = (int)(value % shyhmb.dpdmfl(15));
            value /= shyhmb.dpdmfl(15);
            // Whatever the digit extraction leaves in value selects the optional trailing number.
            // Each band subtracts its offsets and left-pads to its own fixed width. A value at or
            // below the lowest threshold appends nothing.
            string result = "";
            for (int k = shyhmb.dpdmfl(3); k < digits.Length; k += shyhmb.dpdmfl(2))
            {
                result += digits[k].ToString();
            }
            ulong routing;
            if (value > shyhmb.dpdmfl(2566))
            {
                routing = (ulong)(value - shyhmb.dpdmfl(2566) - shyhmb.dpdmfl(2835) - shyhmb.dpdmfl(2));
                result += routing.ToString().PadLeft(shyhmb.dpdmfl(56), (char)shyhmb.dpdmfl(34));
            }
            else if (value > shyhmb.dpdmfl(2835))
            {
                routing = (ulong)(value - shyhmb.dpdmfl(2835) - shyhmb.dpdmfl(2));
                result += routing.ToString().PadLeft(shyhmb.dpdmfl(72), (char)shyhmb.dpdmfl(34));
            }
            else if (value > shyhmb.dpdmfl(3))
            {
                routing = (ulong)(value - shyhmb.dpdmfl(2));
                result += routing.ToString().PadLeft(shyhmb.dpdmfl(29), (char)shyhmb.dpdmfl(34));
            }
            return result;
        }
        /// <summary>
        /// Walks columns start..end of the row. The first column of each dark run adds an entry to
        /// bars, together with samples from the upper and lower rows at that column. The first
        /// light column after a run adds a second entry with that column's samples. Further columns
        /// of the same run add nothing, so the lists stay parallel.
        /// </summary>
        private void CollectBarTypes(shyhix row, shyhix upperRow, shyhix lowerRow, ref List<int> bars, ref List<int> ascenders, ref List<int> descenders, int start, int end)
        {
            bool inBar = shyhmb.dpdmfl(3) != 0;
            for (int x = start; x <= end; x += shyhmb.dpdmfl(2))
            {
                if (row[x])
                {
                    if (inBar)
                    {
                        continue;
                    }
                    inBar = shyhmb.dpdmfl(2) != 0;
                    bars.Add(shyhmb.dpdmfl(2));
                    ascenders.Add(upperRow[x] ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3));
                    descenders.Add(lowerRow[x] ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3));
                }
                else
                {
                    if (inBar)
                    {
                        bars.Add(shyhmb.dpdmfl(3));
                        ascenders.Add(upperRow[x] ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3));
                        descenders.Add(lowerRow[x] ? shyhmb.dpdmfl(2) : shyhmb.dpdmfl(3));
                    }
                    inBar = shyhmb.dpdmfl(3) != 0;
                }
            }
        }
        /// <summary>
        /// Scans from the row's first set bit for a run of bars with one shared width and one
        /// shared gap width. It returns how many bars that run holds and, through ref, where it
        /// starts, where it ends and the bar width.
        /// </summary>
        private int FindBars(shyhix row, ref int start, ref int end, ref int barWidth)
        {
            int width = row.etuavj;
            int first = row.rrrgpt(shyhmb.dpdmfl(3));
            start = first;
            int barStart = start;
            int barCount = shyhmb.dpdmfl(3);
            bool inBar = shyhmb.dpdmfl(3) != 0;
            int currentBarWidth = shyhmb.dpdmfl(3);
            int expectedBarWidth = shyhmb.dpdmfl(3);
            bool inGap = shyhmb.dpdmfl(3) != 0;
            int currentGapWidth = shyhmb.dpdmfl(3);
            int expectedGapWidth = shyhmb.dpdmfl(3);
            for (int x = first; x < width; x += shyhmb.dpdmfl(2))
            {
                if (row[x])
                {
                    inGap = shyhmb.dpdmfl(3) != 0;
                    if (!inBar)
                    {
                        // Early in a run the gap width is learned rather than checked; later, a
                        // different gap restarts the count at the bar that just began.
                        if (barCount <= shyhmb.dpdmfl(2))
                        {
                            expectedGapWidth = currentGapWidth;
                        }
                        else if (expectedGapWidth != currentGapWidth)
                        {
                            expectedGapWidth = currentGapWidth;
                            barCount = shyhmb.dpdmfl(2);
                            start = barStart;
                        }
                        barCount += shyhmb.dpdmfl(2);
                        inBar = shyhmb.dpdmfl(2) != 0;
                        barStart = x;
                    }
                    currentGapWidth = shyhmb.dpdmfl(3);
                    currentBarWidth += shyhmb.dpdmfl(2);
                }
                else
                {
                    inBar = shyhmb.dpdmfl(3) != 0;
                    if (!inGap)
                    {
                        inGap = shyhmb.dpdmfl(2) != 0;
                        if (barCount > shyhmb.dpdmfl(2))
                        {
                            // A bar whose width differs from the expected one restarts the run at
                            // that bar and makes its width the new expectation.
                            if (expectedBarWidth != currentBarWidth)
                            {
                                barCount = shyhmb.dpdmfl(2);
                                expectedGapWidth = shyhmb.dpdmfl(3);
                                start = barStart;
                                expectedBarWidth = currentBarWidth;
                            }
                            else if (barCount == shyhmb.dpdmfl(155))
                            {
                                end = x;
                                break;
                            }
                        }
                        else
                        {
                            expectedBarWidth = currentBarWidth;
                        }
                        currentBarWidth = shyhmb.dpdmfl(3);
                    }
                    currentGapWidth += shyhmb.dpdmfl(2);
                }
            }
            barWidth = expectedBarWidth;
            return barCount;
        }
        /// <summary>
        /// Decodes the row after checking that the image is available and that the row holds
        /// exactly the target number of uniform bars.
        /// </summary>
        public override shyhcs xbeaon(int rowNumber, shyhix row, IDictionary<DecodeHintType, object> hints)
        {
            if (qbeeug == null)
            {
                return null;
            }
            int start = shyhmb.dpdmfl(3);
            // Defaults end to the image's last column in case FindBars stops without setting it.
            int end = qbeeug.abmppd - shyhmb.dpdmfl(2);
            int barWidth = shyhmb.dpdmfl(3);
            if (FindBars(row, ref start, ref end, ref barWidth) != shyhmb.dpdmfl(155))
            {
                return null;
            }
            shyhix upperRow = new shyhix(qbeeug.abmppd);
            shyhix lowerRow = new shyhix(qbeeug.abmppd);
            int upper = rowNumber;
            int lower = rowNumber;
            // Moves upward one row at a time until wbiepk finds fewer than the target number of
            // bars between start and end. That first incomplete row shows which bars extend
            // upward. Reaching the image edge first rejects the row.
            do
            {
                if (upper <= shyhmb.dpdmfl(3))
                {
                    return null;
                }
                upper -= shyhmb.dpdmfl(2);
                upperRow = qbeeug.srdlir(upper, upperRow);
            } while (wbiepk(upperRow, start, end, barWidth) >= shyhmb.dpdmfl(155));
            // Same search downward; the first incomplete row below shows which bars extend
            // downward.
            do
            {
                if (lower >= qbeeug.abmppe - shyhmb.dpdmfl(2))
                {
                    return null;
                }
                lower += shyhmb.dpdmfl(2);
                lowerRow = qbeeug.srdlir(lower, lowerRow);
            } while (wbiepk(lowerRow, start, end, barWidth) >= shyhmb.dpdmfl(155));
            List<int> bars = new List<int>();
            List<int> ascenders = new List<int>();
            List<int> descenders = new List<int>();
            CollectBarTypes(row, upperRow, lowerRow, ref bars, ref ascenders, ref descenders, start, end);
            string pattern = "";
            // Each kept entry becomes one of four pattern symbols, chosen by whether the bar
            // appears in the lower row, the upper row, both or neither.
            for (int o = shyhmb.dpdmfl(3); o < bars.Count; o += shyhmb.dpdmfl(2))
            {
                if (bars[o] != 0)
                {
                    if (descenders[o] == shyhmb.dpdmfl(2) && ascenders[o] == shyhmb.dpdmfl(2))
                    {
                        pattern += shyhme.dpdmfv("", 58975);
                    }
                    else if (descenders[o] == shyhmb.dpdmfl(2))
                    {
                        pattern += shyhme.dpdmfv("", 57457);
                    }
                    else if (ascenders[o] == shyhmb.dpdmfl(2))
                    {
                        pattern += shyhme.dpdmfv("", 60196);
                    }
                    else
                    {
                        pattern += shyhme.dpdmfv("", 63378);
                    }
                }
            }
            string text = DecodeBars(pattern);
            if (text == null)
            {
                return null;
            }
            // If the caller supplied a point callback in hints, it is told the start and end
            // columns of the bar run on this row.
            shyhcv callback = hints != null && hints.ContainsKey((DecodeHintType)shyhmb.dpdmfl(48))
                ? (shyhcv)hints[(DecodeHintType)shyhmb.dpdmfl(48)]
                : null;
            if (callback != null)
            {
                callback.Invoke(new shyhcu(start, rowNumber));
                callback.Invoke(new shyhcu(end, rowNumber));
            }
            // The result carries the text and the run's start and end columns on rowNumber; it has
            // no raw bytes.
            shyhcu[] points = new shyhcu[shyhmb.dpdmfl(9)];
            points[shyhmb.dpdmfl(3)] = new shyhcu(start, rowNumber);
            points[shyhmb.dpdmfl(2)] = new shyhcu(end, rowNumber);
            return new shyhcs(text, null, points, (BarcodeFormat)shyhmb.dpdmfl(32));
        }
    }
}
