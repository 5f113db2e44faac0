/*
 * Loads a fixed-layout header when the object is built: the constructor passes the font to the
 * upnqrk base and then calls Read. Read fills every field through consecutive wibgsv calls, one
 * per field, in declaration order. Any failure is rethrown as an InvalidOperationException that
 * keeps the cause as its inner exception.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class HorizontalHeaderTable : upnqrk
	{
		public const string Tag = "hhea";

		public int Version;

		public short Ascender;

		public short Descender;

		public short LineGap;

		public ushort AdvanceWidthMax;

		public short MinLeftSideBearing;

		public short MinRightSideBearing;

		public short MaxExtent;

		public short CaretSlopeRise;

		public short CaretSlopeRun;

		public short CaretOffset;

		public short Reserved1;

		public short Reserved2;

		public short Reserved3;

		public short Reserved4;

		public short MetricDataFormat;

		/// <summary>
		/// HorizontalMetricsTable and VerticalMetricsTable reach this value through wibgsv.toffhh
		/// and use it to size their Metrics arrays.
		/// </summary>
		public ushort NumberOfMetrics;

		public HorizontalHeaderTable(upnqri font) : base(font, upnrhr.qvqupl("", 63171))
		{
			Read();
		}

		public void Read()
		{
			try
			{
				// The order of these statements decides which call result lands in which field, so
				// moving a line shifts every later field.
				Version = wibgsv.hfegqd();
				Ascender = wibgsv.hfegqe();
				Descender = wibgsv.hfegqe();
				LineGap = wibgsv.hfegqe();
				AdvanceWidthMax = wibgsv.hfegqf();
				MinLeftSideBearing = wibgsv.hfegqe();
				MinRightSideBearing = wibgsv.hfegqe();
				MaxExtent = wibgsv.hfegqe();
				CaretSlopeRise = wibgsv.hfegpz();
				CaretSlopeRun = wibgsv.hfegpz();
				CaretOffset = wibgsv.hfegpz();
				Reserved1 = wibgsv.hfegpz();
				Reserved2 = wibgsv.hfegpz();
				Reserved3 = wibgsv.hfegpz();
				Reserved4 = wibgsv.hfegpz();
				MetricDataFormat = wibgsv.hfegpz();
				NumberOfMetrics = wibgsv.hfegqa();
			}
			catch (Exception innerException)
			{
				throw new InvalidOperationException(upnqhu.dfjwga, innerException);
			}
		}
	}
}
