/*
 * Pairs an index with its own in-memory output. The constructor builds a MemoryStream, an shyfpv
 * writer over it and an shyfpw encoder bound to that writer at the given level, in that order.
 */
using System;
using System.Dynamic;
using System.IO;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed class EncoderBuffer
    {
        public int Index;

        private shyfpw encoder;

        public MemoryStream Output;

        public int Count;

        public shyfpv Writer;

        public shyfpw Encoder
        {
            get
            {
                return encoder;
            }
            private set
            {
                encoder = value;
            }
        }

        public EncoderBuffer(int index, int level)
        {
            Output = new MemoryStream();
            Writer = new shyfpv(Output);
            Encoder = new shyfpw(Writer, level);
            Index = index;
        }
    }
}
