/*
 * Decodes a base64 body from an input stream, one byte at a time or in blocks, and checks it
 * against a 24-bit checksum given on a line starting with '='. A dash-led line after the body ends
 * the current block: Read returns -1 and sets a flag so the next read starts a fresh block,
 * re-parsing headers through svahse when the stream was built with headers. When the clear-text
 * flag is on, bytes pass through undecoded instead; a line starting with two dashes leaves that
 * mode. Decoded bytes go through a three-slot buffer and its read index, and each decoded byte
 * read through ReadByte or Read is also passed to the checksum object.
 */
using System;
using System.Collections;
using System.IO;

namespace DrabeRelCode.Extensions
{

    internal sealed partial class upnonl : upnnbj
    {
        /// <summary>
        /// Maps the 64 base64 alphabet characters to their 6-bit values; every other entry stays 0.
        /// </summary>
        private static readonly byte[] napwrv;

        private Stream napwrt;

        private bool napwrw;

        private int[] napwrx;

        /// <summary>
        /// Next slot of napwrx to return; 3 means the buffer is empty and another group of four
        /// characters must be decoded.
        /// </summary>
        private int napwry;

        /// <summary>
        /// Gets each decoded byte through yoyfln and is reset by yoyflp; its nrmcqy value is
        /// compared with the checksum line.
        /// </summary>
        private upnons napwrz;

        /// <summary>
        /// Set once the '=' checksum line has been read and matched, so every later call reads
        /// fresh input from the stream.
        /// </summary>
        private bool napwsa;

        private bool napwsb;

        private string napwsc;

        /// <summary>
        /// True at the start of a clear-text line, so a leading '-' is handled as a marker.
        /// </summary>
        private bool napwsd;

        private bool napwse;

        private bool napwsf;

        /// <summary>
        /// svahsi returns every entry except the first.
        /// </summary>
        private IList napwsg;

        /// <summary>
        /// Previous raw clear-text byte, used to treat "\r\n" as one line break.
        /// </summary>
        private int napwsh;

        private bool napwsi;

        static upnonl()
        {
            napwrv = new byte[128];
            for (int i = 'A'; i <= 'Z'; i++)
            {
                napwrv[i] = (byte)(i - 'A');
            }

            for (int i = 'a'; i <= 'z'; i++)
            {
                napwrv[i] = (byte)(i - 'a' + 26);
            }

            for (int i = '0'; i <= '9'; i++)
            {
                napwrv[i] = (byte)(i - '0' + 52);
            }

            napwrv['+'] = 62;
            napwrv['/'] = 63;
        }

        /// <summary>
        /// Writes decoded bytes to the end of output and returns the index of the first valid one,
        /// so the caller can read from there up to slot 2. For example, "QQ==" hits the in2 branch:
        /// it sets only output[2] and returns 2. A full group sets slots 0 to 2 and returns 0. A
        /// missing fourth character (in3 below zero) means the input ended mid-group.
        /// </summary>
        private int DecodeQuad(int in0, int in1, int in2, int in3, int[] output)
        {
            if (in3 < 0)
            {
                throw new EndOfStreamException("DEVGOODWILL");
            }

            int b1;
            int b2;
            int b3;
            int b4;
            if (in2 == '=')
            {
                b1 = napwrv[in0] & 0xff;
                b2 = napwrv[in1] & 0xff;
                output[2] = ((b1 << 2) | (b2 >> 4)) & 0xff;
                return 2;
            }

            if (in3 == '=')
            {
                b1 = napwrv[in0];
                b2 = napwrv[in1];
                b3 = napwrv[in2];
                output[1] = ((b1 << 2) | (b2 >> 4)) & 0xff;
                output[2] = ((b2 << 4) | (b3 >> 2)) & 0xff;
                return 1;
            }

            b1 = napwrv[in0];
            b2 = napwrv[in1];
            b3 = napwrv[in2];
            b4 = napwrv[in3];
            output[0] = ((b1 << 2) | (b2 >> 4)) & 0xff;
            output[1] = ((b2 << 4) | (b3 >> 2)) & 0xff;
            output[2] = ((b3 << 6) | b4) & 0xff;
            return 0;
        }

        public upnonl(Stream input)
            : this(input, true)
        {
        }

        public upnonl(Stream input, bool hasHeaders)
        {
            // Kept true until headers are parsed so the object starts in the "new block" state; it
            // is cleared at the end.
            napwrw = true;
            napwrx = new int[3];
            napwry = 3;
            napwrz = new upnons();
            napwsb = true;
            napwsg = upnnar.fbjmvo();
            napwrt = input;
            napwsb = hasHeaders;
            if (hasHeaders)
            {
                svahse();
            }

            napwrw = false;
        }

        public bool svahsf()
        {
            return napwse;
        }

        public bool svahsg()
        {
            return napwsi;
        }

        public string svahsh()
        {
            return napwsc;
        }

        /// <summary>
        /// Returns null when the list has one entry or none.
        /// </summary>
        public string[] svahsi()
        {
            if (napwsg.Count <= 1)
            {
                return null;
            }

            string[] headers = new string[napwsg.Count - 1];
            for (int i = 0; i != headers.Length; i++)
            {
                headers[i] = (string)napwsg[i + 1];
            }

            return headers;
        }

        private int ReadSkippingSpaces()
        {
            int c;
            do
            {
                c = napwrt.ReadByte();
            }
            while (c == ' ' || c == '\t');

            return c;
        }

        private int ReadSkippingWhitespace()
        {
            int c;
            do
            {
                c = napwrt.ReadByte();
            }
            while (c == ' ' || c == '\t' || c == '\r' || c == '\n');

            return c;
        }

