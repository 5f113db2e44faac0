/*
 * Holds the loca offsets in Offsets. Read decodes them from the font's bytes in short or long
 * form, yusugz re-encodes Offsets into data in the chosen form and sets the record's values, and
 * yusuha writes data out. Because data is filled only by yusugz, yusugz must run before yusuha.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class LocaTable : shygvu
    {
        public const string Tag = "loca";

        private byte[] data;

        internal int[] Offsets;

        public bool IsShortFormat;

        public LocaTable()
            : base(null, shyhme.dpdmfv(@"時歂", 59785))
        {
            joerfl.glgqii = shyhme.dpdmfv(@"歂", 59785);
        }

        public LocaTable(shygvs font)
            : base(font, shyhme.dpdmfv(@"戠斖", 58151))
        {
            // joerfl is replaced by the font's own record before Read, because Read takes the
            // start and length from it.
            joerfl = joerfk.ivokja[shyhme.dpdmfv(@"斖", 58151)];
            Read();
        }

        public override void yusugz()
        {
            joerfl.glgqih = shyhmb.dpdmfl(3);
            if (IsShortFormat)
            {
                // The length is the entry count times the bytes per entry; the loops below make
                // two byte writes per entry in short form and four in long form.
                joerfl.glgqig = Offsets.Length * shyhmb.dpdmfl(9);
            }
            else
            {
                joerfl.glgqig = Offsets.Length * shyhmb.dpdmfl(10);
            }

            data = new byte[joerfl.ellkqh];
            int count = Offsets.Length;
            int position = shyhmb.dpdmfl(3);
            if (IsShortFormat)
            {
                for (int i = shyhmb.dpdmfl(3); i < count; i += shyhmb.dpdmfl(2))
                {
                    // Short form stores each offset divided by dpdmfl(9), and Read multiplies by
                    // the same value. Integer division drops any remainder, so only offsets that
                    // are multiples of that value come back unchanged.
                    int offset = Offsets[i] / shyhmb.dpdmfl(9);
                    data[position] = (byte)(offset >> shyhmb.dpdmfl(4));
                    position += shyhmb.dpdmfl(2);
                    data[position] = (byte)offset;
                    position += shyhmb.dpdmfl(2);
                }
            }
            else
            {
                for (int i = shyhmb.dpdmfl(3); i < count; i += shyhmb.dpdmfl(2))
                {
                    int offset = Offsets[i];
                    // The shifts split the offset into four bytes, and the last write is its low
                    // byte.
                    data[position] = (byte)(offset >> shyhmb.dpdmfl(105));
                    position += shyhmb.dpdmfl(2);
                    data[position] = (byte)(offset >> shyhmb.dpdmfl(74));
                    position += shyhmb.dpdmfl(2);
                    data[position] = (byte)(offset >> shyhmb.dpdmfl(4));
                    position += shyhmb.dpdmfl(2);
                    data[position] = (byte)offset;
                    position += shyhmb.dpdmfl(2);
                }
            }

            joerfl.glgqie = shygvu.wruqgt(data);
        }

        public void Read()
        {
            // The format comes from joerfk.ivokjh.joergs compared with dpdmfl(3), not from this
            // table's own bytes.
            IsShortFormat = joerfk.ivokjh.joergs == shyhmb.dpdmfl(3);
            joerfk.jxmekq = joerfl.glgqih;
            if (IsShortFormat)
            {
                // The entry count is the table length divided by the entry size, so integer
                // division drops any trailing partial entry.
                int count = joerfl.glgqig / shyhmb.dpdmfl(9);
                Offsets = new int[count];
                for (int i = shyhmb.dpdmfl(3); i < count; i += shyhmb.dpdmfl(2))
                {
                    Offsets[i] = shyhmb.dpdmfl(9) * joerfk.nqhicz();
                }
            }
            else
            {
                int count = joerfl.glgqig / shyhmb.dpdmfl(10);
                Offsets = new int[count];
                for (int i = shyhmb.dpdmfl(3); i < count; i += shyhmb.dpdmfl(2))
                {
                    Offsets[i] = joerfk.nqhicv();
                }
            }
        }

        public override void yusuha(shygwo writer)
        {
            writer.xllagc(data, shyhmb.dpdmfl(3), joerfl.ellkqh);
        }
    }
}
