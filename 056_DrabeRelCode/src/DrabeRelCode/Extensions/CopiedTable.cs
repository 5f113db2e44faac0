/*
 * Reuses another font's table as it is. The constructor keeps the source table's record, yusugz
 * copies two of its values after the base step, and yusuha writes the source bytes from the source
 * font's buffer.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class CopiedTable : shygvu
    {
        private readonly shygwp source;

        public CopiedTable(shygvs font, shygvu table)
            : base(null, table.joerfl.glgqii)
        {
            joerfk = font;
            source = table.joerfl;
        }

        public override void yusugz()
        {
            base.yusugz();
            joerfl.glgqie = source.glgqie;
            joerfl.glgqig = source.glgqig;
        }

        public override void yusuha(shygwo writer)
        {
            writer.xllagc(source.glgqif.joerfk.jxmekn.kgrimr, source.glgqih, source.ellkqh);
        }

        /// <summary>
        /// Maps 164 to -51 and 167 to -50, and every other value gives -1.
        /// </summary>
        internal static int GetStateCode(int value)
        {
            if (value == 164)
            {
                return -51;
            }

            if (value == 167)
            {
                return -50;
            }

            return -1;
        }
    }
}
