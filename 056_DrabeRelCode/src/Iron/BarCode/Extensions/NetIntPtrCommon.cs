/*
 * Chooses one of two values based on the process pointer size reported by IntPtr.Size.
 */
using System;
namespace Iron.BarCode.Extensions;

internal static class NetIntPtrCommon
{
	internal static int GetArchitectureValue()
	{
		if (IntPtr.Size != rvedlt.kjgjbw(3))
		{
			return rvedlt.kjgjbw(1110);
		}
		return rvedlt.kjgjbw(1111);
	}
}
