/*
 * A reader that decodes with an error-correction object and a data-codeword component, and its
 * shorter constructors supply default reader and data objects. DecodeDataCodewordsN packages these
 * together with inherited state into a wcrjwd.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class DataCodewordReader : wcrjqx
	{
		protected wcrjvg dataCodewords;
		protected wcrjwb errorCorrection;

		public DataCodewordReader(wcrjwb errorCorrection) : this(new wcrjsg(), errorCorrection)
		{
		}

		public DataCodewordReader(wcrjuu reader, wcrjwb errorCorrection) : this(reader, new wcrjsi(), errorCorrection)
		{
		}

		public DataCodewordReader(wcrjuu reader, wcrjvg dataCodewords, wcrjwb errorCorrection) : base(reader)
		{
			this.dataCodewords = dataCodewords;
			this.errorCorrection = errorCorrection;
		}

		public override int[] vawoor()
		{
			// Only two slots are assigned, and the rest stay zero.
			int[] result = new int[wcrmye.sqfrgc(9)];
			result[wcrmye.sqfrgc(3)] = wcrmye.sqfrgc(2728);
			result[wcrmye.sqfrgc(2)] = wcrmye.sqfrgc(2729);
			return result;
		}

		public override wcrjur tgmpxb()
		{
			// This reader always throws here.
			throw new wcrjvq((byte)wcrmye.sqfrgc(252));
		}

		protected wcrjvt DecodeDataCodewordsN(int numberOfCodewords)
		{
			return new wcrjwd(numberOfCodewords, yppjkq, errorCorrection, (wcrjwc)null, dataCodewords, (wcrjzb)null, yppjkr, yppjks, yppjkt);
		}
	}
}
