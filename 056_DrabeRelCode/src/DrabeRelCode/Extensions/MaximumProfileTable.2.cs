/*
 * Reads an int version followed by fourteen ushort limit fields when constructed, one wibgsv call
 * per field in declaration order, and rewraps any failure as an InvalidOperationException.
 * NumGlyphs is the value that both metrics tables read through wibgsv.toffhd to work out how many
 * side bearings follow their long metric entries.
 */
using System;

namespace DrabeRelCode.Extensions
{
	internal sealed class MaximumProfileTable : upnqrk
	{
		public const string Tag = "maxp";

		public int Version;

		public ushort NumGlyphs;

		public ushort MaxPoints;

		public ushort MaxContours;

		public ushort MaxCompositePoints;

		public ushort MaxCompositeContours;

		public ushort MaxZones;

		public ushort MaxTwilightPoints;

		public ushort MaxStorage;

		public ushort MaxFunctionDefs;

		public ushort MaxInstructionDefs;

		public ushort MaxStackElements;

		public ushort MaxSizeOfInstructions;

		public ushort MaxComponentElements;

		public ushort MaxComponentDepth;

		public MaximumProfileTable(upnqri font) : base(font, upnrhr.qvqupl("", 58301))
		{
			Read();
		}

		public void Read()
		{
			try
			{
				// Every field is read whatever Version holds, because no branch depends on it.
				Version = wibgsv.hfegqd();
				NumGlyphs = wibgsv.hfegqa();
				MaxPoints = wibgsv.hfegqa();
				MaxContours = wibgsv.hfegqa();
				MaxCompositePoints = wibgsv.hfegqa();
				MaxCompositeContours = wibgsv.hfegqa();
				MaxZones = wibgsv.hfegqa();
				MaxTwilightPoints = wibgsv.hfegqa();
				MaxStorage = wibgsv.hfegqa();
				MaxFunctionDefs = wibgsv.hfegqa();
				MaxInstructionDefs = wibgsv.hfegqa();
				MaxStackElements = wibgsv.hfegqa();
				MaxSizeOfInstructions = wibgsv.hfegqa();
				MaxComponentElements = wibgsv.hfegqa();
				MaxComponentDepth = wibgsv.hfegqa();
			}
			catch (Exception innerException)
			{
				throw new InvalidOperationException(upnqhu.dfjwga, innerException);
			}
		}
	}
}
