/*
 * Keeps a jagged array built once by a caller-supplied allocator and returns new outer arrays that
 * reference a run of its rows; a request running past the last row goes to the optional handler,
 * or throws when none is set.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrivt<T>
    {
        internal delegate T[][] xofnms(int rowCount, int columnCount);
        private wcrivq errorHandler;
        private T[][] rows;
        internal wcrivt(int rowCount, int columnCount, wcrivt<T>.xofnms allocator)
        {
            this.errorHandler = null;
            this.rows = allocator(rowCount, columnCount);
        }
        public wcrivq pwkoyx
        {
            get
            {
                return this.errorHandler;
            }
            set
            {
                this.errorHandler = value;
            }
        }
        public T[][] noeybt(int start, int count)
        {
            // For example, start 3 and count 4 over 5 rows gives end 7, which exceeds 5.
            int end = start + count;
            int length = this.rows.Length;
            if (end > length)
            {
                if (this.errorHandler != null)
                {
                    this.errorHandler.bkkjpn((wcrivw)wcrmye.sqfrgc(96));
                }
                else
                {
                    throw new InvalidOperationException(wcrmyh.sqfrgm("╽╒┞┫┪╽┎┤┳┮┥┤┮┯┠┤┳┥┫┡┫╰┥┠┥┯┶┫┤╫┷┤┪┯┵", 61508));
                }
            }
            // The new array holds references, so its inner arrays stay shared with this instance.
            T[][] result = new T[count][];
            for (int i = wcrmye.sqfrgc(3); i < count; i += wcrmye.sqfrgc(2))
            {
                result[i] = this.rows[start + i];
            }
            return result;
        }
    }
}
