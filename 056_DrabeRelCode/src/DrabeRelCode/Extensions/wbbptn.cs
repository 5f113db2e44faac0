/*
 * Decodes a byte array by reading it fully through a wbbppg stream built over it, then, when the
 * wbbptk parameters ask for it, undoes per-row prediction filters of the PNG kind, where each
 * stored byte was reduced by a guess from already decoded neighbours. The opposite direction
 * writes the data through a wbbppe stream into memory. ApplyPredictor chooses between one fixed
 * filter for every row (DecodeRows) and a filter read from each row's own tag byte
 * (DecodeOptimumRows). Both walk rows and columns in ascending order, because every filter reads
 * output bytes decoded earlier to the left and in the row above.
 */
using System;
using System.IO;
namespace DrabeRelCode.Extensions
{
    internal sealed class wbbptn : wbbptl
    {
        /// <summary>
        /// Each input row is rowLength bytes with a leading tag byte, and output rows are packed at
        /// rowBytes. rowLength exceeds rowBytes by the same ivdtqr(2) amount that the filters add
        /// as an input offset, so input and output strides stay aligned.
        /// </summary>
        private byte[] DecodeRows(byte[] data, wbbptk parameters, Action<byte[], byte[], int, int, int, int> filter, int filterType)
        {
            byte[] result = null;
            int row = default;
            int rowLength = (parameters.tjlyrz * parameters.tjlyrx * parameters.tjlyry + wbbqdx.ivdtqr(50)) / wbbqdx.ivdtqr(4) + wbbqdx.ivdtqr(2);
            int rowBytes = rowLength - wbbqdx.ivdtqr(2);
            int bytesPerPixel = (parameters.tjlyry * parameters.tjlyrx + wbbqdx.ivdtqr(50)) / wbbqdx.ivdtqr(4);
            int length = data.Length;
            // Input that does not split into whole rows is rejected before any output is
            // allocated.
            if (length % rowLength != 0)
            {
                throw new ArgumentException(wbbqea.ivdtrb("", 58204));
            }
            int rowCount = length / rowLength;
            row = wbbqdx.ivdtqr(3);
            result = new byte[rowCount * rowBytes];
            while (row < rowCount)
            {
                // Every row's tag must equal the expected filterType; a single mismatch aborts the
                // whole decode with no partial result.
                if (data[row * rowLength] != filterType)
                {
                    throw new ArgumentException(wbbqea.ivdtrb("", 62237));
                }
                for (int column = wbbqdx.ivdtqr(3); column < rowBytes; column += wbbqdx.ivdtqr(2))
                {
                    filter(data, result, rowBytes, row, column, bytesPerPixel);
                }
                row += wbbqdx.ivdtqr(2);
            }
            return result;
        }

        private byte[] ApplyPredictor(byte[] data, wbbptk parameters)
        {
            Action<byte[], byte[], int, int, int, int> filter;
            int predictor = parameters.tjlysa;
            // The predictor value is shifted down by ivdtqr(15) so that consecutive values pick
            // None, Sub, Up, Average, Paeth or per-row selection; any other value throws.
            switch (predictor - wbbqdx.ivdtqr(15))
            {
                case 0:
                    filter = NoneFilter;
                    break;
                case 1:
                    filter = SubFilter;
                    break;
                case 2:
                    filter = UpFilter;
                    break;
                case 3:
                    filter = AverageFilter;
                    break;
                case 4:
                    filter = PaethFilter;
                    break;
                case 5:
                    return DecodeOptimumRows(data, parameters);
                default:
                    throw new ArgumentException(string.Format(wbbqea.ivdtrb("", 60988), (object)parameters.tjlysa));
            }
            // The same shifted value is passed on as the tag that every row must carry.
            return DecodeRows(data, parameters, filter, parameters.tjlysa - wbbqdx.ivdtqr(15));
        }

        /// <summary>
        /// Computes the standard Paeth guess: estimate = left + above - upperLeft, and the
        /// neighbour closest to it wins, with ties going to left, then above. Example: 10, 20, 15
        /// gives estimate 15 and distances 5, 5, 0, so upperLeft wins; 50, 60, 40 gives estimate 70
        /// and distances 20, 10, 30, so above wins.
        /// </summary>
        private byte PaethPredictor(byte left, byte above, byte upperLeft)
        {
            int estimate = left + above - upperLeft;
            int distanceLeft = Math.Abs(estimate - left);
            int distanceAbove = Math.Abs(estimate - above);
            int distanceUpperLeft = Math.Abs(estimate - upperLeft);
            if (distanceLeft <= distanceAbove && distanceLeft <= distanceUpperLeft)
            {
                return left;
            }
            if (distanceAbove <= distanceUpperLeft)
            {
                return above;
            }
            return upperLeft;
        }

