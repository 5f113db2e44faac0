/*
 * Wraps an archive read from a stream and lazily yields kytbpi wrappers over selected entries
 * until it is disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace DrabeRelCode.Extensions
{
	internal sealed class kytbph : IDisposable
	{
		private kytbme archive;

		public kytbph(Stream stream, kytbpg mode, bool leaveOpen)
		{
			archive = kytbme.litthi(stream);
		}

		public IEnumerable<kytbpi> ixkhrk
		{
			get
			{
				// Keeps only entries whose teeybo flag, taken as 0 or 1, equals kytdkl.bpqynq(3).
				foreach (kytbnc entry in archive.Where((kytbnc y) => (y.teeybo ? 1 : 0) == kytdkl.bpqynq(3)))
				{
					yield return new kytbpi(entry);
				}
			}
		}

		void IDisposable.Dispose()
		{
			archive.Dispose();
			archive = null;
		}
	}
}
