/*
 * Wraps a jagged matrix built once by a caller-supplied factory and returns blocks of its rows. A
 * range past the last row goes to the listener if one is set, and otherwise throws.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class RowBlockSource<T>
    {
        shycym listener = null;

        public shycym Listener { get { return listener; } set { listener = value; } }        

        internal RowBlockSource(int rows, int columns, MatrixFactory factory)
        {
            this.matrix = factory(rows, columns);
        }

        private T[][] matrix;

        public T[][] GetRows(int start, int count)
        {
            // For example, start 8 and count 4 on 10 rows gives 12 > 10, so the range check fires.
            int nextStart = start + count;
            int maxRows = matrix.Length;
            if (nextStart > maxRows)
            {
                if (listener != null)
                {
                    listener.txybkv((shycys)shyhmb.dpdmfl(798));
                }
                else
                {
                    throw new InvalidOperationException(shyhme.dpdmfv("", 61648));
                }
            }
            T[][] block = new T[count][];
            for (int i = shyhmb.dpdmfl(3); i < count; i += shyhmb.dpdmfl(2))
            {
                // Slots hold the matrix's own row arrays rather than copies, and slots the loop
                // skips stay null.
                block[i] = matrix[start + i];
            }
            return block;
        }

        internal delegate T[][] MatrixFactory(int rows, int columns);
    }
}
