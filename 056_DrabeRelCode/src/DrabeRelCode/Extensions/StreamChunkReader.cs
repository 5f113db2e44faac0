/*
 * Holds an owner, a stream, a byte buffer sized from shyhmb.dpdmfl(61) at construction, and a
 * finished flag.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class StreamChunkReader : shyczp
    {
        private const int BufferSize = 4096;

        private shycyq owner;
        private System.IO.Stream stream;
        private byte[] buffer;
        private bool finished;

        public StreamChunkReader(shycyq owner) : base()
        {
            this.owner = owner;
            this.buffer = new byte[shyhmb.dpdmfl(61)];
        }

        public override void xxtfpw()
        {
            // Set to true exactly when dpdmfl(2) returns nonzero.
            finished = shyhmb.dpdmfl(2) != 0;
        }
    }
}
