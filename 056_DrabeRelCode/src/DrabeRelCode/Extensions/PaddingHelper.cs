/*
 * Turns off all compiler warnings, then declares an empty sealed class that cannot be created from
 * outside.
 */
#pragma warning disable

namespace DrabeRelCode.Extensions
{
    sealed class PaddingHelper
    {
        /// <summary>
        /// Being private and the only constructor, it blocks outside instantiation.
        /// </summary>
        private PaddingHelper()
        {
        }
    }
}
