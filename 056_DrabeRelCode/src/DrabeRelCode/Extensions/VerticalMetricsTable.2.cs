/*
 * Builds LongHorizontalMetric entries whose count comes from wibgsv.toffhh. The glyph total from
 * wibgsv.toffhd minus that count sizes a short SideBearings array that is read after the entries.
 * Nothing is built unless both tables are present.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class VerticalMetricsTable : upnqrk
	{
		public const string Tag = "vmtx";

		public LongHorizontalMetric[] Metrics;

		public short[] SideBearings;

		public VerticalMetricsTable(upnqri font) : base(font, upnrhr.qvqupl("", 60456))
		{
			Read();
		}

		public void Read()
		{
			try
			{
				HorizontalHeaderTable horizontalHeader = wibgsv.toffhh;
				MaximumProfileTable maximumProfile = wibgsv.toffhd;
				if (horizontalHeader != null && maximumProfile != null)
				{
					int numberOfMetrics = horizontalHeader.NumberOfMetrics;
					Metrics = new LongHorizontalMetric[numberOfMetrics];
					int sideBearingCount = maximumProfile.NumGlyphs - numberOfMetrics;
					int metricIndex = upnrho.qvqupb(3);
					for (; metricIndex < numberOfMetrics; metricIndex += upnrho.qvqupb(2))
					{
						// Entries are built from wibgsv one after another, so every metric entry
						// is taken before the side bearings.
						Metrics[metricIndex] = new LongHorizontalMetric(wibgsv);
					}
					int bearingIndex = 0;
					if (sideBearingCount > upnrho.qvqupb(3))
					{
						// Like Metrics, this array stays null when the branch is skipped or when
						// toffhh or toffhd is null.
						SideBearings = new short[sideBearingCount];
						bearingIndex = upnrho.qvqupb(3);
						while (bearingIndex < sideBearingCount)
						{
							SideBearings[bearingIndex] = wibgsv.hfegqe();
							bearingIndex += upnrho.qvqupb(2);
						}
					}
				}
			}
			catch (Exception innerException)
			{
				throw new InvalidOperationException(upnqhu.dfjwga, innerException);
			}
		}
	}
}
