/*
 * Adapts an AlibabaObjectEnumerator to IEnumerator<T> by forwarding MoveNext, Reset and Current to
 * it and casting each item to T.
 */
using System.Collections;
using System.Collections.Generic;

namespace LORRADEX
{
    public class AlibabaEnumerator<T> : IEnumerator<T> 
        where T : AlibabaEnumerableObject
    {
        private AlibabaObjectEnumerator _objectEnumerator;

        public AlibabaEnumerator(T source)
        {
            _objectEnumerator = new AlibabaObjectEnumerator(source);
        }

        /// <summary>
        /// The cast goes through object so the compiler accepts it; an item that is not a T throws
        /// InvalidCastException when read.
        /// </summary>
        public T Current => (T)(object)_objectEnumerator.Current;

        object IEnumerator.Current => _objectEnumerator.Current;

        /// <summary>
        /// Holds nothing of its own to release, so disposing does nothing.
        /// </summary>
        public void Dispose()
        {            
        }

        public bool MoveNext()
        {
            return _objectEnumerator.MoveNext();
        }

        public void Reset()
        {
            _objectEnumerator.Reset();
        }
    }
}
