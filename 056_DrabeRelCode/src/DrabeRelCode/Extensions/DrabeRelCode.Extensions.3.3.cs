/*
 * Copies byte ranges between caller arrays and the lsbwzx array of the object held in gxpvsp.
 * Three overrides copy out of it and three copy into it. Each copy moves the lsbwzz position
 * forward. Reads lower lsbxaa and writes raise it. A read succeeds only when lsbxaa covers the
 * whole count; otherwise the failure is reported through wcriyt.adepoz. Writes go in chunks capped
 * by lsbwzy. upsmqi skips whole elements of lsbwzw bytes. EntryHeader groups size constants with
 * four codes and a value.
 */
using System;
namespace DrabeRelCode.Extensions
{
    internal struct EntryHeader
    {
        public const int FirstSize = 2;
        public const int SecondSize = 2;
        public const int ThirdSize = 4;
        public short FirstCode;
        public short SecondCode;
        public ulong Value;
        public short ThirdCode;
        public short FourthCode;
        /// <summary>
        /// Maps true to sqfrgc(74) and false to sqfrgc(4) through the intermediate choice of 0 or
        /// 1.
        /// </summary>
        public static int SelectCode(bool first)
        {
            var choice = first ? 0 : 1;
            return choice == 0 ? wcrmye.sqfrgc(74) : wcrmye.sqfrgc(4);
        }
    }
    internal sealed class BitWriterBigEndian : wcriyu
    {
        public BitWriterBigEndian(wcriyt state, wcrixw mode, string name) : base(state, mode, name) { }
        public override bool xqduyy()
        {
            return wcrmye.sqfrgc(2) != 0;
        }
        public override bool wwdcbz
        {
            get
            {
                return wcrmye.sqfrgc(2) != 0;
            }
        }
        public override bool wwdcca
        {
            get
            {
                return wcrmye.sqfrgc(2) != 0;
            }
        }
        public override bool xqduzb(byte[] buffer, int offset, int count, short value)
        {
            return ReadFromBuffer(buffer, offset, count, value);
        }
        public override bool xqduzc(byte[] buffer, int offset, int count, short value)
        {
            return ReadFromBuffer(buffer, offset, count, value);
        }
        public override bool xqduzd(byte[] buffer, int offset, int count, short value)
        {
            return ReadFromBuffer(buffer, offset, count, value);
        }
        public override bool xqduzh(byte[] buffer, int offset, int count, short value)
        {
            return WriteToBuffer(buffer, offset, count, value);
        }
        public override bool xqduzi(byte[] buffer, int offset, int count, short value)
        {
            return WriteToBuffer(buffer, offset, count, value);
        }
        public override bool xqduzj(byte[] buffer, int offset, int count, short value)
        {
            return WriteToBuffer(buffer, offset, count, value);
        }
        public override bool upsmqi(int elements)
        {
            var state = gxpvsp;
            // Moves by whole elements: with elements 3 and lsbwzw 4, lsbwzz grows by 12 and lsbxaa
            // drops by 12, mirroring a read without copying.
            var position = state.lsbwzz + elements * gxpvsp.lsbwzw;
            state.lsbwzz = position;
            gxpvsp.lsbxaa -= elements * gxpvsp.lsbwzw;
            return wcrmye.sqfrgc(2) != 0;
        }
        private bool WriteToBuffer(byte[] buffer, int offset, int count, short value)
        {
            while (count > wcrmye.sqfrgc(3))
            {
                var chunk = count;
                // Caps the chunk so lsbxaa never passes lsbwzy: with lsbxaa 6, lsbwzy 10 and count
                // 7, four bytes go now and three wait for the next pass.
                if (gxpvsp.lsbxaa + chunk > gxpvsp.lsbwzy)
                {
                    chunk = gxpvsp.lsbwzy - gxpvsp.lsbxaa;
                }
                Buffer.BlockCopy(buffer, offset, gxpvsp.lsbwzx, gxpvsp.lsbwzz, chunk);
                gxpvsp.lsbwzz += chunk;
                gxpvsp.lsbxaa += chunk;
                offset += chunk;
                count -= chunk;
                // Once the cap is reached, adepld is called before more bytes go in, and a false
                // result ends the write with the sqfrgc(3) result.
                if (gxpvsp.lsbxaa >= gxpvsp.lsbwzy && !gxpvsp.adepld())
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
            }
            return wcrmye.sqfrgc(2) != 0;
        }
        private bool ReadFromBuffer(byte[] buffer, int offset, int count, short value)
        {
            // For example, with lsbxaa 8 and count 5, the copy takes place, leaving lsbxaa 3 and
            // lsbwzz five bytes further on.
            if (gxpvsp.lsbxaa >= count)
            {
                Buffer.BlockCopy(gxpvsp.lsbwzx, gxpvsp.lsbwzz, buffer, offset, count);
                gxpvsp.lsbxaa -= count;
                gxpvsp.lsbwzz += count;
                return wcrmye.sqfrgc(2) != 0;
            }
            // A short read copies nothing and leaves lsbwzz and lsbxaa unchanged; it passes
            // lsbwzr, the context and the name to adepoz instead.
            var state = gxpvsp;
            var context = gxpvsp.lsbxab;
            var name = gxpvsp.lsbwzm;
            var message = wcrmyh.sqfrgm("", 62660);
            var args = new object[wcrmye.sqfrgc(2)];
            args[wcrmye.sqfrgc(3)] = gxpvsp.lsbwzr;
            wcriyt.adepoz(state, context, name, message, args);
            return wcrmye.sqfrgc(3) != 0;
        }
    }
}
