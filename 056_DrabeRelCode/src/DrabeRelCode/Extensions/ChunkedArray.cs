using System;
using DrabeRelCode.Exceptions;
using ZXing;
using ZXing.QrCode;
using ZXing.QrCode.Internal;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Wraps a jagged array and hands out ranges of its rows.
    /// </summary>
    internal sealed class ChunkedArray<T>
    {
        private wbblqk reporter;
        private T[][] rows;
        internal delegate T[][] RowsFactory(int first, int second);
        internal ChunkedArray(int first, int second, ChunkedArray<T>.RowsFactory factory)
        {
            this.reporter = null;
            this.rows = factory(first, second);
        }

        public wbblqk Reporter
        {
            get { return this.reporter; }
            set { this.reporter = value; }
        }

        /// <summary>
        /// Retrieves a range of rows. A range that reaches past the end is reported to the reporter.
        /// </summary>
        /// <param name="startIndex">Start index of the range</param>
        /// <param name="length">Length of the range</param>
        /// <returns>Array holding the rows of the range</returns>
        public T[][] GetChunk(int startIndex, int length)
        {
            int endIndex = startIndex + length;

            if (endIndex > this.rows.Length)
            {
                wbblqk reporterCopy = this.reporter;

                if (reporterCopy != null)
                {
                    this.reporter.mrmcrn((wbblqq)wbbqdx.ivdtqr(798));
                }
                else
                {
                    throw new InvalidOperationException("");
                }
            }

            T[][] array = new T[length][];

            for (int i = 0; i < length; i += 1)
            {
                array[i] = this.rows[startIndex + i];
            }

            return array;
        }
    }
}
