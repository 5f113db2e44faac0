/*
 * Both factory methods turn a type name into a key, look it up in one shared table and ask the
 * stored reader object to build the result from the options.
 */
using System;
using System.Collections;

namespace DrabeRelCode.Extensions
{
	internal sealed class BarcodeMessageBuilder
	{
		#region Fields

		/// <summary>
		/// Both methods only read this table and cast each entry to wcrkce.
		/// </summary>
		private static readonly IDictionary TYPE_TO_READER;

		#endregion

		public static wcrjpy CreateDecoder(string typeName, wcrjpo options)
		{
			wcrkce reader = (wcrkce)BarcodeMessageBuilder.TYPE_TO_READER[wcrjce.ddakoo(typeName)];
			// A missing entry fails fast here.
			if (reader == null)
			{
				throw new ArgumentException("No reader available for format " + typeName);
			}
			return (wcrjpy)reader.spqcke(wcrmye.sqfrgc(2) != 0, options);
		}

		public static wcrjpx CreateEncoder(string typeName, wcrjpo options)
		{
			wcrkce reader = (wcrkce)BarcodeMessageBuilder.TYPE_TO_READER[wcrjce.ddakoo(typeName)];
			if (reader == null)
			{
				throw new ArgumentException("No encoder available for graphType " + typeName);
			}
			return (wcrjpx)reader.spqcke(wcrmye.sqfrgc(3) != 0, options);
		}
	}
}
