/*
 * Converts between byte arrays and text using fixed-size groups held in a 32-bit accumulator.
 * xxpenc ORs each input byte into the accumulator and passes each full group to jfmymm, or writes
 * a single marker character when the group is zero; a shorter last group is passed with a padding
 * count. xxpenb reverses this: each character in the accepted range adds its offset times a
 * positional weight from gduxjk, with overflow checks, and WriteTuple writes each finished group's
 * bytes from high to low. IsValidChar sets the accepted characters for jfmymk and xxpend, and the
 * static weight table is the only shared state.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class wcriku : wcrikx
    {

        /// <summary>
        /// Positional weights used by xxpenb, indexed by how many characters of the current group
        /// have been read so far.
        /// </summary>
        private static readonly uint[] gduxjk;

        public static bool jfmymk(string text)
        {
            if (text == null)
            {
                throw new System.ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61551), wcrmye.sqfrgc(1189)));
            }
            // The start index and stride come from wcrmye.sqfrgc, so which characters get checked
            // depends on those values.
            for (int index = wcrmye.sqfrgc(3); index < text.Length; index += wcrmye.sqfrgc(2))
            {
                if (!IsValidChar(text[index]))
                {
                    // The first character that fails IsValidChar ends the scan with this result;
                    // reaching the end gives the other result.
                    return wcrmye.sqfrgc(3) != 0;
                }
            }
            return wcrmye.sqfrgc(2) != 0;
        }

        public string xxpenc(byte[] data)
        {
            if (data == null)
            {
                throw new System.ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61870), wcrmye.sqfrgc(1190)));
            }
            // Capacity is an estimate scaled from the input length, and the builder grows if it is
            // too small.
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(data.Length * wcrmye.sqfrgc(29) / wcrmye.sqfrgc(10));
            int count = wcrmye.sqfrgc(3);
            uint tuple = (uint)wcrmye.sqfrgc(3);
            foreach (byte b in data)
            {
                // The shift gets smaller as count rises, so earlier bytes land in higher bits; the
                // mask keeps the shift amount in range.
                tuple |= (uint)b << (wcrmye.sqfrgc(103) - count * wcrmye.sqfrgc(4) & wcrmye.sqfrgc(108));
                count += wcrmye.sqfrgc(2);
                // Output is written only once a group is full; until then the loop keeps adding
                // bytes.
                if (count != wcrmye.sqfrgc(10))
                {
                    continue;
                }
                // A group whose value is zero is written as one marker character instead of being
                // passed to jfmymm.
                if (tuple == 0)
                {
                    stringBuilder.Append((char)wcrmye.sqfrgc(1191));
                }
                else
                {
                    jfmymm(stringBuilder, tuple, wcrmye.sqfrgc(3));
                }
                count = wcrmye.sqfrgc(3);
                tuple = (uint)wcrmye.sqfrgc(3);
            }
            // A partly filled last group is flushed with padding equal to the number of bytes it
            // is short.
            if (count > wcrmye.sqfrgc(3))
            {
                jfmymm(stringBuilder, tuple, wcrmye.sqfrgc(10) - count);
            }
            return stringBuilder.ToString();
        }

        public byte[] xxpenb(string text)
        {
            if (text == null)
            {
                throw new System.ArgumentNullException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63522), wcrmye.sqfrgc(1192)));
            }
            System.IO.MemoryStream memoryStream = new System.IO.MemoryStream(text.Length * wcrmye.sqfrgc(10) / wcrmye.sqfrgc(29));
            try
            {
                int count = wcrmye.sqfrgc(3);
                uint tuple = (uint)wcrmye.sqfrgc(3);
                foreach (char c in text)
                {
                    // The marker character is taken as a whole group only at a group boundary;
                    // anywhere else it goes on to the range check.
                    if (c == wcrmye.sqfrgc(1191) && count == 0)
                    {
                        WriteTuple(memoryStream, tuple, wcrmye.sqfrgc(3));
                        continue;
                    }
                    // Any character outside the range makes the whole input fail with
                    // FormatException.
                    if (c < wcrmye.sqfrgc(76) || c > wcrmye.sqfrgc(1193))
                    {
                        throw new System.FormatException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 63259), wcrmye.sqfrgc(389)));
                    }
                    try
                    {
                        // Checked arithmetic turns a group value too large for 32 bits into
                        // FormatException, keeping the OverflowException as the inner exception.
                        tuple = checked(tuple + (uint)((long)gduxjk[count] * (c - wcrmye.sqfrgc(76))));
                    }
                    catch (System.OverflowException innerException)
                    {
                        throw new System.FormatException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 59967), wcrmye.sqfrgc(1194)), innerException);
                    }
                    count += wcrmye.sqfrgc(2);
                    if (count == wcrmye.sqfrgc(29))
                    {
                        WriteTuple(memoryStream, tuple, wcrmye.sqfrgc(3));
                        count = wcrmye.sqfrgc(3);
                        tuple = (uint)wcrmye.sqfrgc(3);
                    }
                }
                // A single leftover character cannot produce a byte, so it is rejected.
                if (count == wcrmye.sqfrgc(2))
                {
                    throw new System.FormatException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 60896), wcrmye.sqfrgc(429)));
                }
                if (count > wcrmye.sqfrgc(2))
                {
                    // The empty positions of a last partial group each add a fixed digit value
                    // times their weight, and then padding equals the number of missing
                    // characters.
                    for (int i = count; i < wcrmye.sqfrgc(29); i += wcrmye.sqfrgc(2))
                    {
                        try
                        {
                            tuple = checked(tuple + unchecked((uint)wcrmye.sqfrgc(233)) * gduxjk[i]);
                        }
                        catch (System.OverflowException innerException2)
                        {
                            throw new System.FormatException(wcriuv.qibeqg(wcrmyh.sqfrgm("", 61320), wcrmye.sqfrgc(1195)), innerException2);
                        }
                    }
                    WriteTuple(memoryStream, tuple, wcrmye.sqfrgc(29) - count);
                }
                // ToArray copies the bytes out before the finally block disposes the stream.
                return memoryStream.ToArray();
            }
            finally
            {
                ((System.IDisposable)memoryStream)?.Dispose();
            }
        }

        public bool xxpend(char character)
        {
            return IsValidChar(character);
        }

        private static bool IsValidChar(char character)
        {
            char c = character;
            int num = wcrmye.sqfrgc(76);
            // Characters inside the range are valid; outside it, only the marker character is
            // accepted.
            if (c < num || character > wcrmye.sqfrgc(1193))
            {
                return character == wcrmye.sqfrgc(1191);
            }
            return wcrmye.sqfrgc(2) != 0;
        }

        private static void WriteTuple(System.IO.Stream stream, uint tuple, int padding)
        {
            // The top byte is always written, and each lower byte is written only while padding
            // does not match that level's stop value.
            byte value = (byte)(tuple >> wcrmye.sqfrgc(103));
            stream.WriteByte(value);
            if (padding != wcrmye.sqfrgc(20))
            {
                stream.WriteByte((byte)((int)(tuple >> wcrmye.sqfrgc(74)) & wcrmye.sqfrgc(27)));
                if (padding != wcrmye.sqfrgc(9))
                {
                    stream.WriteByte((byte)((int)(tuple >> wcrmye.sqfrgc(4)) & wcrmye.sqfrgc(27)));
                    if (padding != wcrmye.sqfrgc(2))
                    {
                        stream.WriteByte((byte)((int)tuple & wcrmye.sqfrgc(27)));
                    }
                }
            }
        }
    }
}
