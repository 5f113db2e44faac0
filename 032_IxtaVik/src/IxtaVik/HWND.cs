/*
 * Fixed IntPtr values from -2 through 1, exposed as named static fields.
 */
using System;

namespace IxtaVik
{
	public static class HWND
	{
		public static IntPtr NoTopMost = new IntPtr(-2);
		public static IntPtr TopMost = new IntPtr(-1);
		public static IntPtr Top = new IntPtr(0);
		public static IntPtr Bottom = new IntPtr(1);
	}
}
