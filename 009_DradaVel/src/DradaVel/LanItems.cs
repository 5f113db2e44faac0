using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace DradaVel
{
	/// <summary>The kinds of computers the network browser lists (netapi32's SV_TYPE_* bits); -1 is all.</summary>
	[Flags]
	public enum ServerType
	{
		All = -1
	}

	/// <summary>
	/// The names of the computers of the given kinds that the Windows network browser knows in
	/// the local domain (netapi32's NetServerEnum).
	/// </summary>
	public class LanItems : IEnumerable<string>
	{
		private const int MAX_PREFERRED_LENGTH = -1;
		private const int NERR_Success = 0;
		private const int ERROR_MORE_DATA = 234;
		private readonly List<string> names = new List<string>();

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct SERVER_INFO_100
		{
			public int sv100_platform_id;
			public string sv100_name;
		}

		[DllImport("netapi32.dll", CharSet = CharSet.Unicode)]
		private static extern int NetServerEnum(string serverName, int level, out IntPtr buffer, int prefMaxLength,
			out int entriesRead, out int totalEntries, ServerType serverType, string domain, IntPtr resumeHandle);

		[DllImport("netapi32.dll")]
		private static extern int NetApiBufferFree(IntPtr buffer);

		public LanItems(ServerType serverType)
		{
			int result = NetServerEnum(null, 100, out IntPtr buffer, MAX_PREFERRED_LENGTH, out int entriesRead, out _, serverType, null, IntPtr.Zero);
			try
			{
				if (result == NERR_Success || result == ERROR_MORE_DATA)
				{
					int size = Marshal.SizeOf(typeof(SERVER_INFO_100));
					for (int i = 0; i < entriesRead; i++)
						names.Add(((SERVER_INFO_100)Marshal.PtrToStructure(new IntPtr(buffer.ToInt64() + i * size), typeof(SERVER_INFO_100))).sv100_name);
				}
			}
			finally
			{
				if (buffer != IntPtr.Zero)
					NetApiBufferFree(buffer);
			}
		}

		public IEnumerator<string> GetEnumerator() => names.GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
