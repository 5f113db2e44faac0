/*
 * Holds one metric pair: the constructor calls Read, which takes a ushort advance and then a short
 * side bearing from wibgsv. Any failure is wrapped in an InvalidOperationException.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class LongHorizontalMetric : upnqrk
	{
		public const string Tag = "----";

		public ushort Advance;

		public short SideBearing;

		public LongHorizontalMetric(upnqri font) : base(font, upnrhr.qvqupl("", 59975))
		{
			Read();
		}

		public void Read()
		{
			try
			{
				Advance = wibgsv.hfegqf();
				SideBearing = wibgsv.hfegqe();
			}
			catch (Exception innerException)
			{
				throw new InvalidOperationException(upnqhu.dfjwga, innerException);
			}
		}
	}
}
