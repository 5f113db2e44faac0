/*
 * Exposes one source object as an IEnumerable<T> by handing out a new AlibabaEnumerator over the
 * same stored source on every GetEnumerator call.
 */
using System.Collections;
using System.Collections.Generic;

namespace LORRADEX
{
    public class AlibabaEnumerable<T> : IEnumerable<T> where T : AlibabaEnumerableObject
    {
        private readonly T _source;

        public AlibabaEnumerable(T source)
        {
            this._source = source;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new AlibabaEnumerator<T>(_source);
        }

        /// <summary>
        /// The non-generic form also builds a fresh enumerator, so foreach through either interface
        /// starts its own pass.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return new AlibabaEnumerator<T>(_source);
        }
    }
}
