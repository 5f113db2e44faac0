/*
 * Parses a header from a wcrmjf reader in two stages and returns a wcrmmj frame whose wcrmml info
 * and akjlsb fields carry what was read. wokjgv resets the reader position and runs
 * TryReadFileHeader to get the pixel data offset. It then builds the info and frame and runs
 * TryReadInfoHeader to fill them. A failed check or a thrown exception yields null. Both helpers
 * work on the same reader and its wswfpo position, so TryReadFileHeader must run first.
 */
#pragma warning disable
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class wcrmmi : wcrmmq, wcrmje
    {
        private bool TryReadFileHeader(wcrmjf reader, out int pixelDataOffset)
        {
            // The out value is set before any check so it has a defined value on every early
            // return.
            pixelDataOffset = wcrmye.sqfrgc(3);
            // Input whose first read differs from the expected value is rejected before anything
            // else is read.
            if (reader.jchiia(wcrmye.sqfrgc(3), wcrmye.sqfrgc(2) != 0) != wcrmye.sqfrgc(3615))
                return wcrmye.sqfrgc(3) != 0;

            // The stored size read here, cast to int, must be at least wswfpq; a smaller value is
            // rejected.
            if ((int) reader.jchihz(wcrmye.sqfrgc(9), wcrmye.sqfrgc(3) != 0) < reader.wswfpq)
                return wcrmye.sqfrgc(3) != 0;

            pixelDataOffset = (int) reader.jchihz(wcrmye.sqfrgc(15), wcrmye.sqfrgc(3) != 0);
            // wswfpo is advanced directly by a fixed amount, not by a read, before the second
            // stage begins.
            reader.wswfpo += wcrmye.sqfrgc(92);
            return wcrmye.sqfrgc(2) != 0;
        }

        private bool TryReadInfoHeader(wcrmjf reader, wcrmjg frame, int pixelDataOffset)
        {
            int headerSize = (int) reader.jchihz(wcrmye.sqfrgc(3), wcrmye.sqfrgc(3) != 0);
            // Only three header sizes are accepted; any other value rejects the input before the
            // remaining fields are read.
            if (headerSize != wcrmye.sqfrgc(31) && headerSize != wcrmye.sqfrgc(267) && headerSize != wcrmye.sqfrgc(220))
                return wcrmye.sqfrgc(3) != 0;

            uint width = reader.jchihz(wcrmye.sqfrgc(10), wcrmye.sqfrgc(3) != 0);
            int height = (int) reader.jchihz(wcrmye.sqfrgc(4), wcrmye.sqfrgc(3) != 0);
            int planes = reader.jchiia(wcrmye.sqfrgc(54), wcrmye.sqfrgc(3) != 0);
            int bitCount = reader.jchiia(wcrmye.sqfrgc(92), wcrmye.sqfrgc(3) != 0);
            int compression = (int) reader.jchihz(wcrmye.sqfrgc(74), wcrmye.sqfrgc(3) != 0);
            int imageSize = (int) reader.jchihz(wcrmye.sqfrgc(40), wcrmye.sqfrgc(3) != 0);
            int xResolution = (int) reader.jchihz(wcrmye.sqfrgc(103), wcrmye.sqfrgc(3) != 0);
            int yResolution = (int) reader.jchihz(wcrmye.sqfrgc(106), wcrmye.sqfrgc(3) != 0);
            uint colorsUsed = reader.jchihz(wcrmye.sqfrgc(75), wcrmye.sqfrgc(3) != 0);
            // This value is read and discarded.
            reader.jchihz(wcrmye.sqfrgc(85), wcrmye.sqfrgc(3) != 0);

            // A zero imageSize skips this bound; otherwise the data placed at pixelDataOffset must
            // fit within wswfpq, so offset 54 plus size 100 against wswfpq 120 is rejected.
            if (imageSize != 0 && imageSize + pixelDataOffset > reader.wswfpq)
                return wcrmye.sqfrgc(3) != 0;

            wcrmml info = (wcrmml) frame.wjdbyh;
            // Only two compression values pass, and compression also selects the format for one
            // bit count below.
            if (compression != 0 && compression != wcrmye.sqfrgc(20))
                return wcrmye.sqfrgc(3) != 0;

            info.hbabmn = pixelDataOffset;
            // The recorded position is the current reader position plus the declared header size.
            info.hbabml = reader.wswfpo + headerSize;
            frame.akjlsb.xexyev = width;
            // Math.Abs throws on int.MinValue, and wokjgv's catch turns that into a null result.
            frame.akjlsb.xexyen = (uint) Math.Abs(height);
            frame.akjlsb.xexyeq = xResolution;
            frame.akjlsb.xexyeu = yResolution;
            // The sign information of height is kept in hbabmm, while xexyen holds only its
            // magnitude.
            info.hbabmm = height < wcrmye.sqfrgc(3);

            // Each branch accepts one planes/bitCount pair and sets xexyer; the last three also
            // copy colorsUsed into xexyem.
            if (planes == wcrmye.sqfrgc(2) && bitCount == wcrmye.sqfrgc(103))
            {
                frame.akjlsb.xexyer = (wcrmjh.ofdcjg) wcrmye.sqfrgc(47);
                return wcrmye.sqfrgc(2) != 0;
            }

            if (planes == wcrmye.sqfrgc(2) && bitCount == wcrmye.sqfrgc(75))
            {
                frame.akjlsb.xexyer = (wcrmjh.ofdcjg) (compression == 0 ? wcrmye.sqfrgc(47) : wcrmye.sqfrgc(4));
                return wcrmye.sqfrgc(2) != 0;
            }

            if (planes == wcrmye.sqfrgc(2) && bitCount == wcrmye.sqfrgc(4))
            {
                frame.akjlsb.xexyer = (wcrmjh.ofdcjg) wcrmye.sqfrgc(72);
                frame.akjlsb.xexyem = colorsUsed;
                return wcrmye.sqfrgc(2) != 0;
            }

            if (planes == wcrmye.sqfrgc(2) && bitCount == wcrmye.sqfrgc(10))
            {
                frame.akjlsb.xexyer = (wcrmjh.ofdcjg) wcrmye.sqfrgc(29);
                frame.akjlsb.xexyem = colorsUsed;
                return wcrmye.sqfrgc(2) != 0;
            }

            if (planes == wcrmye.sqfrgc(2) && bitCount == wcrmye.sqfrgc(2))
            {
                frame.akjlsb.xexyer = (wcrmjh.ofdcjg) wcrmye.sqfrgc(10);
                frame.akjlsb.xexyem = colorsUsed;
                return wcrmye.sqfrgc(2) != 0;
            }

            // Any planes/bitCount pair not matched above is rejected.
            return wcrmye.sqfrgc(3) != 0;
        }

        public wcrmjg wokjgv(wcrmjf reader, wcrmam settings)
        {
            try
            {
                // The position is reset so parsing does not depend on where earlier use left the
                // reader.
                reader.wswfpo = wcrmye.sqfrgc(3);
                int pixelDataOffset;
                if (!TryReadFileHeader(reader, out pixelDataOffset))
                    return null;

                // The info is built from the reader's wswfpp and wswfpq, and the frame keeps this
                // codec.
                wcrmml info = new wcrmml(reader.wswfpp, reader.wswfpq);
                wcrmjg frame = new wcrmmj(this, info, settings);
                if (!TryReadInfoHeader(reader, frame, pixelDataOffset))
                    return null;

                return frame;
            }
            catch (System.Exception)
            {
            }

            // Reached only after an exception; every exception is swallowed and reported as null.
            return null;
        }
    }
}
