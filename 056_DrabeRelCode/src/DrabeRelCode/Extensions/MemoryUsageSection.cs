/*
 * Records total physical memory, then four memory counters summed over every running process, as
 * values on the ngncws member. Nothing is written when the ISystemInformation service cannot be
 * obtained. SelectCode is a separate static lookup.
 */
using System.Diagnostics;
using Torsavex.Licensing;

namespace DrabeRelCode.Extensions;

internal sealed class MemoryUsageSection(kysyae section) : kysxyt(section)
{
	public override void wugiif()
	{
		// The four totals start at zero, so a process whose reads all fail adds nothing.
		long workingSet = 0L;
		long privateMemory = 0L;
		long pagedMemory = 0L;
		long pagedSystemMemory = 0L;
		ISystemInformation systemInformation = LicenseServices.Current.GetService(typeof(ISystemInformation)) as ISystemInformation;
		// Returning here skips all writes, including the per-process totals.
		if (systemInformation == null)
		{
			return;
		}
		ngncws.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("Hw{q\u007fjn", 61970), kytdkl.bpqynq(875)), systemInformation.TotalPhysicalMemory);
		Process[] processes = Process.GetProcesses();
		for (int i = 0; i < processes.Length; i++)
		{
			Process process = processes[i];
			// A process can throw partway through, for example if it has exited; counters already
			// added for it stay in the totals, and the loop moves on.
			try
			{
				workingSet += process.WorkingSet64;
				pagedSystemMemory += process.PagedSystemMemorySize64;
				privateMemory += process.PrivateMemorySize64;
				pagedMemory += process.PagedMemorySize64;
			}
			catch
			{
			}
		}
		ngncws.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("", 63064), kytdkl.bpqynq(511)), workingSet);
		ngncws.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("HQha_\u007fA{vti|", 59123), kytdkl.bpqynq(876)), pagedMemory);
		ngncws.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("HSng{~A{vti|", 63352), kytdkl.bpqynq(877)), pagedSystemMemory);
		ngncws.xiqfwl(kysykl.gknwmm(kytdko.bpqyoa("Hu{q\u007fnT{vti|", 60025), kytdkl.bpqynq(878)), privateMemory);
	}

	internal static int SelectCode(int value)
	{
		// Ten inputs have their own negative result; for example 173 returns -40, while 160 falls
		// to the default of -1.
		switch (value)
		{
		case 158:
			return -24;
		case 162:
			return -35;
		case 168:
			return -29;
		case 172:
			return -23;
		case 173:
			return -40;
		case 175:
			return -45;
		case 176:
			return -18;
		case 177:
			return -39;
		case 179:
			return -43;
		case 184:
			return -47;
		default:
			return -1;
		}
	}
}
