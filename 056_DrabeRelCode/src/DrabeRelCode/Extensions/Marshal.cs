using System;
using System.Runtime.InteropServices;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Provides typed conversion of native function pointers to delegates.
    /// </summary>
    internal static class Marshal
    {
        /// <summary>
        /// Converts a native function pointer to a delegate of the given type.
        /// </summary>
        public static T GetDelegateForFunctionPointer<T>(IntPtr funcPtr)
        {
            return (T)(object)System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(funcPtr, typeof(T));
        }
    }
}
