/*
 * Converts a byte array into a longer one by splitting each byte into two offset parts, and
 * converts such data back by reading it in pairs. kwvmqh writes consecutive output slots for each
 * input byte. kwvmqg first passes its input through the inherited ecokgi. It may then trim a
 * marker at the tail and pad a length that fails a remainder check, and only then recombines the
 * pairs. Both methods override wcrmdn, so callers reach them through that base type.
 */
namespace DrabeRelCode.Extensions
{
    using System;

    internal sealed class wcrmdl : wcrmdn
    {
        public override byte[] kwvmqg(byte[] data, wcrmdm options)
        {
            if (data == null)
            {
                throw new ArgumentNullException(wcrmyh.sqfrgm("\x63", 0xf5b5));
            }
            // The length checks below apply to what ecokgi returns, not to the caller's array.
            data = this.ecokgi(data);
            int length = data.Length;
            // When the input is long enough and a byte at a fixed offset from the end has a given
            // value, that tail is left out of the decoded length.
            if ((length > wcrmye.sqfrgc(3)) && (data[length - wcrmye.sqfrgc(2)] == wcrmye.sqfrgc(0xd8)))
            {
                length -= wcrmye.sqfrgc(2);
            }
            // For a length with this remainder, the data is copied into a longer zero-filled
            // array, so the pair loop cannot read past the end.
            if (length % wcrmye.sqfrgc(9) == wcrmye.sqfrgc(2))
            {
                length += wcrmye.sqfrgc(2);
                byte[] sourceArray = data;
                data = new byte[length];
                sourceArray.CopyTo(data, wcrmye.sqfrgc(3));
            }
            // The result length comes from the padded input length by a right shift.
            length = length >> wcrmye.sqfrgc(2);
            byte[] result = new byte[length];
            int index = wcrmye.sqfrgc(3);
            int position = wcrmye.sqfrgc(3);
            while (index < length)
            {
                byte high = data[position];
                position += wcrmye.sqfrgc(2);
                byte low = data[position];
                position += wcrmye.sqfrgc(2);
                // A byte in this range is moved down first, folding it onto another range before
                // it is converted.
                if ((high >= wcrmye.sqfrgc(0x112)) && (high <= wcrmye.sqfrgc(0x106)))
                {
                    high = (byte) (high - wcrmye.sqfrgc(0x4b));
                }
                if ((low >= wcrmye.sqfrgc(0x112)) && (low <= wcrmye.sqfrgc(0x106)))
                {
                    low = (byte) (low - wcrmye.sqfrgc(0x4b));
                }
                // Each byte of the pair becomes a digit value through one of two subtractions,
                // picked by a threshold. The high digit is scaled, the low one is added, and the
                // cast to byte keeps only the low eight bits.
                result[index] = (byte) ((((high > wcrmye.sqfrgc(0x8c)) ? (high - wcrmye.sqfrgc(0x91)) : (high - wcrmye.sqfrgc(0x49))) * wcrmye.sqfrgc(0x4a)) + ((low > wcrmye.sqfrgc(0x8c)) ? (low - wcrmye.sqfrgc(0x91)) : (low - wcrmye.sqfrgc(0x49))));
                index += wcrmye.sqfrgc(2);
            }
            return result;
        }

        public override byte[] kwvmqh(byte[] data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(wcrmyh.sqfrgm("\x63", 0xe7e3));
            }
            int length = data.Length;
            // The output is sized as a multiple of the input; each input byte fills consecutive
            // slots.
            byte[] buffer = new byte[wcrmye.sqfrgc(9) * length];
            int index = wcrmye.sqfrgc(3);
            int position = wcrmye.sqfrgc(3);
            while (index < length)
            {
                byte value = data[index];
                // The upper part comes from a right shift. The offset added to it depends on
                // whether that part is below a threshold.
                buffer[position] = (byte) ((value >> wcrmye.sqfrgc(10)) + (((value >> wcrmye.sqfrgc(10)) < wcrmye.sqfrgc(15)) ? wcrmye.sqfrgc(0x49) : wcrmye.sqfrgc(0x91)));
                position += wcrmye.sqfrgc(2);
                // The lower part comes from a mask and uses the same offset rule, so kwvmqg can
                // invert both parts.
                buffer[position] = (byte) ((value & wcrmye.sqfrgc(0x5d)) + (((value & wcrmye.sqfrgc(0x5d)) < wcrmye.sqfrgc(15)) ? wcrmye.sqfrgc(0x49) : wcrmye.sqfrgc(0x91)));
                position += wcrmye.sqfrgc(2);
                index += wcrmye.sqfrgc(2);
            }
            return buffer;
        }
    }
}
