/*
 * Inflates a byte array through the kytcvu/kytcvo streams and, when the parameters ask for it,
 * reverses a per-row byte prediction on the result; appfki runs the other way through
 * kytcvs/kytcvi. ApplyPredictor turns the predictor value into one filter delegate for DecodeRows,
 * or hands off to DecodeRowsWithMixedFilters, which picks a delegate per row from that row's
 * leading byte. Every filter reads encoded bytes from the input and earlier reconstructed bytes
 * from the output array. Rows and columns must therefore be processed in ascending order, since
 * later bytes depend on the ones already written.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal sealed class kytdab : kytczz
    {
        /// <summary>
        /// Decodes rows that all use one filter. It allocates rowCount * rowLength output bytes,
        /// checks each row's leading byte against filterType, and then calls the filter once per
        /// column.
        /// </summary>
        private byte[] DecodeRows(byte[] data, kytczy parameters, Action<byte[], byte[], int, int, int, int> filter, int filterType)
        {
            byte[] result;
            // The encoded row length is the product of mpuhqf, mpuhqd and mpuhqe, rounded by an
            // added constant and divided, plus the per-row prefix. rowLength drops that prefix, so
            // the output has no filter bytes.
            int encodedRowLength = (parameters.mpuhqf * parameters.mpuhqd * parameters.mpuhqe + kytdkl.bpqynq(48)) / kytdkl.bpqynq(4) + kytdkl.bpqynq(2);
            int rowLength = encodedRowLength - kytdkl.bpqynq(2);
            int bytesPerPixel = (parameters.mpuhqe * parameters.mpuhqd + kytdkl.bpqynq(48)) / kytdkl.bpqynq(4);
            int dataLength = data.Length;
            // A trailing partial row makes the whole input fail, not just the last row.
            if (dataLength % encodedRowLength != 0)
            {
                throw new ArgumentException(kytdko.bpqyoa("닢ᔦᄨ㌪М㘬伮䠰栲尴תא檶ܸ栺", 60283));
            }
            int rowCount = dataLength / encodedRowLength;
            result = new byte[rowCount * rowLength];
            int row = kytdkl.bpqynq(3);
            while (row < rowCount)
            {
                // A single row whose leading byte differs from filterType makes the whole decode
                // throw.
                if (data[row * encodedRowLength] != filterType)
                {
                    throw new ArgumentException(kytdko.bpqyoa("닢ᔦᄨ㌪М㘬伮䠰栲尴תא檶ܸ栺", 61992));
                }
                for (int column = kytdkl.bpqynq(3); column < rowLength; column += kytdkl.bpqynq(2))
                {
                    filter(data, result, rowLength, row, column, bytesPerPixel);
                }
                row += kytdkl.bpqynq(2);
            }
            return result;
        }

        /// <summary>
        /// Subtracts a constant from mpuhqg to select a filter. The same difference is passed to
        /// DecodeRows as filterType, so each row's leading byte must equal it.
        /// </summary>
        private byte[] ApplyPredictor(byte[] data, kytczy parameters)
        {
            Action<byte[], byte[], int, int, int, int> action;
            int predictor = parameters.mpuhqg;
            switch (predictor - kytdkl.bpqynq(15))
            {
                case 0:
                    action = NoneFilter;
                    break;
                case 1:
                    action = SubFilter;
                    break;
                case 2:
                    action = UpFilter;
                    break;
                case 3:
                    action = AverageFilter;
                    break;
                case 4:
                    action = PaethFilter;
                    break;
                case 5:
                    // This value switches to per-row filter selection, so rows may use different
                    // filters.
                    return DecodeRowsWithMixedFilters(data, parameters);
                default:
                    // Any predictor outside the handled cases throws, with the value formatted
                    // into the message.
                    throw new ArgumentException(string.Format(kytdko.bpqyoa("僒就爔䘖吘゚䠜創䰞ています", 59243), parameters.mpuhqg));
            }
            return DecodeRows(data, parameters, action, parameters.mpuhqg - kytdkl.bpqynq(15));
        }

        /// <summary>
        /// Returns whichever neighbour is closest to left + up - upperLeft. Ties favour left, then
        /// up. For example, left 10, up 20, upperLeft 15 gives an estimate of 15 and distances 5, 5
        /// and 0, so upperLeft (15) wins. With left 10, up 20, upperLeft 10 the estimate is 20, the
        /// distances are 10, 0 and 10, and up is returned.
        /// </summary>
        private byte PaethPredictor(byte left, byte up, byte upperLeft)
        {
            int estimate = left + up - upperLeft;
            int distanceLeft = Math.Abs(estimate - left);
            int distanceUp = Math.Abs(estimate - up);
            int distanceUpperLeft = Math.Abs(estimate - upperLeft);
            if (distanceLeft <= distanceUp && distanceLeft <= distanceUpperLeft)
            {
                return left;
            }
            if (distanceUp <= distanceUpperLeft)
            {
                return up;
            }
            return upperLeft;
        }

        /// <summary>
        /// Adds to the encoded byte a value built from the reconstructed left byte and, past the
        /// first row, the byte directly above, divided by a constant. Within the first
        /// bytesPerPixel columns the left byte counts as 0.
        /// </summary>
        private void AverageFilter(byte[] source, byte[] target, int rowLength, int row, int column, int bytesPerPixel)
        {
            if (row == 0)
            {
                target[row * rowLength + column] = (byte)(source[row * (rowLength + kytdkl.bpqynq(2)) + column + kytdkl.bpqynq(2)] + (column < bytesPerPixel ? 0 : target[row * rowLength + column - bytesPerPixel]) / kytdkl.bpqynq(9));
            }
            else
            {
                target[row * rowLength + column] = (byte)(source[row * (rowLength + kytdkl.bpqynq(2)) + column + kytdkl.bpqynq(2)] + ((column < bytesPerPixel ? 0 : target[row * rowLength + column - bytesPerPixel]) + target[row * rowLength - rowLength + column]) / kytdkl.bpqynq(9));
            }
        }

        private void NoneFilter(byte[] source, byte[] target, int rowLength, int row, int column, int bytesPerPixel)
        {
            target[row * rowLength + column] = source[row * (rowLength + kytdkl.bpqynq(2)) + column + kytdkl.bpqynq(2)];
        }

        /// <summary>
        /// Same layout and length check as DecodeRows, but each row's leading byte chooses its own
        /// filter. A value outside the five handled cases throws.
        /// </summary>
        private byte[] DecodeRowsWithMixedFilters(byte[] data, kytczy parameters)
        {
            byte[] result;
            int encodedRowLength = (parameters.mpuhqf * parameters.mpuhqd * parameters.mpuhqe + kytdkl.bpqynq(48)) / kytdkl.bpqynq(4) + kytdkl.bpqynq(2);
            int rowLength = encodedRowLength - kytdkl.bpqynq(2);
            int bytesPerPixel = (parameters.mpuhqe * parameters.mpuhqd + kytdkl.bpqynq(48)) / kytdkl.bpqynq(4);
            int dataLength = data.Length;
            if (dataLength % encodedRowLength != 0)
            {
                throw new ArgumentException(kytdko.bpqyoa("닢ᔦᄨ㌪М㘬伮䠰栲尴תא櫲櫲", 59940));
            }
            int rowCount = dataLength / encodedRowLength;
            result = new byte[rowCount * rowLength];
            int row = kytdkl.bpqynq(3);
            while (row < rowCount)
            {
                byte filterType = data[row * encodedRowLength];
                Action<byte[], byte[], int, int, int, int> action;
                switch (filterType)
                {
                    case 0:
                        action = NoneFilter;
                        break;
                    case 1:
                        action = SubFilter;
                        break;
                    case 2:
                        action = UpFilter;
                        break;
                    case 3:
                        action = AverageFilter;
                        break;
                    case 4:
                        action = PaethFilter;
                        break;
                    default:
                        throw new ArgumentException(kytdko.bpqyoa("葐English遐黤熸沈朌倪紭攈䈪ה䨈㔰륂䀄", 61526));
                }
                for (int column = kytdkl.bpqynq(3); column < rowLength; column += kytdkl.bpqynq(2))
                {
                    action(data, result, rowLength, row, column, bytesPerPixel);
                }
                row += kytdkl.bpqynq(2);
            }
            return result;
        }

        /// <summary>
        /// Adds the Paeth choice among left, up and upper-left. On the first row, up and upper-left
        /// are the same constant. Near the row start, left and upper-left fall back to 0 because no
        /// pixel precedes them.
        /// </summary>
        private void PaethFilter(byte[] source, byte[] target, int rowLength, int row, int column, int bytesPerPixel)
        {
            if (row == 0)
            {
                target[row * rowLength + column] = (byte)(source[row * (rowLength + kytdkl.bpqynq(2)) + column + kytdkl.bpqynq(2)] + PaethPredictor(column < bytesPerPixel ? (byte)0 : target[row * rowLength + column - bytesPerPixel], (byte)kytdkl.bpqynq(3), (byte)kytdkl.bpqynq(3)));
            }
            else
            {
                target[row * rowLength + column] = (byte)(source[row * (rowLength + kytdkl.bpqynq(2)) + column + kytdkl.bpqynq(2)] + PaethPredictor(column < bytesPerPixel ? (byte)0 : target[row * rowLength + column - bytesPerPixel], target[row * rowLength - rowLength + column], column < bytesPerPixel ? (byte)0 : target[row * rowLength - rowLength + column - bytesPerPixel]));
            }
        }

        /// <summary>
        /// Adds the reconstructed byte one pixel to the left. The byte cast wraps modulo 256, so
        /// 200 plus 100 stores 44.
        /// </summary>
        private void SubFilter(byte[] source, byte[] target, int rowLength, int row, int column, int bytesPerPixel)
        {
            target[row * rowLength + column] = (byte)(source[row * (rowLength + kytdkl.bpqynq(2)) + column + kytdkl.bpqynq(2)] + (column < bytesPerPixel ? 0 : target[row * rowLength + column - bytesPerPixel]));
        }

        /// <summary>
        /// On the first row the encoded byte is copied as is; on later rows the reconstructed byte
        /// directly above is added, wrapping modulo 256.
        /// </summary>
        private void UpFilter(byte[] source, byte[] target, int rowLength, int row, int column, int bytesPerPixel)
        {
            if (row == 0)
            {
                target[row * rowLength + column] = source[row * (rowLength + kytdkl.bpqynq(2)) + column + kytdkl.bpqynq(2)];
            }
            else
            {
                target[row * rowLength + column] = (byte)(target[row * rowLength - rowLength + column] + source[row * (rowLength + kytdkl.bpqynq(2)) + column + kytdkl.bpqynq(2)]);
            }
        }

        /// <summary>
        /// Reads inflated chunks into buffer until Read reports no more than a constant, and
        /// appends each chunk to output.
        /// </summary>
        public override byte[] ykbwnq(byte[] data, kytczy parameters)
        {
            byte[] result = null;
            MemoryStream input = new MemoryStream(data);
            MemoryStream output = new MemoryStream();
            kytcvu inflater = new kytcvu(input, new kytcvo(kytdkl.bpqynq(3) != 0));
            byte[] buffer = new byte[kytdkl.bpqynq(88)];
            int read;
            do
            {
                read = inflater.Read(buffer, kytdkl.bpqynq(3), buffer.Length);
                if (read > kytdkl.bpqynq(3))
                {
                    output.Write(buffer, kytdkl.bpqynq(3), read);
                }
            }
            while (read > kytdkl.bpqynq(3));
            inflater.Close();
            output.Flush();
            // Setting Capacity to Length reallocates the backing array at that exact size, so
            // GetBuffer returns only the written bytes with no spare tail.
            output.Capacity = (int)output.Length;
            // Output shorter than a constant yields null rather than an empty array.
            if (output.Length < kytdkl.bpqynq(3))
            {
                return null;
            }
            result = output.GetBuffer();
            // Prediction is undone only when parameters exist, mpuhqg lies within a constant range
            // and mpuhqf is nonzero. Otherwise the inflated bytes are returned as they are.
            if (parameters != null && parameters.mpuhqg >= kytdkl.bpqynq(15) && parameters.mpuhqg <= kytdkl.bpqynq(110) && parameters.mpuhqf != 0)
            {
                result = ApplyPredictor(result, parameters);
            }
            return result;
        }

        /// <summary>
        /// Compresses with one fixed kytcwf level by delegating to appfki.
        /// </summary>
        public override byte[] ykbwnr(byte[] data)
        {
            return appfki(data, (kytcwf)kytdkl.bpqynq(3));
        }

        /// <summary>
        /// Two particular level values map to explicit compression settings; every other level
        /// leaves -1, which goes to kytcvi unchanged.
        /// </summary>
        public byte[] appfki(byte[] data, kytcwf level)
        {
            int compressionLevel = -1;
            MemoryStream output = new MemoryStream();
            if ((int)level == kytdkl.bpqynq(2))
            {
                compressionLevel = kytdkl.bpqynq(2);
            }
            else if ((int)level == kytdkl.bpqynq(9))
            {
                compressionLevel = kytdkl.bpqynq(98);
            }
            kytcvs deflater = new kytcvs(output, new kytcvi(compressionLevel, kytdkl.bpqynq(3) != 0));
            deflater.Write(data, kytdkl.bpqynq(3), data.Length);
            // dxtyoo runs before output is measured, so anything it writes is included in the
            // trimmed buffer.
            deflater.dxtyoo();
            output.Capacity = (int)output.Length;
            return output.GetBuffer();
        }
    }
}
