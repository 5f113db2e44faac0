namespace DrabeRelCode.Extensions
{
    internal sealed class BloomExtension : BloomParam
    {
        private byte[] BitsIn;
        private BloomConfig Param;
        private ColorSpaceDetails ColorDetails;
        private string TextOut;

        public Bloom BitBoolean => (Bloom)EncodedConstants.Lookup(10);

        public byte[] BloomInputBits => BitsIn;

        public BloomConfig BloomConfiguration => Param;

        public ColorSpaceDetails BloomColorData => ColorDetails;
        public string BloomDat => TextOut;

        public BloomExtension()
        {
            this.BitsIn = RecursiveBitMath.BitLog(new BloomBuffer(
                BloomText.Decode(EncodedStrings.Lookup("008040202010102070403090008040202010102070403090", 59175), EncodedConstants.Lookup(347)),
                EncodedConstants.Lookup(74)));

            BloomRecord record = BloomParser.Parse(
                BloomText.Decode(EncodedStrings.Lookup("", 59387), EncodedConstants.Lookup(349)));

            Param = record.Config;
            ColorDetails = new ColorSpaceDetails(record.Config, record.Space, record.Range, record.Data);
            TextOut = BloomText.Decode(
                EncodedStrings.Lookup("64002020116764003454200f716214360070012028530b08576c16", 61899),
                EncodedConstants.Lookup(348));
        }
    }
}
