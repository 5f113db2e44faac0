/*
 * Decodes the setup of a JPEG stream: it reads image size and component count from the shared
 * vokiym.jqmkqs header, walks markers up to the first start-of-scan, and saves per-scan resume
 * points in vokjdc. vxluxp runs first: it fills the geometry fields, calls vxluxt to parse
 * markers, and saves slot 0. vxluxq later goes back to the nearest saved slot below a requested
 * scan and scans forward, saving each scan it passes. vxluxr builds the decoder objects and sizes
 * the row buffers, and vxluxs resets the decoder. Every failure is reported through shydbo.iuduum
 * or a helper, and the method returns false.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed partial class shydcb : shydbp
    {
        private bool vxluxp()
        {
            this.vokjcf = (uint)this.vokiym.jqmkqs.ybpxbz;
            this.vokjcg = (uint)this.vokiym.jqmkqs.ybpxca;
            if (this.vokiym.iudust())
            {
                this.vokjch = (uint)this.vokiym.jqmkqs.ybpxcc;
                this.vokjci = (uint)this.vokiym.jqmkqs.ybpxcd;
                // Rounds vokjcg up to a whole multiple of vokjci; for example, vokjcg = 100 and
                // vokjci = 16 gives (100 + 15) / 16 * 16 = 112.
                this.vokjcj = (this.vokjcg + this.vokjci - 1U) / this.vokjci * this.vokjci;
            }
            else
            {
                // Without the iudust case, no padding is applied: vokjch mirrors vokjcf and vokjcj
                // mirrors vokjcg.
                this.vokjch = this.vokjcf;
                this.vokjci = (uint)this.vokiym.jqmkqs.ybpxco;
                this.vokjcj = this.vokjcg;
            }
            this.vokjck = (byte)this.vokiym.jqmkqs.ybpxcn;
            // Only component counts 1 and 3 are accepted, and any other count is reported and
            // rejected; a single component gets fixed sampling factors of 1.
            if (this.vokjck == 1)
            {
                this.vokjcl = (byte)0;
                this.vokjcm = this.vokjck;
                this.vokjbu = (byte)1;
                this.vokjbv = (byte)1;
            }
            else if (this.vokjck == 3)
            {
                this.vokjcl = (byte)0;
                // With three components, vokjcm is 3 only when ybpxcw is 1, otherwise 1.
                if ((int)this.vokiym.jqmkqs.ybpxcw == 1)
                    this.vokjcm = (byte)3;
                else
                    this.vokjcm = (byte)1;
            }
            else
            {
                shydbo.iuduum(this.vokiym, this.vokiym.jqmkrd, shyhme.dpdmfv("", 63566), shyhme.dpdmfv("", 62473), new object[1]
                {
                    (object)this.vokjck
                });
                return false;
            }
            if (this.vokjci < this.vokjcg)
            {
                // When vokjci is smaller than vokjcg, it must be a multiple of the block height
                // vokjbv * 8.
                if ((long)this.vokjci % ((long)this.vokjbv * 8L) != 0L)
                {
                    shydbo.iuduum(this.vokiym, this.vokiym.jqmkrd, shyhme.dpdmfv("", 63566), shyhme.dpdmfv("", 58099), new object[0]);
                    return false;
                }
                // Sets vokjcc to blocks per row times block rows per vokjci strip; with vokjch =
                // 100, vokjbu = 2 and vokjci = 32, vokjbv = 2, that is 7 * 2 = 14. A DRI marker
                // read in vxluxt overwrites this value.
                this.vokjcc = (ushort)(((long)this.vokjch + (long)this.vokjbu * 8L - 1L) / ((long)this.vokjbu * 8L) * ((long)this.vokjci / ((long)this.vokjbv * 8L)));
            }
            if (!this.vxluxt())
                return false;
            // The saved pair moves vokjee from vokjeb into vokjed; vxluxq restores both with
            // vokjee zeroed, so the totals match.
            this.vokjdc[0].bwbyaj = true;
            this.vokjdc[0].bwbyak = this.vokjdy;
            this.vokjdc[0].bwbyal = this.vokjdz;
            this.vokjdc[0].bwbyam = this.vokjeb - this.vokjee;
            this.vokjdc[0].bwbyan = this.vokjed + this.vokjee;
            this.vokjdd = true;
            return true;
        }
        private bool vxluxq(short fem)
        {
            // Searches downward from fem - 1 for a saved slot, relying on slot 0 having been saved
            // by vxluxp.
            this.vokjcl = (byte)(fem - 1);
            while (!this.vokjdc[(int)this.vokjcl].bwbyaj)
                this.vokjcl = (byte)(this.vokjcl - 1);
            this.vokjdy = this.vokjdc[(int)this.vokjcl].bwbyak;
            this.vokjdz = this.vokjdc[(int)this.vokjcl].bwbyal;
            this.vokjeb = this.vokjdc[(int)this.vokjcl].bwbyam;
            this.vokjec = false;
            this.vokjed = this.vokjdc[(int)this.vokjcl].bwbyan;
            this.vokjee = (ushort)0;
            this.vokjef = 0;
            // Each 0xDA marker found advances vokjcl, parses the scan header and saves a new slot.
            // For fem = 3 with slots 0 and 1 saved, parsing starts at 1 and stops after the
            // headers of scans 2 and 3 are read.
            while (this.vokjcl < fem)
            {
                byte marker;
                if (!this.vxluyd(out marker))
                    return false;
                if (marker != 0xFF)
                    continue;
                do
                {
                    if (!this.vxluyd(out marker))
                        return false;
                }
                while (marker == 0xFF);
                // Every marker other than start-of-scan is passed over without parsing its
                // segment.
                if (marker != 0xDA)
                    continue;
                this.vokjcl = (byte)(this.vokjcl + 1);
                if (!this.vxluxy())
                    return false;
                this.vokjdc[(int)this.vokjcl].bwbyaj = true;
                this.vokjdc[(int)this.vokjcl].bwbyak = this.vokjdy;
                this.vokjdc[(int)this.vokjcl].bwbyal = this.vokjdz;
                this.vokjdc[(int)this.vokjcl].bwbyam = this.vokjeb - this.vokjee;
                this.vokjdc[(int)this.vokjcl].bwbyan = this.vokjed + this.vokjee;
            }
            return true;
        }
        private bool vxluxr()
        {
            this.vokjeh = (qsgvik)0;
            this.vokjcs = (byte)0;
            this.vokjdj = new shydcw(this);
            if (!this.vxluyu())
                return false;
            this.vokjdh = true;
            this.vokjdk = new shydcx(this);
            this.vokjcd.ajemty = this.vokjdk;
            if (this.vxluyv(true) == 0)
                return false;
            // The multi-component path is taken only when vokjco is false and vokjcm exceeds 1;
            // other cases use a single interleaved row layout.
            if (!this.vokjco && (int)this.vokjcm > 1)
            {
                this.vokjcd.ajemui = true;
                this.vokjcd.ajemuk = false;
                this.vokjdi = (byte)0;
                // The vokjdl guard means the buffers are allocated once and reused on later calls.
                if (!this.vokjdl)
                {
                    // Row width rounded up to whole blocks; vokjch = 100 with vokjbu = 2 gives
                    // (100 + 15) / 16 * 16 = 112, and the second and third planes get 112 / 2 =
                    // 56.
                    this.vokjdm = (uint)(((long)this.vokjch + (long)this.vokjbu * 8L - 1L) / ((long)this.vokjbu * 8L) * (long)this.vokjbu * 8L);
                    this.vokjdn = (uint)(this.vokjbv * 8);
                    this.vokjdo = this.vokjdm / (uint)this.vokjbu;
                    this.vokjdp = 8U;
                    this.vokjdq = new byte[(int)this.vokjdn][];
                    for (uint index = 0; index < this.vokjdn; ++index)
                        this.vokjdq[index] = new byte[(int)this.vokjdm];
                    this.vokjdr = new byte[(int)this.vokjdp][];
                    this.vokjds = new byte[(int)this.vokjdp][];
                    for (uint index = 0; index < this.vokjdp; ++index)
                    {
                        this.vokjdr[index] = new byte[(int)this.vokjdo];
                        this.vokjds[index] = new byte[(int)this.vokjdo];
                    }
                    // vokjdt holds references to the same row arrays, so writes through either
                    // view land in the same buffers.
                    this.vokjdt = new byte[3][][];
                    this.vokjdt[0] = new byte[(int)this.vokjdn][];
                    for (uint index = 0; index < this.vokjdn; ++index)
                        this.vokjdt[0][index] = this.vokjdq[index];
                    this.vokjdt[1] = new byte[(int)this.vokjdp][];
                    for (uint index = 0; index < this.vokjdp; ++index)
                        this.vokjdt[1][index] = this.vokjdr[index];
                    this.vokjdt[2] = new byte[(int)this.vokjdp][];
                    for (uint index = 0; index < this.vokjdp; ++index)
                        this.vokjdt[2][index] = this.vokjds[index];
                    this.vokjdu = (this.vokjch + this.vokjbu - 1U) / this.vokjbu;
                    this.vokjdv = 0U;
                    // With vokjch = 100 and vokjbu = vokjbv = 2: vokjdu = 50 and vokjdw = 50 * (2
                    // * 2 + 2) = 300.
                    this.vokjdw = (uint)((long)this.vokjdu * ((long)this.vokjbv * (long)this.vokjbu + 2L));
                    this.vokjdx = (this.vokjci + this.vokjbv - 1U) / this.vokjbv;
                    this.vokjdl = true;
                }
            }
            else
            {
                if (this.vokjek)
                {
                    this.vokjcd.ajemuk = false;
                    this.vokjcd.ajemuc = (shycyx)3;
                    this.vokjcd.ajemue = (shycyx)2;
                }
                else
                {
                    this.vokjcd.ajemuc = (shycyx)0;
                    this.vokjcd.ajemue = (shycyx)0;
                }
                this.vokjdi = (byte)1;
                // In this layout, a row holds vokjcm bytes per pixel across vokjch pixels, and
                // vokjdx takes vokjci unchanged.
                this.vokjdw = this.vokjcm * this.vokjch;
                this.vokjdx = this.vokjci;
            }
            if (!this.vxluyw())
                return false;
            this.vokjde = true;
            return true;
        }
        private void vxluxs()
        {
            // Clears vokjdh, which vxluxr sets once vxluyu succeeds.
            this.vokjcd.txybku();
            this.vokjdh = false;
        }
        private bool vxluxt()
        {
            // vokjce is fetched only once and then cached.
            if (this.vokjce == 0U)
                this.vokjce = (uint)this.vokiym.iudusy().kjwsuo(this.vokiym.jqmkrd);
            // Clamps the vokjbp/vokjbq range to vokjce: a start at or past the end resets both,
            // and a zero or overrunning length becomes the remainder. With vokjce = 1000, vokjbp =
            // 900 and vokjbq = 200, vokjbq becomes 100.
            if (this.vokjbp != 0U)
            {
                if (this.vokjbp >= this.vokjce)
                {
                    this.vokjbp = 0U;
                    this.vokjbq = 0U;
                }
                else if (this.vokjbq == 0U || this.vokjbp + this.vokjbq > this.vokjce)
                    this.vokjbq = this.vokjce - this.vokjbp;
            }
            this.vokjdy = (qsgvij)0;
            this.vokjdz = 0U;
            this.vokjea = (uint)this.vokiym.jqmkqs.ybpxdf;
            this.vokjed = 0U;
            this.vokjee = (ushort)0;
            byte marker;
            do
            {
                if (!this.vxluye(out marker))
                    return false;
                // A first byte other than 0xFF leaves the loop without error and falls through to
                // the defaults below.
                if (marker != 0xFF)
                    break;
                this.vxluyf();
                do
                {
                    if (!this.vxluyd(out marker))
                        return false;
                }
                while (marker == 0xFF);
                // Frame headers (0xC0, 0xC1, 0xC3), Huffman tables (0xC4), quantization tables
                // (0xDB) and restart interval (0xDD) are parsed; 0xD8 needs nothing; APPn and
                // comment segments are skipped.
                switch (marker)
                {
                    case 0xC0:
                    case 0xC1:
                    case 0xC3:
                        if (!this.vxluxx(marker))
                            return false;
                        // When vokjcn is set, parsing stops right after the frame header, so
                        // tables and scans are not read.
                        if (this.vokjcn)
                            return true;
                        break;
                    case 0xC4:
                        if (!this.vxluxw())
                            return false;
                        break;
                    case 0xD8:
                        break;
                    case 0xDA:
                        if (this.vokjcn)
                            return true;
                        if (!this.vxluxy())
                            return false;
                        break;
                    case 0xDB:
                        if (!this.vxluxv())
                            return false;
                        break;
                    case 0xDD:
                        if (!this.vxluxu())
                            return false;
                        break;
                    case 0xE0:
                    case 0xE1:
                    case 0xE2:
                    case 0xE3:
                    case 0xE4:
                    case 0xE5:
                    case 0xE6:
                    case 0xE7:
                    case 0xE8:
                    case 0xE9:
                    case 0xEA:
                    case 0xEB:
                    case 0xEC:
                    case 0xED:
                    case 0xEE:
                    case 0xEF:
                    case 0xFE:
                        ushort length;
                        if (!this.vxluyg(out length))
                            return false;
                        // The segment length counts its own two bytes, so a value below 2 is
                        // invalid, and length - 2 payload bytes are skipped.
                        if (length < 2)
                        {
                            if (!this.vokjcn)
                                shydbo.iuduum(this.vokiym, this.vokiym.jqmkrd, shyhme.dpdmfv("", 63301), shyhme.dpdmfv("", 58448), new object[0]);
                            return false;
                        }
                        if (length > 2)
                            this.vxluyi((ushort)(length - 2));
                        break;
                    default:
                        shydbo.iuduum(this.vokiym, this.vokiym.jqmkrd, shyhme.dpdmfv("", 63301), shyhme.dpdmfv("", 57447), new object[1]
                        {
                            (object)marker
                        });
                        return false;
                }
            }
            while (marker != 0xDA);
            if (this.vokjcn)
                return true;
            // Without a frame header (vokjct false), default component ids 0 to vokjck - 1 and
            // sampling bytes are filled in, and vokjct is set.
            if (!this.vokjct)
            {
                if (!this.vxluxz())
                    return false;
                this.vokjcu = (byte)0xC0;
                for (byte index = 0; index < this.vokjck; ++index)
                    this.vokjcx[index] = index;
                // Packs vokjbu into the high nibble and vokjbv into the low nibble; vokjbu = 2 and
                // vokjbv = 1 give 0x21.
                this.vokjcy[0] = (byte)(this.vokjbu << 4 | this.vokjbv);
                for (byte index = 1; index < this.vokjck; ++index)
                    this.vokjcy[index] = (byte)shyhmb.dpdmfl(1389);
                this.vokjcv = this.vokjch;
                this.vokjcw = this.vokjcj;
                this.vokjct = true;
                if (!this.vxluya())
                    return false;
                if (!this.vxluyb())
                    return false;
                for (byte index = 1; index < this.vokjck; ++index)
                    this.vokjda[index] = index;
            }
            return true;
        }
        private bool vxluxu()
        {
            ushort length;
            if (!this.vxluyg(out length))
                return false;
            // The restart-interval segment must be exactly 4 bytes, two for the length and two for
            // the interval, which replaces the vokjcc set in vxluxp.
            if (length != 4)
            {
                shydbo.iuduum(this.vokiym, this.vokiym.jqmkrd, shyhme.dpdmfv("", 60438), shyhme.dpdmfv("", 63320), new object[0]);
                return false;
            }
            ushort interval;
            if (!this.vxluyg(out interval))
                return false;
            this.vokjcc = interval;
            return true;
        }
    }
}
