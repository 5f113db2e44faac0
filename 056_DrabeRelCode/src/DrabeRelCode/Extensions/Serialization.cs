using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    ///     Reads source data from a stream in fixed-size blocks.
    /// </summary>
    internal sealed class StreamSourceReader : wbblrn
    {
        private const int BufferSize = 4096;

        /// <summary>
        ///     Receives errors and warnings raised while reading.
        /// </summary>
        private wbblqo owner;

        /// <summary>
        ///     Source stream.
        /// </summary>
        private Stream stream;

        /// <summary>
        ///     Buffer used for reading bytes.
        /// </summary>
        private byte[] buffer;

        /// <summary>
        ///     Is the next call to <see cref="rncywh" /> the first read?
        /// </summary>
        private bool startOfFile;

        /// <summary>
        ///     Create a new instance of StreamSourceReader.
        /// </summary>
        /// <param name="dal">
        ///     Receives errors and warnings raised while reading.
        /// </param>
        public StreamSourceReader(wbblqo dal)
        {
            owner = dal;
            // Must hold at least two bytes for the end marker, and its length must stay equal to
            // the 4096 passed to Read.
            buffer = new byte[4096];
        }

        /// <summary>
        ///     Set the source stream and rewind it.
        /// </summary>
        /// <param name="dam">
        ///     The new source stream.
        /// </param>
        public void omilbp(Stream dam)
        {
            stream = dam;
            mwsqgi(null, 0);
            // Stream.Seek throws on a non-seekable stream.
            stream.Seek(0, SeekOrigin.Begin);
        }

        public override void rncywg()
        {
            // The constructor leaves this false, so this must be called before reading for empty
            // input to be detected.
            startOfFile = true;
        }

        public override bool rncywh()
        {
            // Read from the source stream.
            int count = stream.Read(buffer, 0, 4096);

            if (count <= 0)
            {
                // startOfFile is set only by rncywg and cleared after every read, so InputEmpty is
                // reported only when the first read after rncywg gets no bytes.
                if (startOfFile)
                {
                    owner.mrmcrn(wbblqq.InputEmpty);
                }

                // rncywh always returns true; once the stream is exhausted, each further call
                // supplies the two-byte end marker again along with InputEnd.
                owner.mrmcrq(wbblqq.InputEnd);

                // Insert a fake end marker.
                buffer[0] = 0xFF;
                buffer[1] = 0xD9;
                count = 2;
            }

            mwsqgi(buffer, count);

            // Reset flag.
            startOfFile = false;

            return true;
        }
    }

    /// <summary>
    ///     Indexed access to a set of rows, optionally through a subset map.
    /// </summary>
    internal sealed class RowBuffer
    {
        private byte[][] rows;

        /// <summary>
        ///     Subsetting map.
        /// </summary>
        private int[] rowMap;

        /// <summary>
        ///     Subset offset. Added to the index into <see cref="rowMap" />.
        /// </summary>
        private int rowOffset;

        /// <summary>
        /// With a map, i is offset and then mapped. Example: rowOffset 2, rowMap {5,6,7,8}, so
        /// this[1] returns rows[8].
        /// </summary>
        public byte[] this[int i] => rowMap == null
            ? rows[i]
            : rows[rowMap[
                i + rowOffset]];

        /// <summary>
        ///     Set our buffer.
        /// </summary>
        /// <param name="dan">Our buffer, or a jagged array if using a subset.</param>
        /// <param name="dao">The subset map.</param>
        /// <param name="dap">The subset offset</param>
        public void efjqvc(
            byte[][] dan, int[] dao = null, int dap = 0)
        {
            rows = dan;
            rowMap = dao;
            rowOffset = dap;
        }
    }

    /// <summary>
    ///     Reports an error as soon as it is created.
    /// </summary>
    internal sealed class UnsupportedModule : wbblrv
    {
        /// <summary>
        ///     Create a new instance of UnsupportedModule.
        /// </summary>
        /// <param name="daq">
        ///     Receives the error.
        /// </param>
        public UnsupportedModule(wbblqo daq)
        {
            daq.mrmcrn(wbblqq.NotSupported);
        }
    }
}
