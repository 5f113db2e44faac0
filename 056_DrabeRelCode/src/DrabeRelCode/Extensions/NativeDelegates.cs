/*
 * Wraps Marshal.GetDelegateForFunctionPointer so a native function pointer comes back typed as the
 * requested delegate.
 */
using System;
using System.Runtime.InteropServices;

namespace DrabeRelCode.Extensions
{
	internal static class NativeDelegates
	{
		public static TDelegate GetDelegate<TDelegate>(IntPtr functionPointer)
		{
			return (TDelegate)(object)Marshal.GetDelegateForFunctionPointer(functionPointer, typeof(TDelegate));
		}
	}
}
