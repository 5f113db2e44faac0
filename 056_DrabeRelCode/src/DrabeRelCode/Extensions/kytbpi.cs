/*
 * Wraps one archive entry, exposing its teeyaz path whole and as a bare file name, and extracting
 * it with a kytbms mode picked by the overwrite flag.
 */
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal sealed class kytbpi
	{
		private readonly kytbnc entry;

		public kytbpi(kytbnc archiveEntry)
		{
			entry = archiveEntry;
		}

		public int dexyat => (int)entry.teeybl;

		public string Name => Path.GetFileName(entry.teeyaz);

		public string dexyau => entry.teeyaz;

		internal void tljmgq(string destinationPath, bool overwrite)
		{
			entry.rawyot(destinationPath, (kytbms)((!overwrite) ? kytdkl.bpqynq(9) : kytdkl.bpqynq(2)));
		}
	}
}
