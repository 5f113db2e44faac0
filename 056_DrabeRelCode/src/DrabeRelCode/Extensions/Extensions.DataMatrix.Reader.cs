/*
 * Checks a byte stream for a signature and then walks its marker segments, collecting header
 * values into a wcrmmn result. wokjgv resets the reader position, checks the signature with
 * wokjgs, steps past it and wraps the reader's buffer in a wcrmmp. It then runs wokjgu and loops
 * on wokjgq, testing each step with wokjgr and then wokjgt. The result is returned only when both
 * tests matched at least once; every other outcome, including any exception, gives null.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class wcrmmm : wcrmmq, wcrmje
    {
        /// <summary>
        /// Reads a length field and a prefix and marker byte. It returns false when the prefix does
        /// not match or the marker is the stop value. Markers equal to one value or within one
        /// range advance the position by a fixed amount only; all others also skip segmentLength
        /// bytes.
        /// </summary>
        bool wokjgq(wcrmjf reader)
        {
            int segmentLength = reader.jchiia(wcrmye.sqfrgc(9), wcrmye.sqfrgc(2) != 0);
            byte prefix = reader.jchihy(wcrmye.sqfrgc(3));
            int marker = reader.jchihy(wcrmye.sqfrgc(2));
            if (prefix != wcrmye.sqfrgc(27))
            {
                return wcrmye.sqfrgc(3) != 0;
            }
            if (marker == wcrmye.sqfrgc(2278))
            {
                return wcrmye.sqfrgc(3) != 0;
            }
            if (marker == wcrmye.sqfrgc(2) || (marker >= wcrmye.sqfrgc(1827) && marker <= wcrmye.sqfrgc(2335)))
            {
                reader.wswfpo += wcrmye.sqfrgc(9);
            }
            else
            {
                reader.wswfpo += wcrmye.sqfrgc(9) + segmentLength;
            }
            return wcrmye.sqfrgc(2) != 0;
        }

        /// <summary>
        /// Compares a value read at a fixed offset with a fixed signature constant.
        /// </summary>
        bool wokjgs(wcrmjf reader)
        {
            return reader.jchiia(wcrmye.sqfrgc(3), wcrmye.sqfrgc(2) != 0) == wcrmye.sqfrgc(3617);
        }

        /// <summary>
        /// Accepts markers in either of two ranges. Height is read before width, and they are
        /// stored as xexyen and xexyev respectively.
        /// </summary>
        bool wokjgt(wcrmjf reader, wcrmjg result)
        {
            int marker = reader.jchiia(wcrmye.sqfrgc(3), wcrmye.sqfrgc(2) != 0);
            if ((marker < wcrmye.sqfrgc(3618) || marker > wcrmye.sqfrgc(3619))
                && (marker < wcrmye.sqfrgc(3620) || marker > wcrmye.sqfrgc(3621)))
            {
                return wcrmye.sqfrgc(3) != 0;
            }
            int height = reader.jchiia(wcrmye.sqfrgc(29), wcrmye.sqfrgc(2) != 0);
            int width = reader.jchiia(wcrmye.sqfrgc(47), wcrmye.sqfrgc(2) != 0);
            result.akjlsb.xexyev = (uint)width;
            result.akjlsb.xexyen = (uint)height;
            return wcrmye.sqfrgc(2) != 0;
        }

        public wcrmjg wokjgv(wcrmjf reader, wcrmam options)
        {
            try
            {
                // Resetting the position lets the same reader be checked again from the start.
                reader.wswfpo = wcrmye.sqfrgc(3);
                if (!this.wokjgs(reader))
                {
                    return null;
                }
                reader.wswfpo += wcrmye.sqfrgc(9);
                // The source keeps the reader's buffer and length for wcrmmn, which hands them on
                // later in uuddjq.
                wcrmmp source = new wcrmmp(reader.wswfpp, reader.wswfpq);
                wcrmjg result = new wcrmmn(this, source, options);
                if (!this.wokjgu(reader, result))
                {
                    return null;
                }
                bool foundFirst = wcrmye.sqfrgc(3) != 0;
                bool foundSecond = wcrmye.sqfrgc(3) != 0;
                while (this.wokjgq(reader))
                {
                    if (this.wokjgr(reader, result))
                    {
                        foundFirst = wcrmye.sqfrgc(2) != 0;
                    }
                    else if (this.wokjgt(reader, result))
                    {
                        foundSecond = wcrmye.sqfrgc(2) != 0;
                    }
                }
                // The non-short-circuit & still needs both flags to be true.
                if (foundFirst & foundSecond)
                {
                    return result;
                }
            }
            catch (Exception)
            {
            }
            // Reached when either test never matched or an exception was swallowed by the empty
            // catch.
            return null;
        }
    }
}
