/*
 * Copies raw bytes between caller arrays and the buffer held by the inherited hsugkv object. It
 * tracks progress with hsugkv's offset (nlpccx), byte count (nlpccy) and limit (nlpccw). The six
 * byte-transfer overrides of upnmxp each forward to one private read path or one private write
 * path, so they all share the same bookkeeping on hsugkv. Writes fill the buffer in chunks and
 * call tsothb when the count reaches the limit. Reads copy only when enough bytes are counted and
 * otherwise report through upnmxg.tsotkx.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal struct upnmxn
    {
        public const Int32 myfkme = 2;

        public const Int32 myfkmf = 2;

        public const Int32 myfkmg = 4;

        public Int16 myfkmh;

        public Int16 myfkmi;

        public UInt64 myfkmj;

        public Int16 myfkmk;

        public Int16 myfkml;

        public static Int32 kqvdez(Boolean IsCurrentAllowed)
        {
            // The flag is first mapped to 0 or 1 and the branch tests that value, so true yields
            // upnrho.qvqupb(74) and false yields upnrho.qvqupb(4).
            Int32 TempMinVar = ((IsCurrentAllowed) ? (0) : (1));
            if(TempMinVar == 0)
            {
                return upnrho.qvqupb(74);
            }
            else
            {
                return upnrho.qvqupb(4);
            }
        }
    }
    /// <summary>
    /// The three read-named overrides call ReadBytes and the three write-named overrides call
    /// WriteBytes, so the copy is driven by count and the state on hsugkv.
    /// </summary>
    internal sealed class upnmxp : upnmxh
    {

        public upnmxp(upnmxg writerVar, upnmwj writePlazavar, String writerCheckVar)
            : base(writerVar, writePlazavar, writerCheckVar)
        {}

        /// <inheritdoc/>
        public override Boolean yecxmr()
        {
            return upnrho.qvqupb(2) != 0;
        }

        /// <inheritdoc/>
        public override Boolean yifrvo => upnrho.qvqupb(2) != 0;

        /// <inheritdoc/>
        public override Boolean yifrvp => upnrho.qvqupb(2) != 0;

        /// <inheritdoc/>
        public override Boolean yecxmu(Byte[] buffer, Int32 offset, Int32 count, Int16 elementSize)
        {
            return ReadBytes(buffer, offset, count, elementSize);
        }

        /// <inheritdoc/>
        public override Boolean yecxmv(Byte[] buffer, Int32 offset, Int32 count, Int16 elementSize)
        {
            return ReadBytes(buffer, offset, count, elementSize);
        }

        /// <inheritdoc/>
        public override Boolean yecxmw(Byte[] buffer, Int32 offset, Int32 count, Int16 elementSize)
        {
            return ReadBytes(buffer, offset, count, elementSize);
        }

        /// <inheritdoc/>
        public override Boolean yecxna(Byte[] buffer, Int32 offset, Int32 count, Int16 elementSize)
        {
            return WriteBytes(buffer, offset, count, elementSize);
        }

        /// <inheritdoc/>
        public override Boolean yecxnb(Byte[] buffer, Int32 offset, Int32 count, Int16 elementSize)
        {
            return WriteBytes(buffer, offset, count, elementSize);
        }

        /// <inheritdoc/>
        public override Boolean yecxnc(Byte[] buffer, Int32 offset, Int32 count, Int16 elementSize)
        {
            return WriteBytes(buffer, offset, count, elementSize);
        }

        /// <inheritdoc/>
        public override Boolean yecxne(Int32 elementCount)
        {
            upnmxg TempWriteStreamVar = hsugkv;
            // Moves the offset forward by elementCount elements of nlpccu bytes each and lowers
            // the count by the same amount without copying; for example, 3 elements of 4 bytes
            // move nlpccx forward by 12.
            Int32 TempMyVarInit = TempWriteStreamVar.nlpccx + elementCount * hsugkv.nlpccu;
            TempWriteStreamVar.nlpccx = TempMyVarInit;
            hsugkv.nlpccy -= elementCount * hsugkv.nlpccu;
            return upnrho.qvqupb(2) != 0;
        }

        private Boolean WriteBytes(Byte[] source, Int32 offset, Int32 count, Int16 elementSize)
        {
            while (count > upnrho.qvqupb(3))
            {
                Int32 chunk = count;
                // A chunk is clipped to the room left before the limit: with nlpccw 8, nlpccy 6
                // and count 5, two bytes are copied now and three remain for a later pass.
                if (hsugkv.nlpccy + chunk > hsugkv.nlpccw)
                {
                    chunk = hsugkv.nlpccw - hsugkv.nlpccy;
                }

                Buffer.BlockCopy(source, offset, hsugkv.nlpccv, hsugkv.nlpccx, chunk);
                hsugkv.nlpccx += chunk;
                offset += chunk;
                hsugkv.nlpccy += chunk;
                count -= chunk;

                // Only a full buffer triggers tsothb; if that call fails, the write stops and
                // returns the failure value, and the bytes already copied stay in the buffer.
                if (hsugkv.nlpccy < hsugkv.nlpccw)
                {
                    continue;
                }

                if (!hsugkv.tsothb())
                {
                    return upnrho.qvqupb(3) != 0;
                }
            }
            return upnrho.qvqupb(2) != 0;
        }

        private Boolean ReadBytes(Byte[] target, Int32 offset, Int32 count, Int16 elementSize)
        {
            // The copy happens only when the counted bytes cover the whole request; there is no
            // partial copy, so on a short buffer the offset and count stay unchanged.
            if (hsugkv.nlpccy >= count)
            {
                Buffer.BlockCopy(hsugkv.nlpccv, hsugkv.nlpccx, target, offset, count);
                hsugkv.nlpccy -= count;
                hsugkv.nlpccx += count;
                return upnrho.qvqupb(2) != 0;
            }

            upnmxg stream = hsugkv;
            Object state = hsugkv.nlpccz;
            String source = hsugkv.nlpcck;
            // The short read is reported through upnmxg.tsotkx with the stream, its nlpccz state
            // and its nlpcck source, and nlpccp is passed as a message argument.
            String message = upnrhr.qvqupl("", 60779);
            Object[] messageArgs = new Object[upnrho.qvqupb(2)];
            messageArgs[upnrho.qvqupb(3)] = hsugkv.nlpccp;
            upnmxg.tsotkx(stream, state, source, message, messageArgs);
            return upnrho.qvqupb(3) != 0;
        }
    }
}
