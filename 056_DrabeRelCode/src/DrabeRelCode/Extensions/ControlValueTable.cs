/*
 * Holds the "cvt " font table as an array of shorts, which the constructor fills once through Read
 * using the base members jvoqyo and jvoqyn.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class ControlValueTable : wbbpxy
    {
        public const string Tag = "cvt ";

        private short[] values;

        public ControlValueTable(wbbpxw font) :
        base(font, wbbqea.ivdtrb("", 61167))
        {
            jvoqyo.imotym = wbbqea.ivdtrb("", 61167);
            // jvoqyo is replaced by the entry that font.mheltg holds under the key the base
            // constructor received, and Read takes its byte count from that entry.
            jvoqyo = font.mheltg[wbbqea.ivdtrb("", 61167)];
            Read();
        }

        public void Read()
        {
            try
            {
                // The division is integer division, so any remainder is dropped.
                int count = jvoqyo.imotyk / wbbqdx.ivdtqr(9);
                values = new short[count];
                for (int index = wbbqdx.ivdtqr(3); index < count; index += wbbqdx.ivdtqr(2))
                {
                    values[index] = jvoqyn.xwfdsx();
                }
            }
            catch (Exception ex)
            {
                // A read failure, including an out-of-range index, is rethrown as
                // InvalidOperationException with wbbpoj.smeamp as message and the cause as inner
                // exception.
                throw new InvalidOperationException(wbbpoj.smeamp, ex);
            }
        }
    }
}
