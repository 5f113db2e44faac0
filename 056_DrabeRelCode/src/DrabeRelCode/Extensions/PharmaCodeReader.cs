/*
 * Decodes one image row as a Pharmacode number. The row is first cut into runs of equal colour,
 * then every run is compared with every other run, and each comparison can raise that run's
 * Similar, Small or Large counters. FinalProcessing uses those counters to find where the code
 * starts, reject rows whose run layout does not fit, and turn the remaining bar classifications
 * into a binary value. Only values inside a fixed range produce a Result spanning the row.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ZXing;
using ZXing.Common;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Reader for <see cref="BarcodeFormat.PHARMA_CODE"/>
    /// </summary>
    internal sealed partial class PharmaCodeReader : OneDReader
    {
        /// <summary>
        /// In a ZXing BitArray a set bit is a dark module, so true stands for a bar and false for a
        /// space.
        /// </summary>
        private static bool BLACK = true;
        private static bool WHITE = false;

        public override Result DecodeRow(int rowNumber, BitArray row, IDictionary<DecodeHintType, object> hints)
        {
            // Run-length pass: row 0,0,1,1,1,0 (white, white, black, black, black, white) becomes
            // (white,2), (black,3), (white,1), so every run length is at least 1 and the ratios
            // below never divide by zero.
            var gaps = new List<PixelInterval>();
            bool color = row[0];
            int end = row.Size;
            int count = 0;

            for (int i = 0; i < end; i++)
            {
                bool currentColor = row[i];
                if (currentColor == color)
                {
                    count++;
                }
                else
                {
                    gaps.Add(new PixelInterval(color, count));
                    color = currentColor;
                    count = 1;
                }
            }
            // The loop only stores a run when the colour changes, so the last run is added here.
            gaps.Add(new PixelInterval(color, count));

            int gapCount = gaps.Count;
            // Every ordered pair is visited, so the comparison costs are quadratic in the run
            // count and only the primary run's counters change on each visit.
            for (int i = 0; i < gapCount; i++)
            {
                PixelInterval primary = gaps[i];
                bool primaryColor = primary.Color;
                int primaryLength = primary.Length;

                for (int x = 0; x < gapCount; x++)
                {
                    if (i != x)
                    {
                        int secondaryLength = gaps[x].Length;
                        bool secondaryColor = gaps[x].Color;
                        // The ratio is always longer over shorter, so it is at least 1 whichever
                        // run is bigger; lengths 4 and 10 give 2.5 in both orders.
                        double ratio = primaryLength > secondaryLength
                            ? (double)primaryLength / (double)secondaryLength
                            : (double)secondaryLength / (double)primaryLength;

                        // Each colour pairing has its own ratio window from NumericConstants, and
                        // the pairings never overlap because each tests both colours.
                        if (primaryColor == WHITE && secondaryColor == WHITE)
                        {
                            if (ratio <= NumericConstants.GetDouble(214))
                            {
                                primary.IncSimilar();
                            }
                        }
                        else if (primaryColor == WHITE && secondaryColor == BLACK)
                        {
                            // A white run counts as similar to a black one in one ratio window
                            // when the white is longer, and in a second window when the white is
                            // shorter.
                            if (ratio > NumericConstants.GetDouble(3) && ratio < NumericConstants.GetDouble(215) && primaryLength > secondaryLength)
                            {
                                primary.IncSimilar();
                            }
                            else if (ratio > NumericConstants.GetDouble(216) && ratio < NumericConstants.GetDouble(217) && primaryLength < secondaryLength)
                            {
                                primary.IncSimilar();
                            }
                        }
                        else if (primaryColor == BLACK && secondaryColor == WHITE)
                        {
                            // The same two windows applied from the black side also mark the black
                            // run: Small when it is the shorter run, Large when it is the longer.
                            if (ratio > NumericConstants.GetDouble(3) && ratio < NumericConstants.GetDouble(215) && primaryLength < secondaryLength)
                            {
                                primary.IncSimilar();
                                primary.IncSmall();
                            }
                            else if (ratio > NumericConstants.GetDouble(216) && ratio < NumericConstants.GetDouble(217) && primaryLength > secondaryLength)
                            {
                                primary.IncSimilar();
                                primary.IncLarge();
                            }
                        }
                        else if (primaryColor == BLACK && secondaryColor == BLACK)
                        {
                            // Between two bars a ratio in this window counts as similar and marks
                            // the primary Large if strictly longer, otherwise Small, so equal
                            // lengths count as Small.
                            if (ratio > NumericConstants.GetDouble(218) && ratio < NumericConstants.GetDouble(219))
                            {
                                primary.IncSimilar();
                                if (primaryLength > secondaryLength)
                                {
                                    primary.IncLarge();
                                }
                                else
                                {
                                    primary.IncSmall();
                                }
                            }
                            else if (ratio < NumericConstants.GetDouble(1))
                            {
                                primary.IncSimilar();
                            }
                        }
                    }
                }
            }

            int? value = FinalProcessing(gaps);
            // A missing value, a value below 3, or one above the NumericConstants limit means the
            // row yields no barcode.
            if (value == null || value < 3 || value > NumericConstants.GetInt32(3710))
            {
                return null;
            }

            string text = value.ToString();
            // The left result point comes from NumericConstants and the right one is the last
            // pixel of the row, both on the scanned row.
            float start = NumericConstants.GetSingle(10);
            float finish = end - 1;
            var points = new ResultPoint[2];
            points[0] = new ResultPoint(start, rowNumber);
            points[1] = new ResultPoint(finish, rowNumber);
            return new Result(text, null, points, BarcodeFormat.PHARMA_CODE);
        }

        private int? FinalProcessing(List<PixelInterval> gaps)
        {
            int count = gaps.Count;
            double[] similars = new double[count];
            for (int i = 0; i < count; i++)
            {
                similars[i] = gaps[i].Similar;
            }
            // The value Mean returns for all Similar counts is the threshold that decides which
            // runs count as outliers below.
            double mean = Mean(similars);

            bool inProgress = false;
            string bits = "";
            string invertedBits = "";

            for (int i = 0; i < count; i++)
            {
                PixelInterval gap = gaps[i];
                double similar = gap.Similar;
                bool color = gap.Color;

                // The first white run below the threshold marks the start of the code and skips
                // the remaining checks for that run.
                if (color == WHITE && !inProgress && similar < mean)
                {
                    inProgress = true;
                    continue;
                }

                // After the start, a below-threshold bar rejects the row, and so does a
                // below-threshold space unless it is the final run.
                if (inProgress && similar < mean)
                {
                    if (color == BLACK)
                    {
                        return null;
                    }
                    if (color == WHITE && i + 1 != count)
                    {
                        return null;
                    }
                }

                // A row whose last run is a bar is rejected, whether or not the start was found.
                if (i + 1 == count && gap.Color == BLACK)
                {
                    return null;
                }

                // Bars after the start are split by whether they gathered more Large marks than
                // Small marks.
                if (inProgress && color == BLACK)
                {
                    if (gap.Large > gap.Small)
                    {
                        bits += "";
                        invertedBits += "";
                    }
                    else
                    {
                        bits += "";
                        invertedBits += "";
                    }
                }
            }

            string binary = "" + bits;
            // The bit string is parsed in base 2 and reduced by one, so "110" would give 6 - 1 =
            // 5.
            int value = Convert.ToInt32(binary, 2) - 1;
            return value;
        }

        /// <summary>
        /// Holds one run's colour and length, both fixed at construction, plus three counters that
        /// start at zero and only ever grow.
        /// </summary>
        internal class PixelInterval
        {
            public PixelInterval(bool color, int length)
            {
                Color = color;
                Length = length;
            }

            public bool Color { get; private set; }

            public int Length { get; private set; }

            public int Similar { get; private set; }

            public int Small { get; private set; }

            public int Large { get; private set; }

            public void IncSimilar()
            {
                Similar = Similar + 1;
            }

            public void IncSmall()
            {
                Small = Small + 1;
            }

            public void IncLarge()
            {
                Large = Large + 1;
            }
        }
    }
}