        /// <summary>
        /// A line break sets the line-start flag. A '-' at line start followed by a second '-' ends
        /// clear-text mode and flags a new block, returning that second '-'. Any other byte after
        /// the '-' is dropped along with it, and the byte after it is returned.
        /// </summary>
        private int ReadClearTextByte()
        {
            int c = napwrt.ReadByte();
            if (c == '\r' || (c == '\n' && napwsh != '\r'))
            {
                napwsd = true;
            }
            else if (napwsd && c == '-')
            {
                c = napwrt.ReadByte();
                if (c == '-')
                {
                    napwse = false;
                    napwsf = true;
                    napwrw = true;
                }
                else
                {
                    c = napwrt.ReadByte();
                }

                napwsd = false;
            }
            else if (c != '\n' && napwsh != '\r')
            {
                napwsd = false;
            }

            // Stored before the EOF check so a -1 also counts as the previous byte.
            napwsh = c;
            if (c < 0)
            {
                napwsi = true;
            }

            return c;
        }

        private int ReadClearTextBlock(byte[] buffer, int offset, int count)
        {
            int pos = offset;
            try
            {
                int end = offset + count;
                while (pos < end)
                {
                    int c = ReadClearTextByte();
                    if (c == -1)
                    {
                        break;
                    }

                    buffer[pos++] = (byte)c;
                }
            }
            catch (IOException ex)
            {
                // An IO error after some bytes were copied is swallowed, and the partial count is
                // returned; it is rethrown only if nothing was read.
                if (pos == offset)
                {
                    throw ex;
                }
            }

            return pos - offset;
        }

        /// <summary>
        /// Decodes a new group of four only when the buffer is used up or the checksum has been
        /// read, skipping spaces and tabs inside a line.
        /// </summary>
        private int ReadDecodedByte()
        {
            if (napwry > 2 || napwsa)
            {
                int c = ReadSkippingSpaces();
                if (c == '\n' || c == '\r')
                {
                    // After a line break, the first non-blank character decides the case: '='
                    // starts the checksum line and '-' ends the block. Anything else falls through
                    // and is decoded as data.
                    c = ReadSkippingWhitespace();
                    if (c == '=')
                    {
                        // The checksum must decode to three full bytes, so DecodeQuad must return
                        // 0. For example, bytes 0x12, 0x34 and 0x56 give 0x123456.
                        napwry = DecodeQuad(ReadSkippingSpaces(), ReadSkippingSpaces(), ReadSkippingSpaces(), ReadSkippingSpaces(), napwrx);
                        if (napwry != 0)
                        {
                            throw new IOException("DEVSTERN");
                        }

                        napwsa = true;
                        int checksum = ((napwrx[0] & 0xff) << 16) | ((napwrx[1] & 0xff) << 8) | (napwrx[2] & 0xff);
                        if (checksum != napwrz.nrmcqy)
                        {
                            throw new IOException("DEVWATERMARKS");
                        }

                        // Goes back through ReadByte, so the line after the checksum is processed
                        // as well.
                        return ReadByte();
                    }

                    if (c == '-')
                    {
                        // Drops the rest of the dash line, then requires that the checksum was
                        // seen before closing the block.
                        while ((c = napwrt.ReadByte()) >= 0)
                        {
                            if (c == '\n' || c == '\r')
                            {
                                break;
                            }
                        }

                        if (!napwsa)
                        {
                            throw new IOException("DEVPASTOR");
                        }

                        napwsa = false;
                        napwrw = true;
                        // Empties the buffer so the next block starts decoding fresh.
                        napwry = 3;
                        if (c < 0)
                        {
                            napwsi = true;
                        }

                        return -1;
                    }
                }

                if (c < 0)
                {
                    napwsi = true;
                    return -1;
                }

                napwry = DecodeQuad(c, ReadSkippingSpaces(), ReadSkippingSpaces(), ReadSkippingSpaces(), napwrx);
            }

            // Returns the next buffered byte; after padding, the index starts at 1 or 2, so only
            // real bytes are returned.
            return napwrx[napwry++];
        }

        public override int ReadByte()
        {
            // Runs at the start of each block: it re-reads headers if headers are enabled and
            // resets the checksum before any byte of the new block is counted.
            if (napwrw)
            {
                if (napwsb)
                {
                    svahse();
                }

                napwrz.yoyflp();
                napwrw = false;
            }

            // Clear-text bytes bypass both decoding and the checksum.
            if (napwse)
            {
                return ReadClearTextByte();
            }

            int c = ReadDecodedByte();
            napwrz.yoyfln(c);
            return c;
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Unlike ReadByte, this start-of-block path does not reset the checksum object and is
            // skipped when count is zero.
            if (napwrw && count > 0)
            {
                if (napwsb)
                {
                    svahse();
                }

                napwrw = false;
            }

            if (napwse)
            {
                return ReadClearTextBlock(buffer, offset, count);
            }

            int pos = offset;
            try
            {
                int end = offset + count;
                while (pos < end)
                {
                    int c = ReadDecodedByte();
                    if (c == -1)
                    {
                        break;
                    }

                    // Only bytes actually stored in the buffer are passed to the checksum; the -1
                    // that ends a block is not.
                    napwrz.yoyfln(c);
                    buffer[pos++] = (byte)c;
                }
            }
            catch (IOException ex)
            {
                if (pos == offset)
                {
                    throw ex;
                }
            }

            return pos - offset;
        }

        public override void Close()
        {
            // Hands the underlying stream to upnnar.fbjmvx before the base class closes this
            // stream.
            upnnar.fbjmvx(napwrt);
            base.Close();
        }
    }

}
