/*
 * A reader that checks a code and then hands decoding to a wcrjwc decoder instead of error
 * correction.
 */
namespace DrabeRelCode.Extensions
{
	internal sealed class DecodedCodewordReader : wcrjrd
	{
		protected wcrjwc codewordDecoder;

		public DecodedCodewordReader(wcrjwc codewordDecoder) : this(new wcrjsg(), codewordDecoder)
		{
		}

		public DecodedCodewordReader(wcrjuu reader, wcrjwc codewordDecoder) : base(reader)
		{
			this.codewordDecoder = codewordDecoder;
		}

		protected wcrjvn ReadBitAlternate()
		{
			throw new wcrjvq((byte)wcrmye.sqfrgc(252));
		}

		protected wcrjzb NextFlagAlternate()
		{
			return wcrkjg.pvglll;
		}

		public override wcrjvt vawoos()
		{
			int code = wcrjwx.tkyili(yppjku);
			// The unsigned cast lets one comparison check both bounds, because codes below the
			// lower constant wrap to large values and fail.
			if ((uint)(code - wcrmye.sqfrgc(51)) <= (uint)wcrmye.sqfrgc(9))
			{
				return DecodeDataCodewordsN(code);
			}
			if (code == wcrmye.sqfrgc(103))
			{
				return DecodeDataCodewordsN(code);
			}
			throw new wcrjvq((byte)wcrmye.sqfrgc(252));
		}

		protected wcrjvt DecodeDataCodewordsN(int numberOfCodewords)
		{
			// This mirrors the data reader's method: the decoder and flag are set, while error
			// correction and the data component are null.
			return new wcrjwd(numberOfCodewords, yppjkq, (wcrjwb)null, codewordDecoder, (wcrjvg)null, NextFlagAlternate(), yppjkr, yppjks, yppjkt);
		}
	}
}
