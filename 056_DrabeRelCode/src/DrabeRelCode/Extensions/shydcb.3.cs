/*
 * Reads length-prefixed segments from the input and keeps their bytes as byte arrays in three
 * id-keyed collections. Both methods get a ushort length through vxluyg and compare it with a
 * header size. When vokjcn is set, they hand the payload size to vxluyi instead of parsing it;
 * otherwise they fill arrays through vxluyh. vxluxv splits the payload into equal-sized arrays
 * stored in vokjcp, while vxluxw keeps the whole segment in one array and sends it to vokjcq or
 * vokjcr by flag bits of its id byte. Rejected lengths and ids are passed to shydbo.iuduum unless
 * vokjcn is set.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class shydcb : shydbp
    {
        /// <summary>
        /// Parses one segment as a run of equal-sized arrays. It returns the success-path value
        /// once the remaining length is used up, and the failure-path value on a short read or a
        /// bad size or id.
        /// </summary>
        private bool vxluxv()
        {
            ushort length;
            // A failed length read ends the method with the value that every failure path below
            // also returns.
            if (!vxluyg(out length))
            {
                return shyhmb.dpdmfl(3) != 0;
            }
            // The length includes the header size that is subtracted further down, so a value not
            // above it leaves no payload to read.
            if (length <= shyhmb.dpdmfl(9))
            {
                if (!vokjcn)
                {
                    // A set vokjcn only suppresses this report; the method still returns the
                    // failure value.
                    shydbo.iuduum(vokiym, vokiym.jqmkrd, shyhme.dpdmfv("", 58228), shyhme.dpdmfv("", 61027), new object[shyhmb.dpdmfl(3)]);
                }
                return shyhmb.dpdmfl(3) != 0;
            }
            if (vokjcn)
            {
                // With vokjcn set the payload is not parsed: vxluyi gets length minus the header
                // size, and the segment counts as handled.
                vxluyi((ushort)(length - shyhmb.dpdmfl(9)));
                return shyhmb.dpdmfl(2) != 0;
            }
            // From here on, length counts only the payload bytes not yet read.
            length = (ushort)(length - shyhmb.dpdmfl(9));
            while (true)
            {
                // A remainder shorter than one chunk cannot fill a whole array, so it is reported
                // and rejected rather than read partially.
                if (length < shyhmb.dpdmfl(155))
                {
                    shydbo.iuduum(vokiym, vokiym.jqmkrd, shyhme.dpdmfv("", 58228), shyhme.dpdmfv("", 61027), new object[shyhmb.dpdmfl(3)]);
                    return shyhmb.dpdmfl(3) != 0;
                }
                // A new array is made for each chunk, so arrays already stored in vokjcp are not
                // written over by later chunks.
                byte[] table = new byte[shyhmb.dpdmfl(1655)];
                int readState = shygjh.advfwf(98);
                while (true)
                {
                    readState ^= shyhmb.dpdmfl(318);
                    // This loop writes fixed header bytes at the front of the array and then has
                    // vxluyh fill the chunk starting at the offset from dpdmfl(10). A failed read
                    // returns the failure value without a report.
                    switch (readState)
                    {
                        case -145:
                            table[shyhmb.dpdmfl(9)] = (byte)shyhmb.dpdmfl(3);
                            readState = -24;
                            continue;
                        case -144:
                            table[shyhmb.dpdmfl(2)] = (byte)shyhmb.dpdmfl(2519);
                            readState = -12;
                            continue;
                        case -143:
                            table[shyhmb.dpdmfl(3)] = (byte)shyhmb.dpdmfl(27);
                            readState = -21;
                            continue;
                        case -142:
                            if (!vxluyh((ushort)shyhmb.dpdmfl(155), table, shyhmb.dpdmfl(10)))
                            {
                                return shyhmb.dpdmfl(3) != 0;
                            }
                            readState = -18;
                            continue;
                        case -141:
                            table[shyhmb.dpdmfl(20)] = (byte)shyhmb.dpdmfl(172);
                            readState = -23;
                            continue;
                        case -140:
                            readState = shyfeb.malwtp(151);
                            continue;
                        case -139:
                            break;
                        default:
                            readState = shygjh.advfwf(98);
                            continue;
                    }
                    break;
                }
                // Only the masked bits of the byte at that offset form the id that keys vokjcp.
                byte tableId = (byte)(table[shyhmb.dpdmfl(10)] & shyhmb.dpdmfl(85));
                int checkState = IronPdf.Pdfium.NativeMethods.FS_RECTF.ixevms(107);
                while (true)
                {
                    checkState ^= shyhmb.dpdmfl(309);
                    // Ids above the bound from dpdmfl(20) are reported and rejected, so only ids
                    // up to that bound reach the store below.
                    switch (checkState)
                    {
                        case -149:
                            if (shyhmb.dpdmfl(20) >= tableId)
                            {
                                break;
                            }
                            checkState = -5;
                            continue;
                        case -148:
                            shydbo.iuduum(vokiym, vokiym.jqmkrd, shyhme.dpdmfv("", 58228), shyhme.dpdmfv("", 61027), new object[shyhmb.dpdmfl(3)]);
                            checkState = -7;
                            continue;
                        case -147:
                            checkState = -6;
                            continue;
                        case -146:
                            return shyhmb.dpdmfl(3) != 0;
                        default:
                            checkState = IronPdf.Pdfium.NativeMethods.FS_RECTF.ixevms(107);
                            continue;
                    }
                    break;
                }
                // A later chunk with the same id is assigned over the earlier one.
                vokjcp[tableId] = table;
                int nextState = shyefy.bnvmus(89);
                while (true)
                {
                    nextState ^= shyhmb.dpdmfl(308);
                    // Each stored chunk takes its size off length. The outer loop repeats until
                    // length drops to the bound from dpdmfl(3) or below, and then the method
                    // returns the success value.
                    switch (nextState)
                    {
                        case -147:
                            length = (ushort)(length - shyhmb.dpdmfl(155));
                            nextState = IronPdf.Pdfium.NativeMethods.FS_RECTF.ixevms(110);
                            continue;
                        case -146:
                            nextState = -4;
                            continue;
                        case -145:
                            if (length <= shyhmb.dpdmfl(3))
                            {
                                nextState = -30;
                                continue;
                            }
                            break;
                        case -144:
                            return shyhmb.dpdmfl(2) != 0;
                        default:
                            nextState = shyefy.bnvmus(89);
                            continue;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Parses one segment as a single array holding header bytes and the whole payload, and
        /// files it by id in vokjcq or vokjcr depending on flag bits of the id byte.
        /// </summary>
        private bool vxluxw()
        {
            ushort length;
            if (!vxluyg(out length))
            {
                return shyhmb.dpdmfl(3) != 0;
            }
            if (length <= shyhmb.dpdmfl(9))
            {
                if (!vokjcn)
                {
                    shydbo.iuduum(vokiym, vokiym.jqmkrd, shyhme.dpdmfv("", 63736), shyhme.dpdmfv("", 62270), new object[shyhmb.dpdmfl(3)]);
                }
                return shyhmb.dpdmfl(3) != 0;
            }
            if (vokjcn)
            {
                vxluyi((ushort)(length - shyhmb.dpdmfl(9)));
                return shyhmb.dpdmfl(2) != 0;
            }
            // The array has room for the header bytes written below ahead of the payload that
            // vxluyh reads in.
            byte[] table = new byte[shyhmb.dpdmfl(9) + length];
            int step = shyhmb.dpdmfl(20);
            int state = 10;
            // This loop stores the length in the array as a masked byte and a byte shifted right
            // by dpdmfl(4), adds two constant bytes, and then reads length minus the header size
            // through vxluyh at the dpdmfl(10) offset. A failed read returns the failure value
            // without a report.
            while (true)
            {
                state ^= shyhmb.dpdmfl(312);
                if (state == 155)
                {
                    step = shyhmb.dpdmfl(20);
                    state = 10;
                    continue;
                }
                if (state == 157)
                {
                    state = 9;
                    continue;
                }
                if (state == 156)
                {
                    if (step == 151)
                    {
                        break;
                    }
                    switch (step)
                    {
                        case 145:
                            step = shyhmb.dpdmfl(73);
                            break;
                        case 146:
                            table[shyhmb.dpdmfl(20)] = (byte)(length & shyhmb.dpdmfl(27));
                            step = 1;
                            break;
                        case 147:
                            table[shyhmb.dpdmfl(9)] = (byte)(length >> shyhmb.dpdmfl(4));
                            step = 5;
                            break;
                        case 148:
                            table[shyhmb.dpdmfl(3)] = (byte)shyhmb.dpdmfl(27);
                            step = 2;
                            break;
                        case 149:
                            table[shyhmb.dpdmfl(2)] = (byte)shyhmb.dpdmfl(2518);
                            step = 4;
                            break;
                        case 150:
                            if (!vxluyh((ushort)(length - shyhmb.dpdmfl(9)), table, shyhmb.dpdmfl(10)))
                            {
                                return shyhmb.dpdmfl(3) != 0;
                            }
                            step = 0;
                            break;
                        default:
                            state = shyhmb.dpdmfl(85);
                            continue;
                    }
                }
                else if (state != 158)
                {
                    state = shyhmb.dpdmfl(4);
                    continue;
                }
                step ^= shyhmb.dpdmfl(309);
                state = shyhmb.dpdmfl(4);
            }
            // The first payload byte picks both the target collection and the key.
            byte tableId = table[shyhmb.dpdmfl(10)];
            // With none of the flag bits set, the raw byte is the key for vokjcq, after the same
            // upper-bound check used for the other ids.
            if ((tableId & shyhmb.dpdmfl(2564)) == 0)
            {
                if (shyhmb.dpdmfl(20) < tableId)
                {
                    shydbo.iuduum(vokiym, vokiym.jqmkrd, shyhme.dpdmfv("", 63736), shyhme.dpdmfv("", 62270), new object[shyhmb.dpdmfl(3)]);
                    return shyhmb.dpdmfl(3) != 0;
                }
                vokjcq[tableId] = table;
                return shyhmb.dpdmfl(2) != 0;
            }
            // Any flag pattern other than the one from dpdmfl(74) is reported and rejected.
            if ((tableId & shyhmb.dpdmfl(2564)) != shyhmb.dpdmfl(74))
            {
                shydbo.iuduum(vokiym, vokiym.jqmkrd, shyhme.dpdmfv("", 63736), shyhme.dpdmfv("", 62270), new object[shyhmb.dpdmfl(3)]);
                return shyhmb.dpdmfl(3) != 0;
            }
            // The flag bits are masked off, so vokjcr is keyed by the remaining bits only.
            tableId = (byte)(tableId & shyhmb.dpdmfl(85));
            int checkState = shyhmb.dpdmfl(20);
            while (true)
            {
                checkState ^= shyhmb.dpdmfl(317);
                // An id above the bound from dpdmfl(20) is reported and returns the failure value;
                // any other id leaves the loop.
                switch (checkState)
                {
                    case 154:
                        shydbo.iuduum(vokiym, vokiym.jqmkrd, shyhme.dpdmfv("", 63736), shyhme.dpdmfv("", 62270), new object[shyhmb.dpdmfl(3)]);
                        checkState = 5;
                        continue;
                    case 155:
                        if (shyhmb.dpdmfl(20) < tableId)
                        {
                            checkState = 2;
                            continue;
                        }
                        break;
                    case 156:
                        checkState = 4;
                        continue;
                    case 157:
                        return shyhmb.dpdmfl(3) != 0;
                    default:
                        checkState = shyhmb.dpdmfl(20);
                        continue;
                }
                break;
            }
            // The whole array, header included, is stored under the stripped id, and a repeated id
            // is assigned over the earlier entry.
            vokjcr[tableId] = table;
            return shyhmb.dpdmfl(2) != 0;
        }
    }
}