        /// <summary>
        /// Adds the current input byte to a divided sum of the left and upper neighbours. A missing
        /// left neighbour, when the column is inside the first pixel, counts as 0.
        /// </summary>
        private void AverageFilter(byte[] input, byte[] output, int rowBytes, int row, int column, int bytesPerPixel)
        {
            int position = row * (rowBytes + wbbqdx.ivdtqr(2)) + column + wbbqdx.ivdtqr(2);
            // The first row has no row above, so only the left term is divided.
            if (row == 0)
            {
                // Only the neighbour term is divided; the cast to byte wraps the sum modulo 256.
                output[row * rowBytes + column] = (byte)(input[position] + (column < bytesPerPixel ? 0 : output[row * rowBytes + column - bytesPerPixel]) / wbbqdx.ivdtqr(9));
                return;
            }
            output[row * rowBytes + column] = (byte)(input[position] + ((column < bytesPerPixel ? 0 : output[row * rowBytes + column - bytesPerPixel]) + output[row * rowBytes - rowBytes + column]) / wbbqdx.ivdtqr(9));
        }

        private void NoneFilter(byte[] input, byte[] output, int rowBytes, int row, int column, int bytesPerPixel)
        {
            // Copies the input byte unchanged, skipping the row's tag byte through the offset.
            output[row * rowBytes + column] = input[row * (rowBytes + wbbqdx.ivdtqr(2)) + column + wbbqdx.ivdtqr(2)];
        }

        /// <summary>
        /// Same layout and length check as DecodeRows, but each row's tag byte picks its own
        /// filter, so rows with different filters can be mixed freely.
        /// </summary>
        private byte[] DecodeOptimumRows(byte[] data, wbbptk parameters)
        {
            byte[] result = null;
            int row = default;
            int rowLength = (parameters.tjlyrz * parameters.tjlyrx * parameters.tjlyry + wbbqdx.ivdtqr(50)) / wbbqdx.ivdtqr(4) + wbbqdx.ivdtqr(2);
            int rowBytes = rowLength - wbbqdx.ivdtqr(2);
            int bytesPerPixel = (parameters.tjlyry * parameters.tjlyrx + wbbqdx.ivdtqr(50)) / wbbqdx.ivdtqr(4);
            int length = data.Length;
            if (length % rowLength != 0)
            {
                throw new ArgumentException(wbbqea.ivdtrb("", 60478));
            }
            int rowCount = length / rowLength;
            row = wbbqdx.ivdtqr(3);
            result = new byte[rowCount * rowBytes];
            while (row < rowCount)
            {
                byte filterType = data[row * rowLength];
                Action<byte[], byte[], int, int, int, int> filter;
                switch (filterType)
                {
                    case 0:
                        filter = NoneFilter;
                        break;
                    case 1:
                        filter = SubFilter;
                        break;
                    case 2:
                        filter = UpFilter;
                        break;
                    case 3:
                        filter = AverageFilter;
                        break;
                    case 4:
                        filter = PaethFilter;
                        break;
                    default:
                        // An unknown tag aborts the decode, and no partial output is returned.
                        throw new ArgumentException(wbbqea.ivdtrb("", 61878));
                }
                for (int column = wbbqdx.ivdtqr(3); column < rowBytes; column += wbbqdx.ivdtqr(2))
                {
                    filter(data, result, rowBytes, row, column, bytesPerPixel);
                }
                row += wbbqdx.ivdtqr(2);
            }
            return result;
        }

        private void PaethFilter(byte[] input, byte[] output, int rowBytes, int row, int column, int bytesPerPixel)
        {
            int position = row * (rowBytes + wbbqdx.ivdtqr(2)) + column + wbbqdx.ivdtqr(2);
            if (row == 0)
            {
                // For the first row, the upper and upper-left inputs to the predictor are both the
                // constant (byte)ivdtqr(3).
                output[row * rowBytes + column] = (byte)(input[position] + PaethPredictor(column < bytesPerPixel ? (byte)0 : output[row * rowBytes + column - bytesPerPixel], (byte)wbbqdx.ivdtqr(3), (byte)wbbqdx.ivdtqr(3)));
                return;
            }
            // Columns inside the first pixel get 0 for both left and upper-left; above always
            // comes from the previous output row.
            output[row * rowBytes + column] = (byte)(input[position] + PaethPredictor(column < bytesPerPixel ? (byte)0 : output[row * rowBytes + column - bytesPerPixel], output[row * rowBytes - rowBytes + column], column < bytesPerPixel ? (byte)0 : output[row * rowBytes - rowBytes + column - bytesPerPixel]));
        }

