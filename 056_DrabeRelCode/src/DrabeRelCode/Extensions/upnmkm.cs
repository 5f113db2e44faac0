/*
 * Reads values from a stream at bit granularity, so fields need not start on byte boundaries. The
 * class keeps a small byte buffer and a bit offset into its first byte. Each public reader first
 * calls necpmw to pull enough bytes into the buffer. It then either combines buffered bytes
 * directly when the offset is zero, or hands the work to necpmx, which slices bits across bytes.
 * Strings, byte arrays and dates are built on top of the variable-length integer reader necpmu.
 */
using System;
using System.IO;
using System.Text;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnmkm : IDisposable
    {
        /// <summary>
        /// The source stream; Dispose closes it only when cixjml is false, and clears this
        /// reference either way.
        /// </summary>
        private Stream cixjmj;
        /// <summary>
        /// Encoding used only by necpmr to turn length-prefixed bytes into a string.
        /// </summary>
        private Encoding cixjmk;
        private bool cixjml;
        /// <summary>
        /// Scratch buffer filled by necpmw. Slot 0 holds the partly consumed byte when cixjmn is
        /// nonzero, so fresh bytes land after it.
        /// </summary>
        private byte[] cixjmm;
        /// <summary>
        /// Bit offset already consumed in buffer slot 0; zero means the reader is byte-aligned and
        /// the fast paths apply.
        /// </summary>
        private int cixjmn;

        public Stream iykahz
        {
            // Returns the underlying stream
            get { return cixjmj; }
        }
        
        public upnmkm(Stream azf) : this(azf, Encoding.UTF8, upnrho.qvqupb(3) != 0)
        {
        }

        public upnmkm(Stream azg, Encoding azh, bool azi)
        {
            if ((azg != null ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) == 0 ? false : true)
            {
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 61852), upnrho.qvqupb(1494)));
            }
            if ((azh != null ? upnrho.qvqupb(3) : upnrho.qvqupb(2)) == 0 ? false : true)
            {
                throw new ArgumentNullException(upnmti.vjwmtr(upnrhr.qvqupl("", 63026), upnrho.qvqupb(1495)));
            }
            cixjmj = azg;
            cixjml = azi;
            cixjmk = azh;
            // The size comes from the helper. It must cover the carried byte plus the largest byte
            // count necpmw reserves, or the Read calls would overrun it.
            cixjmm = new byte[upnrho.qvqupb(15)];
        }

        protected void Dispose(bool giexcugc)
        {
            Stream a = default(Stream);
            if (giexcugc)
            {
                a = cixjmj;
                // When the leave-open flag is set, ownership of the stream stays with the caller
                // and it is not closed.
                if (a != null && !cixjml)
                {
                    a.Close();
                }
            }
            cixjmj = null;
            cixjmk = null;
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(upnrho.qvqupb(2) != 0);
        }

        internal static void necpmi()
        {
            // Throw an EndOfStreamException
            throw new EndOfStreamException(upnmti.vjwmtr(upnrhr.qvqupl("", 61667), upnrho.qvqupb(1496)));
        }

        internal void necpmj()
        {
            // 0b_0000 means no bits available
            cixjmn = upnrho.qvqupb(3);
        }

        public bool necpmk()
        {
            // Follows the same reserve-then-extract pair as every bit reader, then reports whether
            // the extracted field exceeds the helper's threshold.
            necpmw(upnrho.qvqupb(2));
            return necpmx(upnrho.qvqupb(2)) > upnrho.qvqupb(3);
        }

        public long necpml(int azj)
        {
            // The requested width is range-checked before any bytes are consumed, so a bad
            // argument leaves the reader's position unchanged.
            if (azj <= upnrho.qvqupb(3) || azj > upnrho.qvqupb(50))
            {
                throw new ArgumentOutOfRangeException(upnmti.vjwmtr(upnrhr.qvqupl("", 59054), upnrho.qvqupb(1497)));
            }
            necpmw(azj);
            return necpmx(azj);
        }

        public byte necpmm()
        {
            necpmw(upnrho.qvqupb(4));
            // When aligned, necpmw has just placed the whole byte in slot 0, so it is returned as
            // is without bit slicing.
            return cixjmn == 0 ? cixjmm[upnrho.qvqupb(3)] : (byte)necpmx(upnrho.qvqupb(4)); // It is ok to cast here because max bit count is 8 so the max value can only be 255
        }

        public byte[] necpmn(int azk)
        {
            // A zero count returns a fresh array without touching the stream.
            if (azk == 0)
            {
                return new byte[upnrho.qvqupb(3)];
            }
            byte[] a = new byte[azk];
            if (cixjmn == 0)
            {
                // No bits available, Skip the interpreter and fill the buffer directly
                for (int c = 0; c < azk;)
                {
                    // Stream.Read may return fewer bytes than asked, so the loop keeps reading at
                    // the advanced index until the array is full; a return of zero or less means
                    // end of stream.
                    int d = cixjmj.Read(a, c, azk - c);
                    if (d <= 0)
                    {
                        necpmi();
                    }
                    c += d;
                }
            }
            else
            {
                int b = upnrho.qvqupb(3); // This tracks the amount of bytes that have been read
                while (b < azk)
                {
                    // When unaligned, each output byte straddles two source bytes, so every byte
                    // goes through the reserve and extract pair one at a time.
                    necpmw(upnrho.qvqupb(4));
                    a[b] = (byte)necpmx(upnrho.qvqupb(4));
                    b += upnrho.qvqupb(2);
                }
            }
            return a;
        }

        public int necpmo()
        {
            necpmw(upnrho.qvqupb(75));
            // The aligned path assembles the reserved buffer bytes with shifts and ORs, skipping
            // necpmx entirely.
            return cixjmn == 0 ? cixjmm[upnrho.qvqupb(20)] | cixjmm[upnrho.qvqupb(9)] << upnrho.qvqupb(4) | cixjmm[upnrho.qvqupb(2)] << upnrho.qvqupb(74) | cixjmm[upnrho.qvqupb(3)] << upnrho.qvqupb(104) : (int)necpmx(upnrho.qvqupb(75));
        }

        public long necpmp()
        {
            necpmw(upnrho.qvqupb(50));
            if (cixjmn != 0)
            {
                return necpmx(upnrho.qvqupb(50));
            }
            // The low half is built as uint so widening it to long does not sign-extend into the
            // high half when it is ORed in.
            uint a = cixjmm[upnrho.qvqupb(48)] | (uint)cixjmm[upnrho.qvqupb(73)] << upnrho.qvqupb(4) | (uint)cixjmm[upnrho.qvqupb(29)] << upnrho.qvqupb(74) | (uint)cixjmm[upnrho.qvqupb(10)] << upnrho.qvqupb(104);
            return (long)(cixjmm[upnrho.qvqupb(20)] | cixjmm[upnrho.qvqupb(9)] << upnrho.qvqupb(4) | cixjmm[upnrho.qvqupb(2)] << upnrho.qvqupb(74) | cixjmm[upnrho.qvqupb(3)] << upnrho.qvqupb(104)) << upnrho.qvqupb(75) | a; // It is ok to read them as signed integers because they fit perfectly in the new range as a signed long
        }

        public ushort necpmq()
        {
            necpmw(upnrho.qvqupb(74));
            return cixjmn == 0 ? (ushort)(cixjmm[upnrho.qvqupb(2)] | cixjmm[upnrho.qvqupb(3)] << upnrho.qvqupb(4)) : (ushort)necpmx(upnrho.qvqupb(74));
        }

        public string necpmr()
        {
            // Read a variable-length 32-bit UInt
            uint a = necpmu();
            if (a != 0)
            {
                byte[] b = necpmn((int)a);
                // The byte count comes from the necpmu prefix; a zero prefix returns string.Empty
                // without reading payload bytes.
                return cixjmk.GetString(b, upnrho.qvqupb(3), b.Length);
            }
            return string.Empty;
        }

        public DateTime necpms()
        {
            ushort a = necpmq();
            int b = a & upnrho.qvqupb(99);
            // The 16-bit value packs day, month and year offset into separate bit fields. The
            // DateTime constructor throws ArgumentOutOfRangeException if the unpacked fields form
            // no valid date.
            int c = (a >> upnrho.qvqupb(29)) & upnrho.qvqupb(206);
            return new DateTime((a >> upnrho.qvqupb(72)) + upnrho.qvqupb(1088), c, b);
        }

        public DateTime necpmt()
        {
            // Unlike necpms, the year is read as a full variable-length integer, and only month
            // and day come from the packed 16-bit field.
            uint a = necpmu();
            ushort d = necpmq();
            int b = d & upnrho.qvqupb(99);
            int c = (d >> upnrho.qvqupb(29)) & upnrho.qvqupb(206);
            return new DateTime((int)a, c, b);
        }

        public uint necpmu()
        {
            byte a = necpmm();
            // Flag bits in the first byte select the form. The value is that byte alone, that byte
            // plus one more, or that byte plus three more. C# evaluates the necpmm calls left to
            // right, so the bytes are consumed in the order written.
            if ((a & upnrho.qvqupb(51)) == 0)
            {
                return a;
            }
            if ((a & upnrho.qvqupb(50)) == 0)
            {
                return (uint)((a & upnrho.qvqupb(1498)) << upnrho.qvqupb(4) | necpmm());
            }
            else
            {
                return (uint)((a & upnrho.qvqupb(1499)) << upnrho.qvqupb(104)) | (uint)necpmm() << upnrho.qvqupb(74) | (uint)necpmm() << upnrho.qvqupb(4) | necpmm();
            }
        }

        public byte[] necpmv()
        {
            int a = (int)necpmu();
            if (a <= upnrho.qvqupb(3))
            {
                return new byte[upnrho.qvqupb(3)];
            }
            // For large payloads the bit offset is reset. The leftover bits of the current byte
            // are dropped, and necpmn takes its direct stream path.
            if (a > upnrho.qvqupb(27))
            {
                necpmj();
            }
            return necpmn(a);
        }

        // azl is how many bits to require from the input
        private void necpmw(int azl)
        {
            // The unsigned compare treats any nonzero offset as a partly used byte whose remaining
            // bits count toward the request.
            bool e = (uint)cixjmn > (uint)upnrho.qvqupb(3);
            int b = e ? upnrho.qvqupb(4) - cixjmn : upnrho.qvqupb(3); // Use the remaining bits in this byte
            if (azl > b)
            {
                int c = azl - b;
                // Ceiling division converts the bits still needed into whole bytes. A partial
                // final byte is fetched in full, and its unused bits stay for the next call.
                int d = c / upnrho.qvqupb(4) + (c % upnrho.qvqupb(4) != 0 ? upnrho.qvqupb(2) : upnrho.qvqupb(3));
                // Fresh bytes go after slot 0 when that slot still holds unread bits, so those
                // bits are not overwritten.
                int f = e ? upnrho.qvqupb(2) : upnrho.qvqupb(3);
                for (int g = 0; g < d;)
                {
                    int h = cixjmj.Read(cixjmm, f + g, d - g);
                    if (h <= 0)
                    {
                        necpmi();
                    }
                    g += h;
                }
            }
        }

        // Reads the requested number of bits from the bit buffer
        private long necpmx(int azm)
        {
            int a = upnrho.qvqupb(4) - cixjmn;
            if (azm < a)
            {
                // The request fits inside the current byte, so the bits are sliced out and the
                // offset advances without moving to a new byte.
                long o = necpmy(upnrho.qvqupb(3), cixjmn, azm);
                cixjmn += azm;
                return o;
            }
            // Bits are spread through two or more bytes
            long b = necpmy(upnrho.qvqupb(3), cixjmn, a);
            int c = azm - a;
            // The current byte is used up. The offset resets before the whole middle bytes are
            // appended from slot 1 onward.
            cixjmn = upnrho.qvqupb(3);
            if (c == 0)
            {
                return b;
            }
            int d = c / upnrho.qvqupb(4);
            int e = upnrho.qvqupb(3);
            while (e < d)
            {
                b <<= upnrho.qvqupb(4);
                b |= cixjmm[e + upnrho.qvqupb(2)];
                e += upnrho.qvqupb(2);
            }
            // The bits that do not fill a whole byte become the new offset into the last byte
            // touched.
            cixjmn = c % upnrho.qvqupb(4);
            if (cixjmn > upnrho.qvqupb(3))
            {
                b <<= cixjmn & upnrho.qvqupb(161);
                e += upnrho.qvqupb(2);
                b |= (byte)necpmy(e, upnrho.qvqupb(3), cixjmn);
                // The last, partly used byte is copied into slot 0 so the next necpmw and necpmx
                // calls continue from it.
                cixjmm[upnrho.qvqupb(3)] = cixjmm[e];
            }
            return b;
        }

        // Takes azp bits from buffer byte azn, starting after azo bits
        private int necpmy(int azn, int azo, int azp)
        {
            int a = upnrho.qvqupb(4) - azp;
            // The byte is shifted right so the wanted bits, counted from the high end after azo,
            // reach the bottom. The mask then keeps only azp bits.
            return (cixjmm[azn] >> ((a - azo) & upnrho.qvqupb(99))) & (upnrho.qvqupb(27) >> (a & upnrho.qvqupb(99)));
        }

        internal static int necpmz(int azq)
        {
            // The argument, shifted by a computed constant, selects a case; every result is
            // computed from helper values, and unmatched inputs fall to the default.
            int a = azq - ~(upnrho.qvqupb(1500) + upnrho.qvqupb(1501) - upnrho.qvqupb(1502) + upnrho.qvqupb(1503));
            switch (a)
            {
                case 11:
                    return ~(-(upnrho.qvqupb(1504) ^ upnrho.qvqupb(1504)) << upnrho.qvqupb(2));
                case 2:
                    return ~(upnrho.qvqupb(1505) + upnrho.qvqupb(1506));
                case 9:
                    return -upnrho.qvqupb(29);
                case 12:
                    return upnrho.qvqupb(1507) + upnrho.qvqupb(1508) >> upnrho.qvqupb(2);
                case 6:
                    return ~-((upnrho.qvqupb(1509) ^ upnrho.qvqupb(1510)) + upnrho.qvqupb(1511));
                case 5:
                    return ~(-(upnrho.qvqupb(1512) ^ upnrho.qvqupb(1513)) >> upnrho.qvqupb(9));
                case 4:
                    return -((upnrho.qvqupb(1514) + upnrho.qvqupb(1515) ^ upnrho.qvqupb(1516)) - upnrho.qvqupb(1517));
                case 10:
                    return -upnrho.qvqupb(1518) + upnrho.qvqupb(1519) ^ upnrho.qvqupb(1520);
                case 8:
                    return ~((upnrho.qvqupb(1521) ^ upnrho.qvqupb(1522)) + upnrho.qvqupb(1523));
                case 0:
                    return (upnrho.qvqupb(1524) ^ upnrho.qvqupb(1525)) + upnrho.qvqupb(1526);
                case 7:
                    return upnrho.qvqupb(1527) ^ upnrho.qvqupb(1528);
                case 22:
                    return (-(upnrho.qvqupb(1529) >> upnrho.qvqupb(10)) ^ upnrho.qvqupb(1530)) - upnrho.qvqupb(1531);
                case 17:
                    return -upnrho.qvqupb(1532) + upnrho.qvqupb(1533) - upnrho.qvqupb(1534) + upnrho.qvqupb(1535);
                case 14:
                    return (~(upnrho.qvqupb(1536) >> upnrho.qvqupb(2)) ^ upnrho.qvqupb(1537)) + upnrho.qvqupb(1538);
                default:
                    return ~(upnrho.qvqupb(1539) - upnrho.qvqupb(1540)) >> upnrho.qvqupb(29);
            }
        }

    }

}
