/*
 * Pairs a short array of fixed length with a settable active flag.
 */
using System.Runtime.CompilerServices;

namespace DrabeRelCode.Extensions
{
    internal sealed class ShortArrayBuffer
    {
        internal ShortArrayBuffer()
        {
        }

        public bool IsActive
        {
            get
            {
                return this.isActive;
            }
            set
            {
                this.isActive = value;
            }
        }

        private bool isActive;

        /// <summary>
        /// The length comes from OpaqueConstants.Get(49); readonly fixes the array reference, but
        /// elements stay writable.
        /// </summary>
        internal readonly short[] Values = new short[OpaqueConstants.Get(49)];
    }
}
