/*
 * Parses a length-prefixed block of per-entry bytes and then a follow-up list of byte pairs,
 * checking each field as it is read. mapjwb runs in one of two modes chosen by gxpvwq. With it
 * set, the block is only probed: the mode byte of entry zero is split into gxpvvx and gxpvvy, and
 * gxpvwr is raised when the entries look irregular. With it clear, the entries are stored into
 * gxpvxa, gxpvxb and gxpvxc and checked against what the probe recorded, and gxpvww is set on
 * success. mapjwc refuses to run until gxpvww is set, so a storing pass of mapjwb must finish
 * first.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class wcrizg : wcriyu
    {
        /// <summary>
        /// Reads fields in a fixed order: a size, a marker byte, either two bounded ushorts or a
        /// skip, a count byte, then three bytes per entry. Any failed read returns at once with the
        /// shared rejection result and no report, and a failed check reports through wcriyt.adepoz
        /// before returning that same result.
        /// </summary>
        private bool mapjwb(byte han)
        {
            // Once a storing pass has completed, any later call is reported and rejected before
            // anything is read.
            if (gxpvww)
            {
                wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 58267), wcrmyh.sqfrgm("", 61963), new object[wcrmye.sqfrgc(3)]);
                return wcrmye.sqfrgc(3) != 0;
            }

            if (!gxpvwq)
                gxpvwx = han;

            // dataSize must reach the minimum and, after the fixed leading part is removed, split
            // into whole entries. In storing mode the entry count must also match gxpvwn.
            if (!mapjwk(out ushort dataSize))
            {
                return wcrmye.sqfrgc(3) != 0;
            }
            if (dataSize < wcrmye.sqfrgc(55))
            {
                if (!gxpvwq)
                {
                    wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 58267), wcrmyh.sqfrgm("", 57709), new object[wcrmye.sqfrgc(3)]);
                }
                return wcrmye.sqfrgc(3) != 0;
            }
            dataSize = (ushort)(dataSize - wcrmye.sqfrgc(4));

            if (0 != dataSize % wcrmye.sqfrgc(20))
            {
                if (!gxpvwq)
                {
                    wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 58267), wcrmyh.sqfrgm("", 57709), new object[wcrmye.sqfrgc(3)]);
                }
                return wcrmye.sqfrgc(3) != 0;
            }

            // packets is the number of entries, (dataSize minus the sqfrgc(4) part) divided by the
            // sqfrgc(20) entry size. It bounds the loop and must be repeated by the count byte
            // read later.
            ushort packets = (ushort)(dataSize / wcrmye.sqfrgc(20));
            if (!gxpvwq && packets != gxpvwn)
            {
                wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 58267), wcrmyh.sqfrgm("", 61598), new object[wcrmye.sqfrgc(3)]);
                return wcrmye.sqfrgc(3) != 0;
            }
            if (!mapjwh(out byte qrCodeGCSync))
            {
                return wcrmye.sqfrgc(3) != 0;
            }
            if (qrCodeGCSync != wcrmye.sqfrgc(4))
            {
                if (!gxpvwq)
                {
                    wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 58267), wcrmyh.sqfrgm("", 63185), new object[wcrmye.sqfrgc(3)]);
                }
                return wcrmye.sqfrgc(3) != 0;
            }

            // Probing skips the two ushorts through mapjwm. Storing reads them and rejects a value
            // only when it is below both of its bounds, so reaching either one is enough.
            if (gxpvwq)
            {
                mapjwm((ushort)wcrmye.sqfrgc(10));
            }
            else
            {
                if (!mapjwk(out ushort qsc))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
                if (qsc < gxpvwj && qsc < gxpvwm)
                {
                    wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 58267), wcrmyh.sqfrgm("", 60495), new object[wcrmye.sqfrgc(3)]);
                    return wcrmye.sqfrgc(3) != 0;
                }
                gxpvwz = qsc;

                if (!mapjwk(out qsc))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
                if (qsc < gxpvwi && qsc < gxpvwk)
                {
                    wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 58267), wcrmyh.sqfrgm("", 62479), new object[wcrmye.sqfrgc(3)]);
                    return wcrmye.sqfrgc(3) != 0;
                }
                gxpvwy = qsc;
            }

            if (!mapjwh(out qrCodeGCSync))
            {
                return wcrmye.sqfrgc(3) != 0;
            }
            // The count is read as a byte, so it can equal packets only when packets fits in a
            // byte.
            if (qrCodeGCSync != packets)
            {
                if (!gxpvwq)
                {
                    wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 58267), wcrmyh.sqfrgm("", 57709), new object[wcrmye.sqfrgc(3)]);
                }
                return wcrmye.sqfrgc(3) != 0;
            }

            // Each entry is three bytes. The first and third are kept only when storing, and the
            // middle one is the mode byte checked below.
            for (ushort frameIndex = (ushort)wcrmye.sqfrgc(3); frameIndex < packets; frameIndex = (ushort)(frameIndex + wcrmye.sqfrgc(2)))
            {
                if (!mapjwh(out qrCodeGCSync))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
                if (!gxpvwq)
                {
                    gxpvxa[frameIndex] = qrCodeGCSync;
                }

                if (!mapjwh(out qrCodeGCSync))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }

                if (gxpvwq)
                {
                    if (0 == frameIndex)
                    {
                        // The upper and lower parts of entry zero's mode byte must each be one of
                        // three allowed values. gxpvyn forces the irregular flag even when both
                        // parts pass.
                        gxpvvx = (byte)(qrCodeGCSync >> wcrmye.sqfrgc(10));
                        gxpvvy = (byte)(qrCodeGCSync & wcrmye.sqfrgc(93));

                        bool badMode;
                        if (gxpvvx != wcrmye.sqfrgc(2) && gxpvvx != wcrmye.sqfrgc(9) && gxpvvx != wcrmye.sqfrgc(10))
                        {
                            badMode = true;
                        }
                        else if (gxpvvy != wcrmye.sqfrgc(2) && gxpvvy != wcrmye.sqfrgc(9) && gxpvvy != wcrmye.sqfrgc(10))
                        {
                            badMode = true;
                        }
                        else
                        {
                            badMode = gxpvyn;
                        }

                        if (badMode)
                        {
                            gxpvwr = wcrmye.sqfrgc(2) != 0;
                        }
                    }
                    else if (qrCodeGCSync != wcrmye.sqfrgc(98))
                    {
                        gxpvwr = wcrmye.sqfrgc(2) != 0;
                    }
                }
                else
                {
                    // When the probe left gxpvwr clear, entry zero must rebuild exactly from
                    // gxpvvx shifted up and ORed with gxpvvy, and the other entries must again
                    // equal sqfrgc(98). Any mismatch is reported and rejected.
                    gxpvxb[frameIndex] = qrCodeGCSync;
                    if (!gxpvwr)
                    {
                        if (0 == frameIndex)
                        {
                            if (qrCodeGCSync != ((gxpvvx << wcrmye.sqfrgc(10))
                                | gxpvvy))
                            {
                                wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 58267), wcrmyh.sqfrgm("", 63654), new object[wcrmye.sqfrgc(3)]);
                                return wcrmye.sqfrgc(3) != 0;
                            }
                        }
                        else if (qrCodeGCSync != wcrmye.sqfrgc(98))
                        {
                            wcriyt.adepoz(gxpvsp, gxpvsp.lsbxab, wcrmyh.sqfrgm("", 58267), wcrmyh.sqfrgm("", 63654), new object[wcrmye.sqfrgc(3)]);
                            return wcrmye.sqfrgc(3) != 0;
                        }
                    }
                }

                if (!mapjwh(out qrCodeGCSync))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
                if (!gxpvwq)
                {
                    gxpvxc[frameIndex] = qrCodeGCSync;
                }
            }

            // Only a storing pass marks the block as parsed. A probe leaves gxpvww clear, so
            // mapjwb can still be called again to store.
            if (!gxpvwq)
            {
                gxpvww = wcrmye.sqfrgc(2) != 0;
            }
            return wcrmye.sqfrgc(2) != 0;
        }

        /// <summary>
        /// Reads gxpvwp byte pairs into gxpvxd and gxpvxe starting at offset gxpvwo, then calls
        /// mapjwm. It needs a completed storing pass of mapjwb, and every rejection is reported.
        /// </summary>
        private bool mapjwc()
        {
            if (!gxpvww)
            {
                wcriyt.adepoz(gxpvsp,
                    gxpvsp.lsbxab, wcrmyh.sqfrgm("", 63069), wcrmyh.sqfrgm("", 63110), new object[wcrmye.sqfrgc(3)]);
                return wcrmye.sqfrgc(3) != 0;
            }

            if (!mapjwk(out ushort header))
            {
                return wcrmye.sqfrgc(3) != 0;
            }
            // The header must equal a base value selected by gxpvvo plus sqfrgc(9) for each of the
            // gxpvwp pairs. The header therefore fixes how many pairs follow.
            if (header != wcrmye.sqfrgc(gxpvvo) + gxpvwp * wcrmye.sqfrgc(9))
            {
                wcriyt.adepoz(gxpvsp,
                    gxpvsp.lsbxab, wcrmyh.sqfrgm("", 63069), wcrmyh.sqfrgm("", 63110), new object[wcrmye.sqfrgc(3)]);
                return wcrmye.sqfrgc(3) != 0;
            }

            if (!mapjwh(out byte qrCodeGCSync))
            {
                return wcrmye.sqfrgc(3) != 0;
            }
            // A count byte must then repeat gxpvwp before the pairs are read.
            if (qrCodeGCSync != gxpvwp)
            {
                wcriyt.adepoz(gxpvsp,
                    gxpvsp.lsbxab, wcrmyh.sqfrgm("", 63069), wcrmyh.sqfrgm("", 63110), new object[wcrmye.sqfrgc(3)]);
                return wcrmye.sqfrgc(3) != 0;
            }

            for (byte limit = (byte)wcrmye.sqfrgc(3); limit < gxpvwp; limit = (byte)(limit + wcrmye.sqfrgc(2)))
            {
                if (!mapjwh(out qrCodeGCSync))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
                // Pair number limit lands at index gxpvwo + limit, so separate calls with
                // different gxpvwo values fill separate stretches of both arrays.
                gxpvxd[gxpvwo + limit] = qrCodeGCSync;

                if (!mapjwh(out qrCodeGCSync))
                {
                    return wcrmye.sqfrgc(3) != 0;
                }
                gxpvxe[gxpvwo + limit] = qrCodeGCSync;
            }

            mapjwm((ushort)wcrmye.sqfrgc(20));
            return wcrmye.sqfrgc(2) != 0;
        }
    }
}
