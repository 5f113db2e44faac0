/*
 * Derives from upnmov and manages eight 64-bit fields. ytsmca sets them to fixed values after the
 * base reset. ytsmbz runs xnmwwk, writes the fields into a caller buffer and resets. ytsmby
 * returns the same count as ytsmbz, so callers can size the buffer from it.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class upnmpc : upnmov
    {






        public upnmpc()
        {



        }



        public override string wlapok
        {
            get { return upnmti.vjwmtr(upnrhr.qvqupl("ݑ݊݃ܯܷܳܰ", 59738), upnrho.qvqupb(1354)); }
        }






        public override int ytsmby()
        {
            return upnrho.qvqupb(50);
        }







        public override int ytsmbz(byte[] output, int offset)
        {
            // xnmwwk runs before the fields are read, so any change it makes to them shows in the
            // output.
            this.xnmwwk();

            upnmnm.alvxlf(this.wrxroq, output, offset + upnrho.qvqupb(158));
            upnmnm.alvxlf(this.wrxroo, output, offset + upnrho.qvqupb(31));
            upnmnm.alvxlf(this.wrxrop, output, offset + upnrho.qvqupb(34));
            upnmnm.alvxlf(this.wrxron, output, offset + upnrho.qvqupb(75));
            upnmnm.alvxlf(this.wrxrol, output, offset + upnrho.qvqupb(74));
            upnmnm.alvxlf(this.wrxrom, output, offset + upnrho.qvqupb(104));
            // The fields are written at offsets from upnrho, not in declaration order.
            upnmnm.alvxlf(this.wrxroj, output, offset);
            upnmnm.alvxlf(this.wrxrok, output, offset + upnrho.qvqupb(4));

            // Resetting after writing lets the same instance be reused.
            this.ytsmca();

            return upnrho.qvqupb(50);
        }





        public override void ytsmca()
        {
            // The base state is reset before the eight fields are set.
            base.ytsmca();

            this.wrxrol = (ulong)upnrho.qvqupc(15);
            this.wrxroj = (ulong)upnrho.qvqupc(16);
            this.wrxroo = (ulong)upnrho.qvqupc(17);
            this.wrxrom = (ulong)upnrho.qvqupc(18);
            this.wrxroq = (ulong)upnrho.qvqupc(19);
            this.wrxrok = (ulong)upnrho.qvqupc(20);
            this.wrxrop = (ulong)upnrho.qvqupc(21);
            this.wrxron = (ulong)upnrho.qvqupc(22);
        }
    }
}