        private void SubFilter(byte[] input, byte[] output, int rowBytes, int row, int column, int bytesPerPixel)
        {
            int position = row * (rowBytes + wbbqdx.ivdtqr(2)) + column + wbbqdx.ivdtqr(2);
            // Adds the byte one pixel to the left; the cast wraps, so an input of 200 plus a left
            // value of 100 stores 44.
            output[row * rowBytes + column] = (byte)(input[position] + (column < bytesPerPixel ? 0 : output[row * rowBytes + column - bytesPerPixel]));
        }

        private void UpFilter(byte[] input, byte[] output, int rowBytes, int row, int column, int bytesPerPixel)
        {
            if (row == 0)
            {
                output[row * rowBytes + column] = input[row * (rowBytes + wbbqdx.ivdtqr(2)) + column + wbbqdx.ivdtqr(2)];
                return;
            }
            // Adds the byte directly above in the output; the first row has nothing above and is
            // copied as is.
            output[row * rowBytes + column] = (byte)(output[row * rowBytes - rowBytes + column] + input[row * (rowBytes + wbbqdx.ivdtqr(2)) + column + wbbqdx.ivdtqr(2)]);
        }

        /// <summary>
        /// Returns null when the read produces fewer than ivdtqr(3) bytes, and returns the raw
        /// bytes when no usable predictor applies.
        /// </summary>
        public override byte[] vuuwmu(byte[] data, wbbptk parameters)
        {
            byte[] result = null;
            MemoryStream input = new MemoryStream(data);
            MemoryStream output = new MemoryStream();
            wbbppg inflaterStream = new wbbppg((Stream)input, new wbbppa(wbbqdx.ivdtqr(3) != 0));
            byte[] buffer = new byte[wbbqdx.ivdtqr(66)];
            int read;
            do
            {
                // Reads until Read returns ivdtqr(3) or less, appending each chunk in order.
                read = inflaterStream.Read(buffer, wbbqdx.ivdtqr(3), buffer.Length);
                if (read > wbbqdx.ivdtqr(3))
                {
                    output.Write(buffer, wbbqdx.ivdtqr(3), read);
                }
            }
            while (read > wbbqdx.ivdtqr(3));
            inflaterStream.Close();
            output.Flush();
            if (output.Length < wbbqdx.ivdtqr(3))
            {
                return null;
            }
            // Shrinking Capacity to Length makes GetBuffer return an array with exactly the
            // written bytes and no spare tail.
            output.Capacity = (int)output.Length;
            result = output.GetBuffer();
            // Filtering is skipped when parameters are null, the predictor is outside the checked
            // range, or tjlyrz is zero. For the last case, the row width computed from tjlyrz
            // would otherwise drop to the bare offset term.
            if (parameters == null || parameters.tjlysa < wbbqdx.ivdtqr(15) || parameters.tjlysa > wbbqdx.ivdtqr(85) || parameters.tjlyrz == 0)
            {
                return result;
            }
            result = ApplyPredictor(result, parameters);
            return result;
        }

        /// <summary>
        /// Compresses with the level given by casting ivdtqr(3) to wbbppr.
        /// </summary>
        public override byte[] vuuwmv(byte[] data)
        {
            return etojxu(data, (wbbppr)wbbqdx.ivdtqr(3));
        }

        /// <summary>
        /// Maps two specific level values to explicit compression settings, and every other level
        /// keeps -1.
        /// </summary>
        public byte[] etojxu(byte[] data, wbbppr level)
        {
            int compressionLevel = -1;
            var memoryStream = new MemoryStream();
            if ((int)level == wbbqdx.ivdtqr(2))
            {
                compressionLevel = wbbqdx.ivdtqr(2);
            }
            else if ((int)level == wbbqdx.ivdtqr(9))
            {
                compressionLevel = wbbqdx.ivdtqr(76);
            }
            var deflaterStream = new wbbppe((Stream)memoryStream, new wbbpou(compressionLevel, wbbqdx.ivdtqr(3) != 0));
            deflaterStream.Write(data, wbbqdx.ivdtqr(3), data.Length);
            // tqoyxp runs after all data is written and before the memory buffer is taken, so any
            // bytes it emits are part of the result.
            deflaterStream.tqoyxp();
            // As in vuuwmu, trimming Capacity makes the returned buffer exactly as long as the
            // written output.
            memoryStream.Capacity = (int)memoryStream.Length;
            return memoryStream.GetBuffer();
        }
    }
}
