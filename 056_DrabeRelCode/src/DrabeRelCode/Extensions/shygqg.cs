using System;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class shygqg : shygqa
    {
        private byte[] keyBytes;

        public byte[] jwvnmj(byte[] data)
        {
            int start = shyhmb.dpdmfl(3);
            int end = data.Length;
            byte[] output = new byte[end];
            end += start;
            int x = shyhmb.dpdmfl(3);
            int y = shyhmb.dpdmfl(3);

            for (int index = start; index < end; index += shyhmb.dpdmfl(2))
            {
                x = x + shyhmb.dpdmfl(2) & shyhmb.dpdmfl(27);
                y = state[x] + y & shyhmb.dpdmfl(27);
                byte swap = state[x];
                state[x] = state[y];
                state[y] = swap;
                output[index] = (byte)(data[index] ^ state[state[x] + state[y] & shyhmb.dpdmfl(27)]);
            }
            return output;
        }

        public void sqbpvf(byte[] source, int offset, int count)
        {
            keyBytes = new byte[count];
            Array.Copy(source, offset, keyBytes, shyhmb.dpdmfl(3), count);
        }

        public byte[] sqbpvg(byte[] data, bool flag)
        {
            jwvnmk(keyBytes);

            return jwvnmj(data);
        }

        public shygpy wcgenw { get { return (shygpy)shyhmb.dpdmfl(9); } }

        private readonly byte[] state = new byte[shyhmb.dpdmfl(17)];
    }
}
