/*
 * Provides two byte codecs. shygrj compresses with shygmz at a level picked from shygnm. Its
 * decoder reads all of shygnb's output in 4096-byte chunks. When the parameters ask for it, it
 * then reverses PNG-style row filters, in one of two ways: either one filter fixed for every row
 * (erbwcn 10–14), or a filter chosen per row by each row's tag byte (erbwcn 15). shygrk decodes a
 * stream of LZW-style codes against a 4096-entry string table that it rebuilds on each call and on
 * every code 256.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions {
    internal sealed partial class shygrj : shygrh {
        public override byte[] xpdyvk(byte[] input) {
            return gssdth(input, shygnm.DEFAULT);
        }

        /// <summary>
        /// BEST_COMPRESSION maps to 9, BEST_SPEED to 1, and every other level to -1.
        /// </summary>
        public byte[] gssdth(byte[] data, shygnm level) {
            MemoryStream output = new MemoryStream();
            shygmz deflater = new shygmz(output, new shygmp(
                                             (level == shygnm.BEST_COMPRESSION ? 9 : (level == shygnm.BEST_SPEED ? 1 : -1)),
                                             false));
            deflater.Write(data, 0, data.Length);
            deflater.ypttqh();
            // GetBuffer returns the whole backing array, which can be longer than the data, so
            // setting Capacity to Length first makes the returned array exactly the written bytes.
            output.Capacity = (int)output.Length;
            return output.GetBuffer();
        }

        public override byte[] xpdyvi(byte[] input, shygrg parameters) {
            byte[] result = null;
            MemoryStream source = new MemoryStream(input);
            MemoryStream target = new MemoryStream();
            shygnb inflater = new shygnb(source, new shygmv(false));
            byte[] buffer = new byte[4096];
            int read;
            // Read returning 0 ends the loop, so output of any size is collected.
            while ((read = inflater.Read(buffer, 0, buffer.Length)) > 0)
            {
                target.Write(buffer, 0, read);
            }

            inflater.Close();
            target.Flush();
            if (target.Length < 0)
            {
                return null;
            }

            target.Capacity = (int)target.Length;
            result = target.GetBuffer();
            // The predictor runs only for erbwcn from 10 to 15 with a non-zero erbwcm; any other
            // parameters, or null, return the inflated bytes unchanged.
            if ((parameters != null) && (parameters.erbwcn >= 10) && (parameters.erbwcn <= 15) &&
                (parameters.erbwcm != 0))
            {
                result = ApplyPredictor(result, parameters);
            }

            return result;
        }

        /// <summary>
        /// Only DecodeOptimum and DecodeRows produce the result; the switch picks the filter
        /// delegate, and every filter has the same signature.
        /// </summary>
        private byte[] ApplyPredictor(byte[] data, shygrg parameters) {
            Action<byte[], byte[], int, int, int,
                    int> filter;
            switch (parameters.erbwcn)
            {
            case 10:
                filter = NoneFilter;
                break;
            case 11:
                filter = SubFilter;
                break;
            case 12:
                filter = UpFilter;
                break;
            case 13:
                filter = AverageFilter;
                break;
            case 14:
                filter = PaethFilter;
                break;
            case 15:
                return DecodeOptimum(data, parameters);
            default:
                throw new ArgumentException(string.Format(shyhme.dpdmfv("", 59599), parameters.erbwcn));
            }

            // For fixed filters the expected row tag is erbwcn minus 10, so erbwcn 12 requires
            // every row to start with byte 2 (Up).
            return DecodeRows(data, parameters, filter, parameters.erbwcn - 10);
        }

        private byte[] DecodeRows(byte[] data, shygrg parameters, Action<byte[], byte[], int, int, int, int> filter, int tag) {
            // Each input row holds one tag byte followed by the bits of erbwcm × erbwck × erbwcl,
            // rounded up to bytes; for example 5, 3 and 8 give (120 + 7) / 8 + 1 = 16, so rowBytes
            // is 15 and pixelBytes is 3.
            var rowLength = (parameters.erbwcm * parameters.erbwck * parameters.erbwcl + 7) / 8 + 1;
            var rowBytes = rowLength - 1;
            byte[] result;
            var pixelBytes = (parameters.erbwcl * parameters.erbwck + 7) / 8;
            var length = data.Length;
            // Input must be whole rows; an empty array passes and yields an empty result.
            if ((length % rowLength) != 0)
            {
                throw new ArgumentException(shyhme.dpdmfv("", 59715));
            }

            var rows = length / rowLength;
            result = new byte[rows * rowBytes];
            var row = 0;
            while (row < rows)
            {
                if (data[row * rowLength] != tag)
                {
                    throw new ArgumentException(shyhme.dpdmfv("", 61518));
                }

                var column = 0;
                // Columns are decoded left to right and rows top to bottom, because the filters
                // read bytes already written to output for the left and upper neighbours.
                while (column < rowBytes)
                {
                    filter(data, result, rowBytes, row, column, pixelBytes);
                    column += 1;
                }

                row += 1;
            }

            return result;
        }

        private void NoneFilter(byte[] input, byte[] output, int rowBytes, int row, int column, int pixelBytes) {
            // The input offset row × (rowBytes + 1) + column + 1 skips each row's tag byte, while
            // output rows are packed with no tag.
            output[row * rowBytes + column] = input[row * (rowBytes + 1) + column + 1];
        }

        private void SubFilter(byte[] input, byte[] output, int rowBytes, int row, int column, int pixelBytes) {
            // The left neighbour is pixelBytes back in the same output row; the first pixelBytes
            // columns have no left neighbour and use 0, and the byte cast makes the sum wrap
            // modulo 256.
            output[row * rowBytes + column] = (byte)(input[row * (rowBytes + 1) + column + 1] + (column < pixelBytes ? 0 : output[
                                                                                       row * rowBytes + column -
                                                                                       pixelBytes]));
        }

        /// <summary>
        /// The first row has no row above, so only the left value is halved; with an input byte of
        /// 10 and a left value of 7 the result is 10 + 3 = 13.
        /// </summary>
        private void AverageFilter(byte[] input, byte[] output, int rowBytes, int row, int column, int pixelBytes) {
            if (row == 0)
            {
                output[row * rowBytes + column] = (byte)(input[row * (rowBytes + 1) + column + 1] +
                                                  (column < pixelBytes ? 0 : output[row * rowBytes + column - pixelBytes]) / 2);
            }
            else
            {
                output[row * rowBytes + column] = (byte)(input[row * (rowBytes + 1) + column + 1] +
                                                  ((column < pixelBytes ? 0 : output[row * rowBytes + column - pixelBytes]) +
                                                              output[row * rowBytes - rowBytes + column]) / 2);
            }
        }

        private void UpFilter(byte[] input, byte[] output, int rowBytes, int row, int column, int pixelBytes) {
            if (row == 0)
            {
                // Row 0 has no row above, so the byte is copied as is.
                output[row * rowBytes + column] = input[row * (rowBytes + 1) + column + 1];
            }
            else
            {
                output[row * rowBytes + column] =
                    (byte)(output[row * rowBytes - rowBytes + column] + input[row * (rowBytes + 1) + column + 1]);
            }
        }

        private void PaethFilter(byte[] input, byte[] output, int rowBytes, int row, int column, int pixelBytes) {
            if (row == 0)
            {
                output[row * rowBytes + column] =
                    (byte)(input[row * (rowBytes + 1) + column + 1] + gssdta(column < pixelBytes ? (byte)0 : output[row * rowBytes + column - pixelBytes], 0, 0));
            }
            else
            {
                // gssdta receives the left, upper and upper-left values, each 0 where the
                // neighbour lies outside the row.
                output[row * rowBytes + column] = (byte)(input[row * (rowBytes + 1) + column + 1] +
                                                  gssdta(column < pixelBytes ? (byte)0 : output[row * rowBytes + column - pixelBytes],
                                                         output[row * rowBytes - rowBytes + column],
                                                         column < pixelBytes ? (byte)0 : output[row * rowBytes - rowBytes + column - pixelBytes]));
            }
        }

        /// <summary>
        /// Performs the same row arithmetic and length check as DecodeRows, but reads each row's
        /// tag byte as a PNG filter type from 0 to 4 and rejects any other tag.
        /// </summary>
        private byte[] DecodeOptimum(byte[] data, shygrg parameters) {
            var rowLength = (parameters.erbwcm * parameters.erbwck * parameters.erbwcl + 7) / 8 + 1;
            var rowBytes = rowLength - 1;
            byte[] result;
            var pixelBytes = (parameters.erbwcl * parameters.erbwck + 7) / 8;
            var length = data.Length;
            if ((length % rowLength) != 0)
            {
                throw new ArgumentException(shyhme.dpdmfv("", 61956));
            }

            var rows = length / rowLength;
            result = new byte[rows * rowBytes];
            var row = 0;
            while (row < rows)
            {
                Action<byte[], byte[], int, int, int, int> filter;
                byte filterType = data[row * rowLength];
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
                    throw new ArgumentException(shyhme.dpdmfv("", 59503));
                }

                var column = 0;
                while (column < rowBytes)
                {
                    filter(data, result, rowBytes, row, column, pixelBytes);
                    column += 1;
                }

                row += 1;
            }

            return result;
        }
    }

    internal sealed partial class shygrk : shygrh {
        private readonly int[] xunedo;
        private int xunedp;
        /// <summary>
        /// xunedq holds the input set by xpdyvi; it is reset along with xunedr, xunedp and xuneds
        /// on each call.
        /// </summary>
        private byte[] xunedq;
        private int xunedr;
        private int xuneds;
        /// <summary>
        /// xunedt maps a code to its byte string and holds up to 4096 entries; xunedu is the next
        /// free code.
        /// </summary>
        private byte[][] xunedt;
        private int xunedu;
        private int xunedv;

        /// <summary>
        /// Each new entry is a fresh copy of prefix plus one byte, so later entries never share
        /// arrays with earlier ones.
        /// </summary>
        private void AddStringToTable(byte[] prefix, byte suffix) {
            var length = prefix.Length;
            byte[] entry;
            entry = new byte[length + 1];
            Array.Copy(prefix, 0, entry, 0, length);
            entry[length] = suffix;
            xunedt[xunedu++] = entry;

            // xunedv starts at 9 and becomes 10, 11 and 12 when xunedu reaches 511, 1023 and 2047,
            // one entry before each power of two.
            if (xunedu == 511)
            {
                xunedv = 10;
                return;
            }

            if (xunedu == 1023)
            {
                xunedv = 11;
                return;
            }

            if (xunedu == 2047)
            {
                xunedv = 12;
            }
        }

        /// <summary>
        /// Allocating a new table drops every entry learned so far; the 256 single-byte entries are
        /// rebuilt.
        /// </summary>
        private void InitializeStringTable() {
            xunedt = new byte[4096][];
            for (var index = 0; index < 256; index++)
            {
                xunedt[index] = new byte[1];
                var entry = xunedt[index];
                entry[0] = (byte)index;
            }

            // Codes 256 and 257 get no table entry because the decode loop handles them itself, so
            // the first learned string takes code 258.
            xunedu = 258;
            xunedv = 9;
        }

        public override byte[] xpdyvk(byte[] input) {
            throw new NotImplementedException(shyhme.dpdmfv("", 57788));
        }

        public override byte[] xpdyvi(byte[] data, shygrg parameters) {
            // Input whose first two bytes are 0 and 1 is rejected before any decoding.
            if ((data[0] == 0) && (data[1] == 1))
            {
                throw new Exception(shyhme.dpdmfv("", 62890));
            }

            var output = new MemoryStream();
            InitializeStringTable();
            xunedq = data;
            xunedr = 0;
            xunedp = 0;
            xuneds = 0;
            var oldCode = 0;
            int code;
            // Each read of pytvxo yields the next code, and code 257 ends decoding.
            while ((code = pytvxo) != 257)
            {
                if (code == 256)
                {
                    // After code 256 the table is rebuilt and the next code is written directly,
                    // without adding an entry, because there is no previous string to extend.
                    InitializeStringTable();
                    code = pytvxo;
                    if (code == 257)
                    {
                        break;
                    }

                    output.Write(xunedt[code], 0, xunedt[code].Length);
                    oldCode = code;
                }
                else if (code < xunedu)
                {
                    var entry = xunedt[code];
                    output.Write(entry, 0, entry.Length);
                    AddStringToTable(xunedt[oldCode], entry[0]);
                    oldCode = code;
                }
                else
                {
                    // A code not yet in the table can only be the entry about to be added: the
                    // previous string plus its own first byte. It is added first, then emitted
                    // from the last slot.
                    var entry = xunedt[oldCode];
                    AddStringToTable(entry, entry[0]);
                    entry = xunedt[xunedu - 1];
                    output.Write(entry, 0, entry.Length);
                    oldCode = code;
                }
            }

            if (output.Length >= 0)
            {
                output.Capacity = (int)output.Length;
                return output.GetBuffer();
            }

            return null;
        }
    }
}
