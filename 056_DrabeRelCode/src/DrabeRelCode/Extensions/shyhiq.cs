/*
 * Maps single characters into a StringBuilder through rrphsw, and adjusts a shyhil location from
 * the built text through ojwwsg. rrphsw tests four exact characters first, then two shifted
 * ranges, and passes any other character to shyhin.wxaqif.
 */
using System.Text;

namespace DrabeRelCode.Extensions;

internal sealed class shyhiq : shyhif
{
    public override int yafiky => shyhmb.dpdmfl(20);

    protected override int rrphsw(char c, StringBuilder sb)
    {
        var handled = true;
        // This split only decides which pair of exact matches is tested; both branches clear
        // handled on a miss, so the range mapping still applies.
        if (c > shyhmb.dpdmfl(75))
        {
            if (c == shyhmb.dpdmfl(14))
            {
                sb.Append((char)shyhmb.dpdmfl(2));
            }
            else if (c == shyhmb.dpdmfl(166))
            {
                sb.Append((char)shyhmb.dpdmfl(9));
            }
            else
            {
                handled = false;
            }
        }
        else
        {
            if (c == shyhmb.dpdmfl(75))
            {
                sb.Append((char)shyhmb.dpdmfl(20));
            }
            else if (c == shyhmb.dpdmfl(52))
            {
                sb.Append((char)shyhmb.dpdmfl(3));
            }
            else
            {
                handled = false;
            }
        }

        if (!handled)
        {
            if (c >= shyhmb.dpdmfl(34) && c <= shyhmb.dpdmfl(93))
            {
                // The shift keeps a character's position within its range: the range start becomes
                // the dpdmfl(10) value, and the next character becomes one past it.
                sb.Append((char)(c - shyhmb.dpdmfl(34) + shyhmb.dpdmfl(10)));
            }
            else if (c >= shyhmb.dpdmfl(155) && c <= shyhmb.dpdmfl(230))
            {
                sb.Append((char)(c - shyhmb.dpdmfl(155) + shyhmb.dpdmfl(134)));
            }
            else
            {
                shyhin.wxaqif(c);
            }
        }

        // The same constant is returned whichever branch ran, including the wxaqif path.
        return shyhmb.dpdmfl(2);
    }

    protected override void ojwwsg(shyhil location, StringBuilder sb)
    {
        location.clhgxf();
        var available = location.vgjnoz.pqpqyk - location.vgjnot;
        var count = sb.Length;
        // vgjnox is reduced by the full length of sb.
        location.vgjnox -= count;
        if (location.vgjnow > shyhmb.dpdmfl(2)
            || available > shyhmb.dpdmfl(2)
            || location.vgjnow != available)
        {
            location.clhgxc((char)shyhmb.dpdmfl(16));
        }

        if (location.vgjnpa < shyhmb.dpdmfl(3))
        {
            location.clhgxd(shyhmb.dpdmfl(3));
        }
    }
}
