/*
 * Follows the same layout as the horizontal header, with height-based names. The constructor calls
 * Read right after the base constructor. Read fills each field with one wibgsv call in declaration
 * order and rethrows failures as an InvalidOperationException with the cause inside.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class VerticalHeaderTable : upnqrk
	{
		public const string Tag = "vhea";

		public int Version;

		public short Ascender;

		public short Descender;

		public short LineGap;

		public ushort AdvanceHeightMax;

		public short MinTopSideBearing;

		public short MinBottomSideBearing;

		public short MaxExtent;

		public short CaretSlopeRise;

		public short CaretSlopeRun;

		public short CaretOffset;

		public short Reserved1;

		public short Reserved2;

		public short Reserved3;

		public short Reserved4;

		public short MetricDataFormat;

		public ushort NumberOfMetrics;

		public VerticalHeaderTable(upnqri font) : base(font, upnrhr.qvqupl("", 63252))
		{
			Read();
		}

		/// <summary>
		/// Read is public, so calling it again repeats the whole sequence of wibgsv calls and
		/// overwrites every field.
		/// </summary>
		public void Read()
		{
			try
			{
				// Version takes the int-returning hfegqd, and the caret and reserved fields use
				// hfegpz rather than hfegqe.
				Version = wibgsv.hfegqd();
				Ascender = wibgsv.hfegqe();
				Descender = wibgsv.hfegqe();
				LineGap = wibgsv.hfegqe();
				AdvanceHeightMax = wibgsv.hfegqf();
				MinTopSideBearing = wibgsv.hfegqe();
				MinBottomSideBearing = wibgsv.hfegqe();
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
