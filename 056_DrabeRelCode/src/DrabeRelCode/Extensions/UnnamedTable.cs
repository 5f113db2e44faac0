/*
 * Reads a table tagged with four hyphens into two values: FirstValue through xwfdsy, then
 * SecondValue through xwfdsx. The constructor reads them once, and any failure surfaces as
 * InvalidOperationException wrapping the cause.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class UnnamedTable : wbbpxy
    {
        public const string Tag = "----";
        public ushort FirstValue;
        public short SecondValue;
        public UnnamedTable(wbbpxw font)
            : base(font, wbbqea.ivdtrb("", 59992))
        {
            Read();
        }
        public void Read()
        {
            try
            {
                FirstValue = jvoqyn.xwfdsy();
                SecondValue = jvoqyn.xwfdsx();
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException(wbbpoj.smeamp, ex);
            }
        }
    }
}
