using System.Security;

namespace DrabeRelCode.Extensions
{
	/// <summary>
	/// <para>Settings passed to a stream filter when decoding.</para>
	/// </summary>
	internal sealed class DecodeParameters
	{
		/// <summary>
		/// <para>Creates the settings from their stored form, using defaults for values that are not set.</para>
		/// </summary>
		/// <param name="source">The stored settings.</param>
		/// <returns>The settings.</returns>
		public static DecodeParameters FromSettings(wcrmal.dnwvcd source)
		{
			// A zero in the stored form counts as unset, so zero Colors, Columns or
			// BitsPerComponent take defaults. Predictor is copied unchanged, so zero stays zero.
			DecodeParameters parameters = new DecodeParameters();
			parameters.Predictor = source.sqrhrg;
			parameters.Colors = ((source.sqrhrf != 0) ? source.sqrhrf : wcrmye.sqfrgc(2));
			parameters.Columns = ((source.sqrhre != 0) ? source.sqrhre : wcrmye.sqfrgc(2));
			parameters.BitsPerComponent = ((source.sqrhrd != 0) ? source.sqrhrd : wcrmye.sqfrgc(4));
			return parameters;
		}

		public int BitsPerComponent
		{
			get
			{
				return bitsPerComponent;
			}
            set
            {
                bitsPerComponent = value;
            }
		}
		private int bitsPerComponent;
		public int Columns
		{
			get
			{
				return columns;
			}
            set
            {
                columns = value;
            }
		}
		private int columns;
		public int Colors
		{
			get
			{
				return colors;
			}
            set
            {
                colors = value;
            }
		}
		private int colors;
		public int Predictor
		{
			get
			{
				return predictor;
			}
            set
            {
                predictor = value;
            }
		}
		private int predictor;
	}
}
