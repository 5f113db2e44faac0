/*
 * Reads a ushort advance followed by a short side bearing from wibgsv as soon as it is
 * constructed. Any failure is rethrown as an InvalidOperationException with the cause kept inner.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class LongVerticalMetric : upnqrk
	{
		public const string Tag = "----";

		public ushort Advance;

		public short SideBearing;

		public LongVerticalMetric(upnqri font) : base(font, upnrhr.qvqupl("", 63439))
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
