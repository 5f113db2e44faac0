using System;
using System.Runtime.InteropServices;
namespace DrabeRelCode.Extensions
{
    static class TypeCasting
    {
        /// <summary>
        /// Converts a native function pointer to a delegate of the given type
        /// </summary>
        public static T GetDelegate<T>(IntPtr functionPointer)
        {
            return (T)(object)Marshal.GetDelegateForFunctionPointer(
              functionPointer,
              typeof(T));
        }
    }
}
