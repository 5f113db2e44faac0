/*
 * Writes a four-character tag to the stream as four single bytes through the inherited byte
 * writer. Each byte is the low eight bits of the chosen character.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class FontWriter : kytddx
    {
        public FontWriter(System.IO.Stream stream) : base(stream)
        {
        }
        public void WriteTag(string tag)
        {
            // Each character is picked by an index from kytdkl.bpqynq, so the tag must be long
            // enough for every index or indexing throws.
            bblcgt((byte)tag[kytdkl.bpqynq(3)]);
            bblcgt((byte)tag[kytdkl.bpqynq(20)]);
            bblcgt((byte)tag[kytdkl.bpqynq(9)]);
            bblcgt((byte)tag[kytdkl.bpqynq(2)]);
        }
    }
}
