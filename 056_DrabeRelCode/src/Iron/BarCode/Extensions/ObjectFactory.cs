/*
 * Builds a managed wrapper for a native record. It reads an aieuwb from the pointer, and the value
 * of its tadttv field picks one of three wrapper types; any other value throws
 * NotImplementedException.
 */
using System;
using System.Runtime.InteropServices;

namespace Iron.BarCode.Extensions
{
	internal class ObjectFactory
	{
		public static aieuwa FromPointer(IntPtr pointer)
		{
			return FromNative(Marshal.PtrToStructure<aieuwb>(pointer));
		}

		public static aieuwa FromNative(aieuwb native)
		{
			switch ((aieuvy)native.tadttv)
			{
			case aieuvy.mhsoio:
				return new aieuwc(native);
			case aieuvy.mhsoip:
				return new aieuwd(native);
			case aieuvy.mhsoiq:
				return new aieuwe(native);
			default:
				throw new NotImplementedException();
			}
		}
	}
}
