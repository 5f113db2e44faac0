/*
 * Bit helpers for the hash's mixing: rotating a 64-bit word left and reading a 64-bit word from a
 * byte array in host byte order.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal static class Murmurhash3
	{
		public static ulong RotateLeft(ulong value, int bits)
		{
			return value << (bits & upnrho.qvqupb(161)) | value >> (upnrho.qvqupb(50) - bits & upnrho.qvqupb(161));
		}
		public static ulong GetUInt64(byte[] data, int index)
		{
			return BitConverter.ToUInt64(data, index);
		}
	}
}
